/*
 * Runs structural checks on a loaded XBRL set: locators in linkbase documents, linkbaseRef entries
 * in schema documents, complex-type attributes, and requires-element arcs in definition linkbases
 * against the instance. Each check walks document lists held on the validator or fetched from
 * localDAO, calls a helper that returns an integer code, and turns codes 1 or 2 into distinct
 * error keys. The error keys go into a per-file TreeMap obtained from ErrorModel.addFile. The
 * smaller lookup methods serve chkRequiredElements and validateSchemaLinkbaseRef, and the static
 * constructor sets up the shared logger.
 */
using java.lang;
using java.util;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.ElementValidators;
using org.apache.commons.lang;
using org.apache.log4j;
namespace com.brarozo.xbrl.validator.process
{ 
	public partial class XBRLValidator : java.lang.Object, Runnable
	{
		/// <summary>
		/// Runs chkType, chkLabel and chkHref on every locator of every extended link, giving each
		/// code 1 or 2 its own xbrl_locator key. Any exception is printed and swallowed, which ends
		/// the walk over the remaining documents, but the exit message is still logged.
		/// </summary>
		public virtual void validateLocator()
		{
			XbrlValidatorLogger.log(Level.INFO, "Entering validateLocator method of XBRLValidator...");
			try
			{
				LocatorValidator locatorValidator = new LocatorValidator(localDAO);
				for (int docIndex = 0; docIndex < arrLinkbaseDocument.size(); docIndex++)
				{
					LinkbaseDocument linkbaseDocument = (LinkbaseDocument)arrLinkbaseDocument.get(docIndex);
					// A flagged document is skipped unless the DAO is in IMPORT mode, where every
					// document is checked.
					if (linkbaseDocument.isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					// The file entry is created even when the document has no locators; the name
					// is HTML-escaped before it becomes the key.
					TreeMap fileErrors = ErrorModel.addFile(StringEscapeUtils.escapeHtml(linkbaseDocument.getFileName()), localErrorDetail);
					for (int linkIndex = 0; linkIndex < linkbaseDocument.getArrExtendedLink().size(); linkIndex++)
					{
						ArrayList locators = ((ExtendedLink)linkbaseDocument.getArrExtendedLink().get(linkIndex)).getArrLocators();
						for (int locatorIndex = 0; locatorIndex < locators.size(); locatorIndex++)
						{
							Locator locator = (Locator)locators.get(locatorIndex);
							int result = locatorValidator.chkType(locator);
							if (result == 1)
							{
								// The detail is label, "!!", line number, for example "loc_1!!42".
								ErrorModel.addErrorCode("xbrl_locator_1", fileErrors, new StringBuilder(String.valueOf(locator.getLabel())).append("!!").append(locator.getLinenumber())
									.toString());
							}
							else if (result == 2)
							{
								ErrorModel.addErrorCode("xbrl_locator_2", fileErrors, new StringBuilder(String.valueOf(locator.getLabel())).append("!!").append(locator.getLinenumber())
									.toString());
							}
							result = locatorValidator.chkLabel(locator);
							if (result == 1)
							{
								ErrorModel.addErrorCode("xbrl_locator_3", fileErrors, new StringBuilder(String.valueOf(locator.getLabel())).append("!!").append(locator.getLinenumber())
									.toString());
							}
							else if (result == 2)
							{
								// For this code the detail carries the href rather than the label.
								ErrorModel.addErrorCode("xbrl_locator_4", fileErrors, new StringBuilder(String.valueOf(locator.getHref())).append("!!").append(locator.getLinenumber())
									.toString());
							}
							result = locatorValidator.chkHref(locator);
							if (result == 1)
							{
								ErrorModel.addErrorCode("xbrl_locator_5", fileErrors, new StringBuilder(String.valueOf(locator.getLabel())).append("!!").append(locator.getLinenumber())
									.toString());
							}
							else if (result == 2)
							{
								ErrorModel.addErrorCode("xbrl_locator_6", fileErrors, new StringBuilder(String.valueOf(locator.getLabel())).append("!!").append(locator.getLinenumber())
									.toString());
							}
							else if (locatorValidator.chkHrefURI(locator) == 1)
							{
								// The URI check is reached only when chkHref returned neither 1
								// nor 2, so it runs only on hrefs that passed the first href
								// check.
								ErrorModel.addErrorCode("xbrl_locator_7", fileErrors, new StringBuilder(String.valueOf(locator.getLabel())).append("!!").append(locator.getLinenumber())
									.toString());
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
			XbrlValidatorLogger.log(Level.INFO, "Exiting validateLocator method of XBRLValidator.");
		}

		/// <summary>
		/// Runs four independent checks on each linkbaseRef of each schema document: chkhref gives
		/// codes 1 and 2, chktype gives 3 and 4, chkarcrole gives 5, and chkLinkbaseRole gives 6.
		/// Exceptions are printed and swallowed.
		/// </summary>
		public virtual void validateSchemaLinkbaseRef()
		{
			new ArcsValidator(localDAO);
			XbrlValidatorLogger.log(Level.INFO, "Entering validateInstanceLinkbaseRef method of XBRLValidator...");
			LinkBaseRefValidator linkBaseRefValidator = new LinkBaseRefValidator();
			try
			{
				for (int docIndex = 0; docIndex < arrSchemaDocument.size(); docIndex++)
				{
					List linkBaseRefs = ((SchemaDocument)arrSchemaDocument.get(docIndex)).getArrlinkBaseRef();
					// The file entry is made before the null check, so a schema without
					// linkbaseRefs still gets an entry.
					TreeMap fileErrors = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)arrSchemaDocument.get(docIndex)).getFileName()), localErrorDetail);
					if (linkBaseRefs == null)
					{
						continue;
					}
					for (int refIndex = 0; refIndex < linkBaseRefs.size(); refIndex++)
					{
						LinkBaseRef linkBaseRef = (LinkBaseRef)linkBaseRefs.get(refIndex);
						int result = linkBaseRefValidator.chkhref(linkBaseRef);
						if (result == 1)
						{
							// The detail is the fixed word "linkbaseRef", "!!" and the line
							// number.
							ErrorModel.addErrorCode("xbrl_xsd_linkbaseref_1", fileErrors, new StringBuilder("linkbaseRef!!").append(linkBaseRef.getLinenumber())
								.toString());
						}
						else if (result == 2)
						{
							ErrorModel.addErrorCode("xbrl_xsd_linkbaseref_2", fileErrors, new StringBuilder("linkbaseRef!!").append(linkBaseRef.getLinenumber())
								.toString());
						}
						result = linkBaseRefValidator.chktype(linkBaseRef);
						if (result == 1)
						{
							ErrorModel.addErrorCode("xbrl_xsd_linkbaseref_3", fileErrors, new StringBuilder("linkbaseRef!!").append(linkBaseRef.getLinenumber())
								.toString());
						}
						else if (result == 2)
						{
							ErrorModel.addErrorCode("xbrl_xsd_linkbaseref_4", fileErrors, new StringBuilder("linkbaseRef!!").append(linkBaseRef.getLinenumber())
								.toString());
						}
						if (linkBaseRefValidator.chkarcrole(linkBaseRef) == 1)
						{
							ErrorModel.addErrorCode("xbrl_xsd_linkbaseref_5", fileErrors, new StringBuilder("linkbaseRef!!").append(linkBaseRef.getLinenumber())
								.toString());
						}
						result = chkLinkbaseRole(linkBaseRef.getRole(), linkBaseRef.getHref());
						if (result == 1)
						{
							ErrorModel.addErrorCode("xbrl_xsd_linkbaseref_6", fileErrors, new StringBuilder("linkbaseRef!!").append(linkBaseRef.getLinenumber())
								.toString());
						}
					}
					XbrlValidatorLogger.log(Level.INFO, "Exiting validateInstanceLinkbaseRef method of XBRLValidator.");
				}
			}
			catch (System.Exception ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
		}

		/// <summary>
		/// Returns 1 when a linkbase whose file name equals href exactly contains an extended link
		/// whose local name does not end with the name derived from role. Otherwise it returns 0.
		/// Any exception also yields 0, for example a null role, or a last 'b' that comes before
		/// the last '/'.
		/// </summary>
		public virtual int chkLinkbaseRole(string role, string href)
		{
			List linkbaseDocuments = localDAO.getArrLinkbaseDocument();
			try
			{
				int slashIndex = role.LastIndexOf('/');
				int bIndex = role.LastIndexOf('b');
				// The text between the last '/' and the last 'b' is taken. For a role ending
				// "/presentationLinkbaseRef" this is "presentationLink", which the extended link's
				// local name must end with.
				string linkName = role.Substring(slashIndex + 1, bIndex - (slashIndex + 1));
				for (int docIndex = 0; docIndex < linkbaseDocuments.size(); docIndex++)
				{
					if (!((LinkbaseDocument)linkbaseDocuments.get(docIndex)).getFileName().Equals(href))
					{
						continue;
					}
					for (int linkIndex = 0; linkIndex < ((LinkbaseDocument)linkbaseDocuments.get(docIndex)).getArrExtendedLink().size(); linkIndex++)
					{
						ExtendedLink extendedLink = (ExtendedLink)((LinkbaseDocument)linkbaseDocuments.get(docIndex)).getArrExtendedLink().get(linkIndex);
						if (!extendedLink.getLocalName().EndsWith(linkName, System.StringComparison.Ordinal))
						{
							return 1;
						}
					}
				}
			}
			catch (System.Exception)
			{
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 when the element's own attribute namespace, or a matching complex type's
		/// attribute reference, is the XBRL instance or XLink namespace. Returns 2 when a matching
		/// type is mixed, and 0 otherwise. Types from every schema document are searched, and a
		/// matching type with neither flag does not end the search.
		/// </summary>
		public virtual int chkComplexAttr(XsdElement xe)
		{
			// The element's own anonymous type is read onto it, and a named type is found by the
			// local name of the element's type.
			string attrNamespace = xe.getAttrNamespace();
			if (attrNamespace != null && (attrNamespace.Equals("http://www.xbrl.org/2003/instance") || attrNamespace.Equals("http://www.w3.org/1999/xlink")))
			{
				return 1;
			}
			// The prefix is removed: "xbrli:monetaryItemType" gives "monetaryItemType", and a name
			// without ':' is kept whole.
			string typeName = xe.getType() == null ? null : xe.getType().Substring(xe.getType().IndexOf(':') + 1);
			List schemaDocuments = localDAO.getArrSchemaDocument();
			for (int docIndex = 0; docIndex < schemaDocuments.size(); docIndex++)
			{
				SchemaDocument schemaDocument = (SchemaDocument)schemaDocuments.get(docIndex);
				for (int typeIndex = 0; typeIndex < schemaDocument.getArrComplexType().size(); typeIndex++)
				{
					ComplexType complexType = (ComplexType)schemaDocument.getArrComplexType().get(typeIndex);
					// With a null type name no complex type can match, so the loops run out and 0
					// is returned.
					if (typeName == null || !typeName.Equals(complexType.getComplexTypeName()))
					{
						continue;
					}
					string complexAttrRefName = complexType.getComplexAttrRefName();
					if (complexType.complexAttrRefFlag() || (complexAttrRefName != null && (complexAttrRefName.Equals("http://www.xbrl.org/2003/instance") || complexAttrRefName.Equals("http://www.w3.org/1999/xlink"))))
					{
						return 1;
					}
					if (complexType.isMixedAttrFlag())
					{
						return 2;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns the part of the href after '#' for the first locator whose label equals name.
		/// For example "a.xsd#Assets" gives "Assets", and an href without '#' is returned whole.
		/// Returns null when no label matches.
		/// </summary>
		public virtual string getElementNameFromLoc(string name, List arr_loc)
		{
			for (int num = 0; num < arr_loc.size(); num++)
			{
				if (((Locator)arr_loc.get(num)).getLabel().Equals(name))
				{
					return ((Locator)arr_loc.get(num)).getHref().Substring(((Locator)arr_loc.get(num)).getHref().IndexOf('#') + 1);
				}
			}
			return null;
		}

		/// <summary>
		/// Compares ele_name with each instance element's local name after its prefix, so "ns:Foo"
		/// matches "Foo"; ele_name must not be null.
		/// </summary>
		public virtual bool isElementPresent(string ele_name, List arrInsElement)
		{
			for (int num = 0; num < arrInsElement.size(); num++)
			{
				if (ele_name.Equals(((InsElement)arrInsElement.get(num)).getLocalName().Substring(((InsElement)arrInsElement.get(num)).getLocalName().IndexOf(':') + 1)))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same prefix-stripping match as isElementPresent, applied to tuples.
		/// </summary>
		public virtual bool isTuplePresent(string ele_name, List arrTuple)
		{
			for (int num = 0; num < arrTuple.size(); num++)
			{
				if (ele_name.Equals(((Tuple)arrTuple.get(num)).getLocalName().Substring(((Tuple)arrTuple.get(num)).getLocalName().IndexOf(':') + 1)))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// For requires-element arcs in definition linkbases, checks that when the source element
		/// appears in the instance as an element or tuple, the target does too. Otherwise it
		/// records xbrl_Required.
		/// </summary>
		public virtual void chkRequiredElements()
		{
			// The instance elements are copied into a local list that the presence checks below
			// read.
			ArrayList instanceElements = new ArrayList();
			instanceElements.addAll(instanceDocument.getArrElement());
			TreeMap fileErrors = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
			List tupleElements = instanceDocument.getTupleElement();
			List linkbaseDocuments = localDAO.getArrLinkbaseDocument();
			ArrayList definitionFiles = new ArrayList();
			string elementName = null;
			int requiredError = 0;
			// Only the file name is set on this reusable key before contains and indexOf, so the
			// lookup matches through LinkbaseDocument's own equality.
			LinkbaseDocument searchDocument = new LinkbaseDocument();
			for (int i = 0; i < linkbaseDocuments.size(); i++)
			{
				// Only file names containing "definition" in that exact case are collected.
				if (((LinkbaseDocument)linkbaseDocuments.get(i)).getFileName().Contains("definition"))
				{
					definitionFiles.add(((LinkbaseDocument)linkbaseDocuments.get(i)).getFileName());
				}
				// Walks every definition file name gathered so far, including ones added on
				// earlier outer iterations.
				for (int fileIndex = 0; fileIndex < definitionFiles.size(); fileIndex++)
				{
					searchDocument.setFileName((string)definitionFiles.get(fileIndex));
					if (!linkbaseDocuments.contains(searchDocument))
					{
						continue;
					}
					ArrayList extendedLinks = ((LinkbaseDocument)linkbaseDocuments.get(linkbaseDocuments.indexOf(searchDocument))).getArrExtendedLink();
					for (int linkIndex = 0; linkIndex < extendedLinks.size(); linkIndex++)
					{
						ArrayList arcs = ((ExtendedLink)extendedLinks.get(linkIndex)).getArrArcs();
						ArrayList locators = ((ExtendedLink)extendedLinks.get(linkIndex)).getArrLocators();
						// The flag is reset once per link, so any failing requires-element arc in
						// the link raises the error below.
						requiredError = 0;
						for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
						{
							if (!((Arcs)arcs.get(arcIndex)).getArcRole().Equals("http://www.xbrl.org/2003/arcrole/requires-element"))
							{
								continue;
							}
							elementName = ((Arcs)arcs.get(arcIndex)).getFrom();
							string toLabel = ((Arcs)arcs.get(arcIndex)).getTo();
							// The arc's from and to labels are resolved to element names through
							// the link's own locators.
							elementName = getElementNameFromLoc(elementName, locators);
							// An arc whose source label has no locator is ignored.
							if (elementName == null)
							{
								continue;
							}
							// The requirement applies only when the source element is present in
							// the instance.
							if (!isElementPresent(elementName, instanceElements) && !isTuplePresent(elementName, tupleElements))
							{
								continue;
							}
							elementName = getElementNameFromLoc(toLabel, locators);
							// An unresolved target is not treated as missing. The break stops at
							// the first missing target, so elementName keeps that target's name.
							if (elementName != null && !isElementPresent(elementName, instanceElements) && !isTuplePresent(elementName, tupleElements))
							{
								requiredError = 1;
								break;
							}
						}
						// At most one xbrl_Required error is added per extended link on each pass.
						if (requiredError != 0)
						{
							// The detail is the name of the missing target.
							ErrorModel.addErrorCode("xbrl_Required", fileErrors, elementName);
						}
					}
				}
			}
		}

		static XBRLValidator()
		{
			// The log4j logger is keyed by the Java Class that IKVM maps from the .NET type.
			XbrlValidatorLogger = Logger.getLogger(ikvm.runtime.Util.getClassFromType(typeof(XBRLValidator)));
		}
	} 
} 
