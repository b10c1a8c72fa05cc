/*
 * Validates locators in linkbases and returns integer codes, with 0 for a pass and 1 or 2 for
 * distinct failures. Most checks test one Locator attribute with string rules, and chklocator
 * scans a whole LinkbaseDocument for items typed "locator". chkHrefURI resolves a locator's href
 * to a linkbase or schema file and looks up its fragment as an id in the document lists held by
 * the LocalDAO given to the constructor. Files not yet in those lists are read from the DAO's file
 * path and appended, so later lookups reuse them.
 */
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using ikvm.@internal;
using ikvm.runtime;
using java.lang;
using org.apache.log4j;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using java.util;
using Exception = System.Exception;

using Iterator = System.Collections.IEnumerator;
using CharSequence = System.String;
namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class LocatorValidator : Object
	{
		static LocatorValidator()
		{
			LocatorValidatorLogger = Logger.getLogger(ClassLiteral<LocatorValidator>.Value);
		}

		public LocatorValidator(LocalDAO localDAO)
		{
			this.arrAddInfo = new ArrayList();
			LocatorValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of LocatorValidator.");
			this.localDAO = localDAO;
			this.localname = "";
			this.href = "";
			this.label = "";
			this.type = "";
			LocatorValidatorLogger.log(Level.INFO, "Exiting Constructor, with no parameters, of LocatorValidator.");
		}

		public virtual int chkType(Locator l)
		{
			LocatorValidatorLogger.log(Level.INFO, "Entering chkType, with Locator parameter, of LocatorValidator.");
			// An empty type gives 1, any type other than exactly "locator" gives 2, and "locator"
			// gives 0.
			if (l.getType().Equals(""))
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chkType, with Locator parameter, from first if of LocatorValidator.");
				return 1;
			}
			if (!l.getType().Equals("locator"))
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chkType, with Locator parameter, from second if of LocatorValidator.");
				return 2;
			}
			LocatorValidatorLogger.log(Level.INFO, "Exiting chkType, with Locator parameter, of LocatorValidator.");
			return 0;
		}

		public virtual int chkHref(Locator l)
		{
			LocatorValidatorLogger.log(Level.INFO, "Entering chkHref, with Locator parameter, of LocatorValidator.");
			if (l.getHref().Equals(""))
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chkHref, with Locator parameter, from first if of LocatorValidator.");
				return 1;
			}
			// Passes when the href contains ".xsd" or ".xml" anywhere, so "a.xsd#b" and "a.xml"
			// return 0 while "a.txt" returns 2.
			if (!l.getHref().Contains(".xsd") && !l.getHref().Contains(".xml"))
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chkHref, with Locator parameter, from second if of LocatorValidator.");
				return 2;
			}
			LocatorValidatorLogger.log(Level.INFO, "Exiting chkHref, with Locator parameter, of LocatorValidator.");
			return 0;
		}

		public virtual int chkLabel(Locator l)
		{
			LocatorValidatorLogger.log(Level.INFO, "Entering chkLabel, with Locator parameter, of LocatorValidator.");
			string label = l.getLabel();
			// An empty label or the literal "NULL" returns 2; this test comes first, so label[0]
			// below is never read on an empty string.
			if (label.Equals("") || label.Equals("NULL"))
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chkLabel, with Locator parameter, from first if of LocatorValidator.");
				return 2;
			}
			// The first character must be an ASCII letter or an underscore: "_x" and "loc1" pass
			// with 0, while "1loc" returns 1.
			if ((label[0] < 'A' || label[0] > 'Z') && (label[0] < 'a' || label[0] > 'z') && !label.StartsWith("_", System.StringComparison.Ordinal))
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chkLabel, with Locator parameter, from second if of LocatorValidator.");
				return 1;
			}
			LocatorValidatorLogger.log(Level.INFO, "Exiting chkLabel, with Locator parameter, of LocatorValidator.");
			return 0;
		}

		public virtual int chklocator(LinkbaseDocument txd)
		{
			LocatorValidatorLogger.log(Level.INFO, "Entering chklocator, with LinkBaseDocument parameter, of LocatorValidator.");
			// num only goes from 0 to 1 and no loop exits early, so every extended link and all
			// its resources, arcs and references are scanned even after a match; a null
			// extended-link list returns 0.
			int num = 0;
			if (txd.getArrExtendedLink() != null)
			{
				for (int i = 0; i < txd.getArrExtendedLink().size(); i++)
				{
					if (((ExtendedLink)txd.getArrExtendedLink().get(i)).getType().Equals("locator"))
					{
						num = 1;
					}
					for (int j = 0; j < ((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrResources().size(); j++)
					{
						if (((Resources)((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrResources().get(j)).getType().Equals("locator"))
						{
							num = 1;
						}
					}
					for (int k = 0; k < ((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrArcs().size(); k++)
					{
						if (((Arcs)((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrArcs().get(k)).getType().Equals("locator"))
						{
							num = 1;
						}
					}
					for (int l = 0; l < ((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrReference().size(); l++)
					{
						if (((Reference)((ExtendedLink)txd.getArrExtendedLink().get(i)).getArrReference().get(l)).getType().Equals("locator"))
						{
							num = 1;
						}
					}
				}
			}
			if (num == 1)
			{
				LocatorValidatorLogger.log(Level.INFO, "Exiting chklocator, with LinkBaseDocument parameter, from if condition of LocatorValidator.");
				return 1;
			}
			LocatorValidatorLogger.log(Level.INFO, "Exiting chklocator, with LinkBaseDocument parameter, of LocatorValidator.");
			return 0;
		}

		public virtual int chkHrefURI(Locator locator)
		{
			LocatorValidatorLogger.log(Level.INFO, "Entering chkHrefURI, with Locator parameter, of LocatorValidator.");
			int num = 0;
			// The href is split at its first '#', and a missing '#' returns 1 at once;
			// "../gaap/abc.xsd#elem" gives the file part "../gaap/abc.xsd" and the fragment
			// "elem".
			int num2 = locator.getHref().IndexOf('#');
			if (num2 == -1)
			{
				return 1;
			}
			string text = locator.getHref().Substring(0, num2);
			if (text != null)
			{
				string text2;
				// Keeps only the file name after the last '/', or after the last '\' when there is
				// no '/', so "../gaap/abc.xsd" becomes "abc.xsd".
				if (text.Contains("/"))
				{
					int num3 = text.LastIndexOf('/');
					text2 = text.Substring(num3 + 1);
				}
				else if (text.Contains("\\"))
				{
					int num3 = text.LastIndexOf('\\');
					text2 = text.Substring(num3 + 1);
				}
				else
				{
					text2 = text;
				}
				string value = locator.getHref().Substring(num2 + 1);
				// The ".xml" test comes first, so a name containing both ".xml" and ".xsd" is
				// looked up only as a linkbase, and a name with neither leaves num at 0 and
				// returns 1.
				if (text2.Contains(".xml"))
				{
					int i = -1;
					// Matches each document's toString against the bare file name; the loop does
					// not stop, so among duplicates the last match is used.
					for (int m = 0; m < this.localDAO.getArrLinkbaseDocument().size(); m++)
					{
						if (((LinkbaseDocument)this.localDAO.getArrLinkbaseDocument().get(m)).toString().Equals(text2))
						{
							i = m;
						}
					}
					if (i == -1)
					{
						// Reads the linkbase from the DAO's file path and appends it to the shared
						// list, so its index is the new last position and later calls find it
						// without reading it again.
						this.localDAO.getArrLinkbaseDocument().add(DiscoverFiles.readLinkbaseFile(text2, this.localDAO.getFILEPATH(), this.localDAO));
						i = this.localDAO.getArrLinkbaseDocument().size() - 1;
					}
					if (i != -1)
					{
						ArrayList arrayList = new ArrayList();
						// Collects the resources of every extended link in the document into one
						// list before looking for a resource whose id equals the fragment.
						for (int j = 0; j < ((LinkbaseDocument)this.localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().size(); j++)
						{
							arrayList.addAll(((ExtendedLink)((LinkbaseDocument)this.localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(j)).getArrResources());
						}
						for (int j = 0; j < arrayList.size(); j++)
						{
							if (value.Equals(((Resources)arrayList.get(j)).getId()))
							{
								num = 1;
								break;
							}
						}
					}
				}
				else if (text2.Contains(".xsd"))
				{
					int i = -1;
					for (int m = 0; m < this.localDAO.getArrSchemaDocument().size(); m++)
					{
						if (((SchemaDocument)this.localDAO.getArrSchemaDocument().get(m)).toString().Equals(text2))
						{
							i = m;
						}
					}
					if (i == -1)
					{
						try
						{
							// If reading the schema throws, nothing is added and i stays -1.
							this.localDAO.getArrSchemaDocument().add(DiscoverFiles.readSchemaFile(text2, this.localDAO.getFILEPATH(), this.localDAO));
							i = this.localDAO.getArrSchemaDocument().size() - 1;
						}
						catch (javax.xml.xquery.XQException ex)
						{
							ex.printStackTrace();
						}
					}
					// Schema lookups compare the fragment with the ids of the schema's XsdElement
					// entries, and a schema with no elements leaves num at 0.
					if (i != -1 && ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(i)).getArrXsdElement().size() > 0)
					{
						List arrXsdElement = ((SchemaDocument)this.localDAO.getArrSchemaDocument().get(i)).getArrXsdElement();
						for (int j = 0; j < arrXsdElement.size(); j++)
						{
							if (value.Equals(((XsdElement)arrXsdElement.get(j)).getId()))
							{
								num = 1;
								break;
							}
						}
					}
				}
				// Returns 1 when the fragment matched no id; 0 is reached only after a match.
				if (num == 0)
				{
					return 1;
				}
			}
			LocatorValidatorLogger.log(Level.INFO, "Exiting chkHrefURI, with Locator parameter, of LocatorValidator.");
			return 0;
		}

		public virtual int chkEDGAARLinkLocator(Locator loc)
		{
			// Returns 1 when the role is non-empty and differs from the link role URI in the
			// condition; an empty role or that exact URI gives 0.
			if (!loc.getRole().Equals("") && !loc.getRole().Equals("http://www.xbrl.org/2003/role/link"))
			{
				return 1;
			}
			return 0;
		}

		private static Logger LocatorValidatorLogger;

		internal ArrayList arrAddInfo;

		/// <summary>
		/// Shared store whose linkbase and schema document lists chkHrefURI searches and appends
		/// to.
		/// </summary>
		private LocalDAO localDAO;

		internal string localname;

		internal string href;

		internal string label;

		internal string type;
	}
}
