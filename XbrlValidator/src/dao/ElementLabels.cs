/*
 * Holds an href string together with a string-to-string map, both exposed through plain getters
 * and setters with no validation.
 */
namespace com.brarozo.xbrl.validator.dao
{
	public class ElementLabels : global::java.lang.Object
	{
		[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
		private global::java.util.HashMap labelMap;
		private string href;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			147,
			136,
			11
		})]
		public ElementLabels()
		{
			// The map starts empty, so callers can add entries through getLabelMap without a null
			// check; setLabelMap replaces the instance outright, and null is accepted.
			labelMap = new global::java.util.HashMap();
		}
		public virtual string getHref()
		{
			return href;
		}
		public virtual void setHref(string href)
		{
			this.href = href;
		}
		[global::IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
		public virtual global::java.util.HashMap getLabelMap()
		{
			return labelMap;
		}
		[global::IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
		public virtual void setLabelMap(global::java.util.HashMap labelMap)
		{
			this.labelMap = labelMap;
		}
	}
}
