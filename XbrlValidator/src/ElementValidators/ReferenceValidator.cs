using System;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using java.util;
using net.sf.saxon.om;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	/// <summary>
	/// Checks the reference resources of a reference link: that each is used by an arc, that its
	/// parts follow the order of the reference part schema, and that a URI part is an absolute URI.
	/// </summary>
	public class ReferenceValidator : java.lang.Object
	{
		private static Logger logger = Logger.getLogger(typeof(ReferenceValidator).FullName);

		/// <summary>
		/// The parts of a reference in the order the reference part schema declares them.
		/// </summary>
		private static readonly string[] partOrder = { "Publisher", "Name", "Number", "IssueDate", "Chapter", "Article", "Note", "Section", "Subsection", "Paragraph", "Subparagraph", "Clause", "Subclause", "Appendix", "Example", "Page", "Exhibit", "Footnote", "Sentence", "URI", "URIDate" };

		private LocalDAO localDAO;

		public ReferenceValidator(LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}

		/// <summary>
		/// 1 when no arc of the link leads to the reference's label, else 0.
		/// </summary>
		public virtual int chkUnusedReference(Reference reference, List arcs)
		{
			for (int i = 0; i < arcs.size(); i++)
			{
				if (((Arcs)arcs.get(i)).getTo().Equals(reference.getLabel()))
				{
					return 0;
				}
			}
			logger.log(Level.INFO, "Unused reference " + reference.getLabel());
			return 1;
		}

		/// <summary>
		/// Records inconsistency_300-0002 for each reference whose parts are out of the order of
		/// the reference part schema.
		/// </summary>
		public virtual void chkReferenceSequence(ExtendedLink extendedLink, TreeMap localErrorHash)
		{
			for (int i = 0; i < extendedLink.getArrReference().size(); i++)
			{
				Reference reference = (Reference)extendedLink.getArrReference().get(i);
				int last = -1;
				foreach (NodeInfo part in getParts(reference))
				{
					int position = Array.IndexOf(partOrder, part.getLocalPart());
					if (position != -1 && position < last)
					{
						ErrorModel.addErrorCode("inconsistency_300-0002", localErrorHash, reference.getLabel() + "!!" + reference.getNodeInfo().getLineNumber());
						break;
					}
					last = Math.Max(last, position);
				}
			}
		}

		/// <summary>
		/// Records inconsistency_300-0004 for each URI part that is not an absolute URI.
		/// </summary>
		public virtual void chkRefURI(List references, TreeMap localErrorHash)
		{
			for (int i = 0; i < references.size(); i++)
			{
				Reference reference = (Reference)references.get(i);
				foreach (NodeInfo part in getParts(reference))
				{
					if (part.getLocalPart().Equals("URI") && !Uri.IsWellFormedUriString(part.getStringValue().Trim(), UriKind.Absolute))
					{
						ErrorModel.addErrorCode("inconsistency_300-0004", localErrorHash, reference.getLabel() + "!!" + part.getLineNumber());
					}
				}
			}
		}

		private static System.Collections.Generic.List<NodeInfo> getParts(Reference reference)
		{
			System.Collections.Generic.List<NodeInfo> parts = new System.Collections.Generic.List<NodeInfo>();
			if (reference.getNodeInfo() == null)
			{
				return parts;
			}
			AxisIterator children = reference.getNodeInfo().iterateAxis(Axis.CHILD);
			while (children.moveNext())
			{
				NodeInfo child = (NodeInfo)children.current();
				if (!child.getLocalPart().Equals(""))
				{
					parts.Add(child);
				}
			}
			return parts;
		}
	}
}
