namespace com.brarozo.xbrl.validator.process
{
	/// <summary>
	/// Run settings given with -veldalix: the CRR value (-crr) that the VELDALIX checks read.
	/// </summary>
	public class Config : java.lang.Object
	{
		private static string crr;

		public static string getCrr()
		{
			return crr;
		}

		public static void setCrr(string crr)
		{
			Config.crr = crr;
		}
	}
}
