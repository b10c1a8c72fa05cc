/*
 * Runs presence and format checks on a parsed schema document, each returning 1 when its condition
 * holds and 0 otherwise. Inputs are DOM node lists and documents or SchemaDocument contents. The
 * LocalDAO from the constructor supplies only the US GAAP flag that chkincludeList reads.
 */
using com.brarozo.xbrl.validator.dao;
using java.lang;
using org.w3c.dom;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class SchemaDocumentValidator : Object
	{
		private LocalDAO localDAO = null;
		public SchemaDocumentValidator(LocalDAO localDAO) : base()
		{
			this.localDAO = localDAO;
		}
		public virtual int chkredefineElement(NodeList redefinelist)
		{
			if (redefinelist.getLength() != 0)
			{
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Tag names are tried in the order xsd:include, xs:include, include, stopping at the first
		/// that matches. Include elements yield 1 only when US GAAP checking is on.
		/// </summary>
		public virtual int chkincludeList(Document doc)
		{
			NodeList nodeList = doc.getElementsByTagName("xsd:include");
			if (nodeList.getLength() == 0)
			{
				nodeList = doc.getElementsByTagName("xs:include");
				if (nodeList.getLength() == 0)
				{
					nodeList = doc.getElementsByTagName("include");
				}
			}
			if (nodeList.getLength() > 0 && localDAO.isCHKUSGAAP())
			{
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Returns 1 when any of the five strings is non-null and non-empty; null and empty
		/// arguments both count as absent.
		/// </summary>
		public virtual int chkLinkbases(string str_pre, string str_lab, string str_cal, string str_def, string str_ref)
		{
			if (str_pre != null && str_cal != null && str_lab != null && str_def != null && str_ref != null && (!str_pre.Equals("") || !str_lab.Equals("") || !str_cal.Equals("") || !str_def.Equals("") || !str_ref.Equals("")))
			{
				return 1;
			}
			if (str_pre != null && !str_pre.Equals(""))
			{
				return 1;
			}
			if (str_cal != null && !str_cal.Equals(""))
			{
				return 1;
			}
			if (str_def != null && !str_def.Equals(""))
			{
				return 1;
			}
			if (str_lab != null && !str_lab.Equals(""))
			{
				return 1;
			}
			if (str_ref != null && !str_ref.Equals(""))
			{
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Each arcrole type definition needs a dash, and the text from the dash onward must parse
		/// as an integer. For example, Def-100 gives -100 and passes, Def-10 A fails, and a
		/// definition with no dash returns 1.
		/// </summary>
		public virtual int chkSortcode(SchemaDocument sobj)
		{
			for (int i = 0; i < sobj.getArrArcRoleType().size(); i++)
			{
				for (int j = 0; j < ((ArcRoleType)sobj.getArrArcRoleType().get(i)).getDefinition().size(); j++)
				{
					string definition = (string)((ArcRoleType)sobj.getArrArcRoleType().get(i)).getDefinition().get(j);
					int dash = definition.IndexOf('-');
					if (dash < 0)
					{
						return 1;
					}
					string textFromDash = definition.Substring(dash);
					if (!textFromDash.Equals("") && !textFromDash.Equals(""))
					{
						try
						{
							Integer.parseInt(textFromDash);
						}
						catch (NumberFormatException)
						{
							return 1;
						}
					}
				}
			}
			return 0;
		}
		/// <summary>
		/// Returns 1 when the document has any embedded entries.
		/// </summary>
		public virtual int chkEmbeddedList(SchemaDocument sobj)
		{
			if (sobj.getEmbedded_list().size() > 0)
			{
				return 1;
			}
			return 0;
		}
	}
}
