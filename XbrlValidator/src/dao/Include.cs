/*
 * Carries one schema location string, which stays null until setSchemaLocation is called; the
 * class adds no checks or defaults of its own.
 */
namespace com.brarozo.xbrl.validator.dao
{
	public class Include : global::java.lang.Object
	{
		private string schemaLocation;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public Include()
		{
		}
		public virtual string getSchemaLocation()
		{
			return schemaLocation;
		}
		public virtual void setSchemaLocation(string schemaLocation)
		{
			this.schemaLocation = schemaLocation;
		}
	}
}
