/*
 * Runs label checks over each linkbase document the validator holds and records error codes under
 * that document's file name. For each document it gathers the resources, locators and arcs from
 * extended links whose local name contains "labelLink", and it checks the role of every extended
 * link. Each gathered resource then goes through the ResourcesValidator and ExtendedLinkValidator
 * checks, which add codes to the file's error map. Locators that point into the listed taxonomy
 * prefixes are passed to edgarLabelOverride, which writes to the quality-check map instead. If one
 * document fails, the failure is logged and the loop goes on to the next document.
 */
using System;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.ElementValidators;
using com.brarozo.xbrl.validator.datamodel;
using org.apache.commons.lang;
using org.apache.log4j;
using java.util;
namespace com.brarozo.xbrl.validator.process
{
	public partial class USGAAPValidator : java.lang.Object, java.lang.Runnable
	{
		public virtual void resourceValidation()
		{
			logger.log(Level.INFO, "Entering resourceValidation method ");
			// Both validators are built once, share localDAO and are reused for every document.
			ResourcesValidator resourcesValidator = new ResourcesValidator(localDAO);
			ExtendedLinkValidator eLinkvalidator = new ExtendedLinkValidator(localDAO);
			for (int serno = 0; serno < linkBaseDocument.size(); serno++)
			{
				try
				{
					LinkbaseDocument document = (LinkbaseDocument)this.linkBaseDocument.get(serno);
					// Flagged documents are skipped unless localDAO reports IMPORT, in which case
					// every document is checked.
					if (document.isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					// The escaped file name is the key in both the error map and the quality-check
					// map, so one file's entries line up across the two.
					TreeMap linkbaseModuleLevelErrorDetail = ErrorModel.addFile(StringEscapeUtils.escapeHtml(document.getFileName()), this.localErrorDetail);
					TreeMap linkBaseModuleLevelQCErrorDetail = ErrorModel.addFile(StringEscapeUtils.escapeHtml(document.getFileName()), this.qualityCheckErrorDetail);
					// These lists collect items from all label extended links in the document, so
					// the later checks see every labelLink's items together.
					ArrayList arrResources = new ArrayList();
					ArrayList arrArcs = new ArrayList();
					ArrayList arrLocators = new ArrayList();
					for (int j = 0; j < document.getArrExtendedLink().size(); j++)
					{
						ExtendedLink extendedLink = (ExtendedLink)document.getArrExtendedLink().get(j);
						string localName = extendedLink.getLocalName();
						if (localName.Contains("labelLink"))
						{
							arrResources.addAll(extendedLink.getArrResources());
							arrLocators.addAll(extendedLink.getArrLocators());
							arrArcs.addAll(extendedLink.getArrArcs());
						}
						// This role check runs for every extended link, not only label links.
						string role = extendedLink.getRole();
						if (eLinkvalidator.chkEDGAARextendedlinkrole(role) == 1)
						{
							// Detail strings take the form name!!lineNumber, for example
							// "labelLink!!12".
							ErrorModel.addErrorCode("60904", linkbaseModuleLevelErrorDetail, new java.lang.StringBuilder(java.lang.String.valueOf(extendedLink.getLocalName())).append("!!").append(extendedLink.getLinenumber()).toString());
						}
					}
					if (arrResources.size() > 0)
					{
						for (int j = 0; j < arrResources.size(); j++)
						{
							Resources resource = (Resources)arrResources.get(j);
							string role2 = resource.getRole();
							if (eLinkvalidator.chkEDGAARextendedlinkrole(role2) == 1)
							{
								ErrorModel.addErrorCode("60904", linkbaseModuleLevelErrorDetail, new java.lang.StringBuilder(java.lang.String.valueOf(resource.getId())).append("!!").append(resource.getLinenumber()).toString());
							}
							// Empty text content skips the ASCII check. Any non-empty result adds
							// a single 5020101 code, however many entries it holds.
							if (!resource.getTextcontent().Equals(""))
							{
								java.util.HashSet errorLabelContent = CommonValidator.isValidateASCII(resource.getTextcontent());
								if (errorLabelContent.size() > 0)
								{
									ErrorModel.addErrorCode("5020101", linkbaseModuleLevelErrorDetail, new java.lang.StringBuilder(java.lang.String.valueOf(resource.getLabel())).append("!!").append(resource.getLinenumber()).toString());
								}
							}
							if (resourcesValidator.chkUSGAAPError(resource) == 1)
							{
								ErrorModel.addErrorCode("60304", linkbaseModuleLevelErrorDetail, new java.lang.StringBuilder(java.lang.String.valueOf(resource.getLabel())).append("!!").append(resource.getLinenumber()).toString());
							}
							string localName2 = resource.getLocalName();
							if (localName2.Contains("label") && resourcesValidator.chkEGDAARwhitespaces(resource) == 1)
							{
								ErrorModel.addErrorCode("61008", linkbaseModuleLevelErrorDetail, new java.lang.StringBuilder(java.lang.String.valueOf(resource.getLabel())).append("!!").append(resource.getLinenumber()).toString());
							}
							// 60905 is added only when the role fails both the US GAAP and the
							// FRTA role checks.
							if (resourcesValidator.chkUSGAAPRole(resource) != 0 && resourcesValidator.chkFRTARole(resource) != 0)
							{
								ErrorModel.addErrorCode("60905", linkbaseModuleLevelErrorDetail, new java.lang.StringBuilder(java.lang.String.valueOf(resource.getLabel())).append("!!").append(resource.getLinenumber()).toString());
							}
							if (resourcesValidator.chkUSGAAPnormalizedstring(resource) == 1)
							{
								ErrorModel.addErrorCode("61006", linkbaseModuleLevelErrorDetail, new java.lang.StringBuilder(java.lang.String.valueOf(resource.getLabel())).append("!!").append(resource.getLinenumber()).toString());
							}
							// Only the standard label role goes through the duplicate check, which
							// records its own errors in the map it is given.
							if (resource.getRole().Equals("http://www.xbrl.org/2003/role/label"))
							{
								resourcesValidator.chkUSGAAPDuplicateLabel(resource, document, linkbaseModuleLevelErrorDetail);
							}
							// The definition check runs only for resources with the documentation
							// role.
							if (resource.getRole().Equals("http://www.xbrl.org/2003/role/documentation") && resourcesValidator.chkDefinitionforStanderdTaxonomyElement(resource, document) == 1)
							{
								ErrorModel.addErrorCode("61005", linkbaseModuleLevelErrorDetail, new java.lang.StringBuilder(java.lang.String.valueOf(resource.getLabel())).append("!!").append(resource.getLinenumber()).toString());
							}
						}
					}
					// Any exception in this loop is discarded without logging. The remaining
					// locators of this document are then skipped, and resource errors already
					// recorded are kept.
					try
					{
						for (int j = 0; j < arrLocators.size(); j++)
						{
							Locator locator = (Locator)arrLocators.get(j);
							string href = locator.getHref();
							// Contains matches the prefix anywhere in the href, so
							// "x.xsd#us-gaap_Assets" passes and a locator with none of these
							// prefixes is skipped.
							if (!href.Contains("#us-gaap")
								&& !href.Contains("#dei")
								&& !href.Contains("#country")
								&& !href.Contains("#currency")
								&& !href.Contains("#stpr")
								&& !href.Contains("#invest")
								&& !href.Contains("#exch")
								&& !href.Contains("#naics")
								&& !href.Contains("#sic"))
							{
								continue;
							}
							// The whole locator, arc and resource lists are passed on, together
							// with the quality-check map rather than the error map.
							resourcesValidator.edgarLabelOverride(locator, arrLocators, arrArcs, arrResources, linkBaseModuleLevelQCErrorDetail);
						}
					}
					catch (Exception)
					{
					}
				}
				catch (Exception e)
				{
					// serno is the document's position in linkBaseDocument.
					logger.log(Level.ERROR, "Error in resourceValidation for linkbase document " + serno + ": " + e);
				}
			}
			logger.log(Level.INFO, "Exiting resourceValidation method ");
		}
	}
}
