using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace com.brarozo.xbrl.validator.dao
{
	/// <summary>
	/// Pairs a Context with its ID, which is copied into contextId when the pair is built.
	/// </summary>
	public class ContextDao : global::java.lang.Object
	{
		private string contextId;

		private Context context;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(3)]
		public ContextDao()
		{
		}

		public virtual void setContext(Context context)
		{
			this.context = context;
		}

		public virtual void setContextId(string contextId)
		{
			this.contextId = contextId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 150, 96, 98, 100, 60, 130
		})]
		public override int hashCode()
		{
			int num = 1;
			// Only contextId feeds the hash: 31 * 1 + hash(id), and 31 when the ID is null. Two
			// instances with the same ID hash alike whatever their Context.
			num = 31 * num + ((this.contextId != null) ? global::java.lang.String.instancehelper_hashCode(this.contextId) : 0);
			return num;
		}

		public virtual string getContextId()
		{
			return this.contextId;
		}

		public virtual Context getContext()
		{
			return this.context;
		}

		/// <summary>
		/// Equal when the IDs are, whatever the Context, in step with hashCode; this is what lets a probe
		/// that carries only an ID find its pair with indexOf.
		/// </summary>
		public override bool equals(object obj)
		{
			ContextDao other = obj as ContextDao;
			return other != null && (this.contextId == null ? other.contextId == null : this.contextId.Equals(other.contextId));
		}
	}
}
