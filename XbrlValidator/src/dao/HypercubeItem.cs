/*
 * Groups a map from each string key to a set of strings with one Arcs value, all reachable through
 * getters and setters that store and return references as given.
 */
namespace com.brarozo.xbrl.validator.dao
{
	public class HypercubeItem : global::java.lang.Object
	{
		[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;")]
		private global::java.util.HashMap dimensionMap;
		private global::com.brarozo.xbrl.validator.dao.Arcs arcs;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			148,
			104,
			43
		})]
		public HypercubeItem()
		{
			// The map starts empty so getDimensionMap can be filled in place; the HashSet for each
			// key must be created by the caller before values are added, since nothing in this
			// class creates one.
			dimensionMap = new global::java.util.HashMap();
		}
		public virtual global::com.brarozo.xbrl.validator.dao.Arcs getArcs()
		{
			return arcs;
		}
		public virtual void setArcs(global::com.brarozo.xbrl.validator.dao.Arcs arcs)
		{
			this.arcs = arcs;
		}
		[global::IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;")]
		public virtual global::java.util.HashMap getDimensionMap()
		{
			return dimensionMap;
		}
		[global::IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		public virtual void setDimensionMap(global::java.util.HashMap dimensionMap)
		{
			this.dimensionMap = dimensionMap;
		}
	}
}
