/*
 * Holds the fixed XQJ option values as int constants plus the CONTEXT_ITEM QName, which is built
 * once in the static constructor; the private constructor keeps the class from being instantiated.
 */
namespace javax.xml.xquery
{
	public sealed class XQConstants : global::java.lang.Object
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		public static global::javax.xml.@namespace.QName CONTEXT_ITEM;
		public const int HOLDTYPE_CLOSE_CURSORS_AT_COMMIT = 2;
		public const int HOLDTYPE_HOLD_CURSORS_OVER_COMMIT = 1;
		public const int SCROLLTYPE_FORWARD_ONLY = 1;
		public const int SCROLLTYPE_SCROLLABLE = 2;
		public const int LANGTYPE_XQUERY = 1;
		public const int LANGTYPE_XQUERYX = 2;
		public const int BOUNDARY_SPACE_PRESERVE = 1;
		public const int BOUNDARY_SPACE_STRIP = 2;
		public const int CONSTRUCTION_MODE_PRESERVE = 1;
		public const int CONSTRUCTION_MODE_STRIP = 2;
		public const int ORDERING_MODE_ORDERED = 1;
		public const int ORDERING_MODE_UNORDERED = 2;
		public const int DEFAULT_ORDER_FOR_EMPTY_SEQUENCES_GREATEST = 1;
		public const int DEFAULT_ORDER_FOR_EMPTY_SEQUENCES_LEAST = 2;
		public const int COPY_NAMESPACES_MODE_PRESERVE = 1;
		public const int COPY_NAMESPACES_MODE_NO_PRESERVE = 2;
		/// <summary>
		/// COPY_NAMESPACES_MODE_INHERIT shares the value 1 with COPY_NAMESPACES_MODE_PRESERVE, and
		/// NO_INHERIT shares 2 with NO_PRESERVE, so these values only mean something together with
		/// the setting they are passed for.
		/// </summary>
		public const int COPY_NAMESPACES_MODE_INHERIT = 1;
		public const int COPY_NAMESPACES_MODE_NO_INHERIT = 2;
		/// <summary>
		/// Binding modes start at 0, unlike the other option pairs, which use 1 and 2.
		/// </summary>
		public const int BINDING_MODE_IMMEDIATE = 0;
		public const int BINDING_MODE_DEFERRED = 1;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(14)]
		private XQConstants()
		{
		}
		[global::IKVM.Attributes.LineNumberTable(131)]
		static XQConstants()
		{
			global::javax.xml.xquery.XQConstants.CONTEXT_ITEM = new global::javax.xml.@namespace.QName("http://xqj.jcp.org", "context-item", "xqj");
		}
	}
}
