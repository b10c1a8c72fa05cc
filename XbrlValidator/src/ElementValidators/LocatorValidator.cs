/*
 * Validates XBRL locator entries read from linkbase documents and returns small integer codes,
 * where 0 is the passing result of every per-locator check. The checks on type, href, label and
 * role each look at one Locator on its own. chkHrefURI resolves the document part of an href
 * against the linkbase and schema lists held by the LocalDAO given to the constructor, loading and
 * appending a document when it is not yet cached, and then looks for the target by line number or
 * id. chkunusedlocator and chkDuplicateLocHref compare a locator with the arcs or sibling locators
 * of an extended link.
 */
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using java.util;
using javax.xml.xquery;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class LocatorValidator
	{
		public static void ul()
		{
		}

		
		/// <summary>
		/// Stores the DAO that chkHrefURI reads and extends, and starts the string fields empty and
		/// arrAddInfo as an empty list.
		/// </summary>
		public LocatorValidator(LocalDAO localDAO)
		{
			arrAddInfo = new ArrayList();
			LocatorValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of LocatorValidator.");
			this.localDAO = localDAO;
			localname = "";
			href = "";
			label = "";
			type = "";
			LocatorValidatorLogger.log(Level.INFO, "Exiting Constructor, with no parameters, of LocatorValidator.");
		}
		
		/// <summary>
		/// Returns 1 for an empty type, 2 for any other value than exactly "locator" (the test is
		/// case-sensitive, so "Locator" gives 2), and 0 otherwise.
		/// </summary>
		public virtual int chkType(Locator l)
		{
			LocatorValidatorLogger.log(Level.INFO, "Entering chkType, with Locator parameter, of LocatorValidator.");
			if (java.lang.String.instancehelper_equals(l.getType(), ""))
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chkType, with Locator parameter, from first if of LocatorValidator.");
				return 1;
			}
			if (!java.lang.String.instancehelper_equals(l.getType(), "locator"))
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chkType, with Locator parameter, from second if of LocatorValidator.");
				return 2;
			}
			LocatorValidatorLogger.log(Level.INFO, "Exiting chkType, with Locator parameter, of LocatorValidator.");
			return 0;
		}
		
		/// <summary>
		/// Returns 1 for an empty href, and 2 when the href contains neither ".xsd" nor ".xml"
		/// anywhere. This is a substring test, so "a.xsd#x" and "b.xmlfoo" both return 0.
		/// </summary>
		public virtual int chkHref(Locator l)
		{
			LocatorValidatorLogger.log(Level.INFO, "Entering chkHref, with Locator parameter, of LocatorValidator.");
			if (java.lang.String.instancehelper_equals(l.getHref(), ""))
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chkHref, with Locator parameter, from first if of LocatorValidator.");
				return 1;
			}
			if (!l.getHref().Contains(".xsd"))
			{
				if (!l.getHref().Contains(".xml"))
				{
					LocatorValidatorLogger.log(Level.INFO, "Exiting chkHref, with Locator parameter, from second if of LocatorValidator.");
					return 2;
				}
			}
			LocatorValidatorLogger.log(Level.INFO, "Exiting chkHref, with Locator parameter, of LocatorValidator.");
			return 0;
		}
		
		/// <summary>
		/// Returns 2 for an empty label or the literal text "NULL". Otherwise only the first
		/// character is examined: an ASCII letter or underscore gives 0, anything else gives 1,
		/// e.g. "_x" gives 0 and "1abc" gives 1.
		/// </summary>
		public virtual int chkLabel(Locator l)
		{
			LocatorValidatorLogger.log(Level.INFO, "Entering chkLabel, with Locator parameter, of LocatorValidator.");
			string locatorLabel = l.getLabel();
			if (java.lang.String.instancehelper_equals(locatorLabel, "") || java.lang.String.instancehelper_equals(locatorLabel, "NULL"))
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chkLabel, with Locator parameter, from first if of LocatorValidator.");
				return 2;
			}
			if (java.lang.String.instancehelper_charAt(locatorLabel, 0)<'A' || java.lang.String.instancehelper_charAt(locatorLabel, 0)>'Z')
			{
				if (java.lang.String.instancehelper_charAt(locatorLabel, 0)<'a' || java.lang.String.instancehelper_charAt(locatorLabel, 0)>'z')
				{
					if (!java.lang.String.instancehelper_startsWith(locatorLabel, "_"))
					{
						LocatorValidatorLogger.log(Level.INFO, "Exiting chkLabel, with Locator parameter, from second if of LocatorValidator.");
						return 1;
					}
				}
			}
			LocatorValidatorLogger.log(Level.INFO, "Exiting chkLabel, with Locator parameter, of LocatorValidator.");
			return 0;
		}
		
		/// <summary>
		/// Returns 1 if any extended link, or any of its resources, arcs or references, has type
		/// "locator", and 0 otherwise, including when the extended-link list is null. The loops do
		/// not stop at the first match, so every entry is scanned.
		/// </summary>
		public virtual int chklocator(LinkbaseDocument txd)
		{
			LocatorValidatorLogger.log(Level.INFO, "Entering chklocator, with LinkBaseDocument parameter, of LocatorValidator.");
			int locatorTypeFound = 0;
			if (txd.getArrExtendedLink() != null)
			{
				int i = 0;
				while (i < txd.getArrExtendedLink().size())
				{
					if (java.lang.String.instancehelper_equals(((ExtendedLink)txd.getArrExtendedLink().get(i)).getType(), "locator"))
					{
						locatorTypeFound = 1;
					}
					int j = 0;
					while (j < ((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrResources().size())
					{
						if (java.lang.String.instancehelper_equals(((Resources)((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrResources().get(j)).getType(), "locator"))
						{
							locatorTypeFound = 1;
						}
						j++;
					}
					int j2 = 0;
					while (j2 < ((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrArcs().size())
					{
						if (java.lang.String.instancehelper_equals(((Arcs)((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrArcs().get(j2)).getType(), "locator"))
						{
							locatorTypeFound = 1;
						}
						j2++;
					}
					int j3 = 0;
					while (j3 < ((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrReference().size())
					{
						if (java.lang.String.instancehelper_equals(((Reference)((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrReference().get(j3)).getType(), "locator"))
						{
							locatorTypeFound = 1;
						}
						j3++;
					}
					i++;
				}
			}
			if (locatorTypeFound != 0)
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chklocator, with LinkBaseDocument parameter, from if condition of LocatorValidator.");
				return 1;
			}
			LocatorValidatorLogger.log(Level.INFO, "Exiting chklocator, with LinkBaseDocument parameter, of LocatorValidator.");
			return 0;
		}
		
		/// <summary>
		/// Returns the arcs of the first extended link only, or null when the list is empty.
		/// </summary>
		private List getarcslist(ArrayList a)
		{
			int i = 0;
			if (i<a.size())
			{
				return ((ExtendedLink)a.get(i)).getArrArcs();
			}
			return null;
		}
		
		/// <summary>
		/// Same as getarcslist, but returns the first extended link's locators.
		/// </summary>
		private List getlocatorlist(ArrayList a)
		{
			int i = 0;
			if (i<a.size())
			{
				return ((ExtendedLink)a.get(i)).getArrLocators();
			}
			return null;
		}
		
		/// <summary>
		/// Returns 0 when the locator's label equals the from or to of any arc, otherwise 1. Any
		/// exception, such as from a null arcsList, is swallowed and also yields 1.
		/// </summary>
		public virtual int chkunusedlocator(Locator locator, List arcsList)
		{
			try
			{
				int i = 0;
				for (;
				     i < arcsList.size();
				     i++)
				{
					if (java.lang.String.instancehelper_equals(locator.getLabel(), ((Arcs)arcsList.get(i)).getFrom()) || java.lang.String.instancehelper_equals(locator.getLabel(), ((Arcs)arcsList.get(i)).getTo()))
					{
						return 0;
					}
				}
			}
			catch (System.Exception)
			{
			}
			return 1;
		}
		
		/// <summary>
		/// Returns 0 only when the href's target is found, otherwise 1. For example,
		/// "dir/lab.xml#element(/1/14)" gives document "lab.xml" and line number 14, "x.xsd#abc"
		/// gives id "abc", and "x.xsd#element(abc)" also gives id "abc".
		/// </summary>
		public virtual int chkHrefURI(Locator locator)
		{
			LocatorValidatorLogger.log(Level.INFO, "Entering chkHrefURI, with Locator parameter, of LocatorValidator.");
			int targetFound = 0;
			int hashIndex = java.lang.String.instancehelper_indexOf(locator.getHref(), '#');
			// An href without '#' fails immediately, before the exit log line.
			if (hashIndex == -1)
			{
				return 1;
			}
			string documentPath = java.lang.String.instancehelper_substring(locator.getHref(), 0, hashIndex);
			if (documentPath != null)
			{
				string linkbaseDocName;
				// A forward slash is checked first, so a backslash is only used as a separator
				// when the path has no '/'.
				if (documentPath.Contains("/"))
				{
					int separatorIndex = java.lang.String.instancehelper_lastIndexOf(documentPath, '/');
					linkbaseDocName = java.lang.String.instancehelper_substring(documentPath, separatorIndex+1);
				}
				else
				{
					if (documentPath.Contains("\\"))
					{
						int separatorIndex = java.lang.String.instancehelper_lastIndexOf(documentPath, '\\');
						linkbaseDocName = java.lang.String.instancehelper_substring(documentPath, separatorIndex+1);
					}
					else
					{
						linkbaseDocName = documentPath;
					}
				}
				string fragment = java.lang.String.instancehelper_substring(locator.getHref(), hashIndex+1);
				int lineNumber = -1;
				string fragmentId = null;
				string lineNumberPrefix = "element(/1/";
				// The text between the last "element(/1/" and the last ")" is parsed as a line
				// number. Non-numeric text leaves -1, and because fragmentId stays null in this
				// branch, the check at 240 then returns 1.
				if (fragment.Contains(lineNumberPrefix))
				{
					try
					{
						string lineNumberText = java.lang.String.instancehelper_substring(fragment, java.lang.String.instancehelper_lastIndexOf(fragment, lineNumberPrefix)+lineNumberPrefix.Length, java.lang.String.instancehelper_lastIndexOf(fragment, ")"));
						lineNumber = java.lang.Integer.parseInt(lineNumberText);
					}
					catch (java.lang.NumberFormatException)
					{
						lineNumber = -1;
					}
				}
				else
				{
					if (fragment.Contains("element("))
					{
						fragmentId = java.lang.String.instancehelper_substring(fragment, java.lang.String.instancehelper_indexOf(fragment, "(")+1, java.lang.String.instancehelper_indexOf(fragment, ")"));
					}
					else
					{
						fragmentId = fragment;
					}
				}
				if (lineNumber == -1 && fragmentId == null)
				{
					return 1;
				}
				// ".xml" is tested before ".xsd". A name containing neither leaves targetFound at
				// 0, so the result is 1.
				if (linkbaseDocName.Contains(".xml"))
				{
					int linkbaseIndex = -1;
					for (int i = 0;
					     i < localDAO.getArrLinkbaseDocument().size();
					     i++)
					{
						// Matches cached documents by their toString value; if several match, the
						// last one wins.
						if (java.lang.String.instancehelper_equals(((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).toString(), linkbaseDocName))
						{
							linkbaseIndex = i;
						}
					}
					if (linkbaseIndex == -1)
					{
						// Loads the document and appends it to the DAO's shared list, so later
						// calls find it cached. The index then points at the new last entry.
						localDAO.getArrLinkbaseDocument().add(DiscoverFiles.readLinkbaseFile(linkbaseDocName, localDAO.getFILEPATH(), localDAO));
						linkbaseIndex = localDAO.getArrLinkbaseDocument().size() - 1;
					}
					if (linkbaseIndex != -1)
					{
						// Pools the resources of all extended links in the target document, so a
						// match in any of them counts.
						List resources = new ArrayList();
						for (int j = 0;
						     j < ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(linkbaseIndex)).getArrExtendedLink().size();
						     j++)
						{
							resources.addAll(((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(linkbaseIndex)).getArrExtendedLink().get(j)).getArrResources());
						}
						if (lineNumber != -1)
						{
							for (int j = 0;
							     j < resources.size();
							     j++)
							{
								if (lineNumber == ((Resources)resources.get(j)).getLinenumber())
								{
									targetFound = 1;
									break;
								}
							}
						}
						// When the target was given by line number, fragmentId is null and this id
						// search matches nothing.
						for (int j = 0; j < resources.size(); j++)
						{
							if (fragmentId != null && java.lang.String.instancehelper_equals(fragmentId, ((Resources)resources.get(j)).getId()))
							{
								targetFound = 1;
								break;
							}
						}
					}
				}
				else
				{
					if (linkbaseDocName.Contains(".xsd"))
					{
						int schemaIndex = -1;
						for (int k = 0; k < localDAO.getArrSchemaDocument().size(); k++)
						{
							if (java.lang.String.instancehelper_equals(((SchemaDocument)localDAO.getArrSchemaDocument().get(k)).toString(), linkbaseDocName))
							{
								schemaIndex = k;
							}
						}
						if (schemaIndex == -1)
						{
							try
							{
								// If reading the schema throws XQException, the method returns 1
								// without appending anything.
								localDAO.getArrSchemaDocument().add(DiscoverFiles.readSchemaFile(linkbaseDocName, localDAO.getFILEPATH(), localDAO));
							}
							catch (XQException ex)
							{
								ex.printStackTrace();
								return 1;
							}
							schemaIndex = localDAO.getArrSchemaDocument().size() - 1;
						}
						// A schema with no elements leaves targetFound at 0, so the result is 1.
						if (schemaIndex != -1 && ((SchemaDocument)localDAO.getArrSchemaDocument().get(schemaIndex)).getArrXsdElement().size() > 0)
						{
							List arrXsdElement = ((SchemaDocument)localDAO.getArrSchemaDocument().get(schemaIndex)).getArrXsdElement();
							try
							{
								if (lineNumber != -1)
								{
									for (int k = 0;
									     k < arrXsdElement.size();
									     k++)
									{
										if (lineNumber == ((XsdElement)arrXsdElement.get(k)).getLinenumber())
										{
											targetFound = 1;
											break;
										}
									}
								}
								// Any exception raised during this id search is swallowed, and
								// targetFound keeps whatever value the line-number search set.
								for (int k = 0; k < arrXsdElement.size(); k++)
								{
									if (java.lang.String.instancehelper_equals(fragmentId, ((XsdElement)arrXsdElement.get(k)).getId()))
									{
										targetFound = 1;
										break;
									}
								}
							}
							catch (System.Exception)
							{
							}
						}
					}
				}
				if (targetFound == 0)
				{
					return 1;
				}
			}
			LocatorValidatorLogger.log(Level.INFO, "Exiting chkHrefURI, with Locator parameter, of LocatorValidator.");
			return 0;
		}
		
		public virtual int chkEDGAARLinkLocator(Locator loc)
		{
			if (!java.lang.String.instancehelper_equals(loc.getRole(), "") && !java.lang.String.instancehelper_equals(loc.getRole(), "http://www.xbrl.org/2003/role/link"))
			{
				return 1;
			}
			return 0;
		}
		
		/// <summary>
		/// Counts the link's locators whose href equals the given one and returns 1 when there are
		/// more than one. If the href comes from one of this link's own locators, that locator
		/// counts itself once, so hrefs [a, b, a] checked with "a" give a count of 2 and return 1.
		/// </summary>
		public virtual int chkDuplicateLocHref(string href, ExtendedLink extendedlink)
		{
			int sameHrefCount = 0;
			for (int i = 0;
			     i < extendedlink.getArrLocators().size();
			     i++)
			{
				if (java.lang.String.instancehelper_equals(href, ((Locator)extendedlink.getArrLocators().get(i)).getHref()))
				{
					sameHrefCount++;
				}
			}
			if (sameHrefCount > 1)
			{
				return 1;
			}
			return 0;
		}
		
		/// <summary>
		/// Sets the shared logger once, before any instance runs, because every logging call
		/// depends on it.
		/// </summary>
		static LocatorValidator()
		{
			LocatorValidatorLogger = Logger.getLogger(ikvm.@internal.ClassLiteral<LocatorValidator>.Value);
		}

		
		
		private static Logger LocatorValidatorLogger;

		
		internal ArrayList arrAddInfo;

		
		/// <summary>
		/// The shared document cache, which chkHrefURI extends when a referenced file is not yet
		/// loaded.
		/// </summary>
		private LocalDAO localDAO;

		
		internal string localname;

		
		internal string href;

		
		internal string label;

		
		internal string type;
	}
}
