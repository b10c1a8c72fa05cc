/*
 * Checks a schema document for constructs that are reported as problems: redefine nodes, include
 * elements when the US GAAP switch in LocalDAO is on, any linkbase text, arc-role definitions
 * whose tail after the first dash is not an integer, and embedded entries. Each method returns 1
 * on the first offence it finds and 0 otherwise.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
	using java.lang;
	using org.w3c.dom;
	using SchemaDocument = com.brarozo.xbrl.validator.dao.SchemaDocument;

	public class SchemaDocumentValidator : object
	{
		private com.brarozo.xbrl.validator.dao.LocalDAO localDAO;

		public SchemaDocumentValidator(com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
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

		public virtual int chkincludeList(Document doc)
		{
			// The prefixed spellings are tried in order, and the search stops at the first one
			// that finds any nodes.
			NodeList elementsByTagName = doc.getElementsByTagName("xsd:include");
			if (elementsByTagName.getLength() == 0)
			{
				elementsByTagName = doc.getElementsByTagName("xs:include");
				if (elementsByTagName.getLength() == 0)
				{
					elementsByTagName = doc.getElementsByTagName("include");
				}
			}
			int num = elementsByTagName.getLength();
			if (num <= 0)
			{
				return 0;
			}
			// Includes are reported only when the US GAAP check is enabled. Without it, even a
			// document with includes returns 0.
			if (!localDAO.isCHKUSGAAP())
			{
				return 0;
			}
			return 1;
		}

		public virtual int chkLinkbases(string str_pre, string str_lab, string str_cal, string str_def, string str_ref)
		{
			// The net result is 1 when at least one of the five strings is non-null and non-empty.
			// The first block covers the case where all five are non-null, and the single checks
			// below cover the case where some are null. For example (null, "", "x", null, null)
			// returns 1 through the str_cal check.
			if (str_pre != null && str_cal != null && str_lab != null && str_def != null && str_ref != null)
			{
				if (!str_pre.Equals("") || !str_lab.Equals("") || !str_cal.Equals("") || !str_def.Equals("") || !str_ref.Equals(""))
				{
					return 1;
				}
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

		public virtual int chkSortcode(com.brarozo.xbrl.validator.dao.SchemaDocument sobj)
		{
			for (int i = 0; i < sobj.getArrArcRoleType().size(); i++)
			{
				for (int j = 0; j < ((com.brarozo.xbrl.validator.dao.ArcRoleType)sobj.getArrArcRoleType().get(i)).getDefinition().size(); j++)
				{
					// Takes the text from the first '-' onward, dash included, so "abc-100" yields
					// "-100" and parses as a number. A definition with no '-' gives an empty tail
					// and is skipped.
					string definition = (string)((com.brarozo.xbrl.validator.dao.ArcRoleType)sobj.getArrArcRoleType().get(i)).getDefinition().get(j);
					int dashIndex = definition.IndexOf('-');
					string str = dashIndex < 0 ? "" : definition.Substring(dashIndex);
					if (!str.Equals("") && !str.Equals(""))
					{
						try
						{
							// A tail such as "-1-2" from "a-1-2" fails the parse and falls through
							// to return 1. A parseable tail continues with the next definition.
							Integer.parseInt(str);
							continue;
						}
						catch (java.lang.NumberFormatException)
						{
						}
						return 1;
					}
				}
			}
			return 0;
		}

		public virtual int chkEmbeddedList(com.brarozo.xbrl.validator.dao.SchemaDocument sobj)
		{
			if (sobj.getEmbedded_list().size() > 0)
			{
				return 1;
			}
			return 0;
		}
	}
}
