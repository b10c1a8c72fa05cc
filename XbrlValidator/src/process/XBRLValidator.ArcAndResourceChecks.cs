/*
 * Runs arc and resource checks over the loaded linkbase documents and records each failure as an
 * error code in a per-file map from ErrorModel.addFile, keyed by the HTML-escaped file name. Only
 * documents whose flag is false are checked, unless import mode is on, in which case every
 * document is checked. Each ArcsValidator or ResourcesValidator call returns an int code, and
 * particular nonzero codes map to particular error keys. Most detail strings have the form
 * "value!!line number". Both methods share arrLinkbaseDocument, localDAO and localErrorDetail with
 * the rest of the partial class.
 */
using System;

using java.util;
using ikvm.extensions;
using com.brarozo.xbrl.validator.datamodel;
using org.apache.commons.lang;
using org.apache.log4j;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.ElementValidators;

namespace com.brarozo.xbrl.validator.process
{
	public partial class XBRLValidator
	{
		/// <summary>
		/// Walks document, then extended link, then arc, and runs a fixed sequence of checks on
		/// each arc. Calculation-link checks come first, then the checks every arc gets, then
		/// checks chosen by the arc's local name and arc role. The calculation-link checks take the
		/// link's locators, not the arc, so they run again for every arc in that link.
		/// </summary>
		public virtual void validateArcs()
		{
			XbrlValidatorLogger.log(Level.INFO, "Entering validateArcs method of XBRLValidator...");
			// One pair of probe locators is reused for every arc rather than built per arc; only
			// the fields a check needs are set just before it is called.
			Locator fromLocator = new Locator();
			Locator toLocator = new Locator();
			ArcsValidator arcsValidator = new ArcsValidator(localDAO);
			try
			{
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					// Documents whose flag is set are skipped unless localDAO reports import mode,
					// which makes the flag irrelevant.
					if ((!((LinkbaseDocument)arrLinkbaseDocument.@get(i)).isFlag()) || (localDAO.isIMPORT()))
					{
						// Every error found in this document, from any extended link, is added to
						// this one map.
						TreeMap fileErrors = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getFileName()), localErrorDetail);
						ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink();
						for (int j = 0; j < arrExtendedLink.size(); j++)
						{
							ArrayList arrArcs = ((ExtendedLink)arrExtendedLink.@get(j)).getArrArcs();
							ArrayList arrLocators = ((ExtendedLink)arrExtendedLink.@get(j)).getArrLocators();
							for (int k = 0; k < arrArcs.size(); k++)
							{
								// A substring test, so a prefixed name such as
								// "link:calculationLink" also matches.
								if (((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getLocalName().Contains("calculationLink"))
								{
									int calcResult = arcsValidator.chkCalculationArcElementTypes(((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrLocators());
									// Only result 1 from the element-type check is reported; the
									// detail names the current arc's target.
									if (calcResult == 1)
									{
										ErrorModel.addErrorCode("xbrl_calculation_numeric", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
									}
									// The weight check reports only results 2 and 3, as
									// xbrl_balance and xbrl_balance1. Any other value adds nothing
									// here.
									calcResult = arcsValidator.chkCalculationArcweight(((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrLocators(), (Arcs)arrArcs.@get(k));
									if (calcResult == 2)
									{
										ErrorModel.addErrorCode("xbrl_balance", fileErrors, "from : " + ((Arcs)arrArcs.@get(k)).getFrom() + " to : " + ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
									}
									if (calcResult == 3)
									{
										ErrorModel.addErrorCode("xbrl_balance1", fileErrors, "from : " + ((Arcs)arrArcs.@get(k)).getFrom() + " to : " + ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
									}
									// Result 1 is reported with the arc's role, not its target, in
									// front of the line number.
									calcResult = arcsValidator.getAllChildCalculation((Arcs)arrArcs.@get(k), (ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j));
									if (calcResult == 1)
									{
										ErrorModel.addErrorCode("xbrl_priority_prohibited", fileErrors, ((Arcs)arrArcs.@get(k)).getArcRole() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
									}
								}
								// The label-count check takes the whole arc list, so it runs only
								// when the link has at least two arcs. A result of 1 is then
								// recorded against each arc's target in turn.
								if (arrArcs.size() > 1)
								{
									int labelResult = arcsValidator.getLinkLabelCounterall(arrArcs);
									if (labelResult == 1)
									{
										ErrorModel.addErrorCode("xbrl_invalidTo", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
									}
								}
								// Unlike the other checks, this one receives fileErrors and
								// records its own errors instead of returning a code.
								arcsValidator.chkXBRLCyclesAllowed((Arcs)arrArcs.@get(k), (ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j), fileErrors);
								// The arc role is valid if it exactly equals an arcroleURI
								// declared in this document's arcroleRef list or appears in the
								// shared arcrole list. The loop stops at the first local match.
								// The shared list is consulted only when no local match is found.
								int arcroleFound = 0;
								for (int roleIndex = 0; roleIndex < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrArcRoleRef().size(); roleIndex++)
								{
									if (((ArcRoleRef)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrArcRoleRef().@get(roleIndex)).getArcroleURI().Equals(((Arcs)arrArcs.@get(k)).getArcRole()))
									{
										arcroleFound = 1;
										break;
									}
								}
								if ((arcroleFound == 0) && (!SharedDAO.getArcroleList().contains(((Arcs)arrArcs.@get(k)).getArcRole())))
								{
									ErrorModel.addErrorCode("xbrl_invalidArcrole", fileErrors, ((Arcs)arrArcs.@get(k)).getArcRole() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
								}
								// chkType is called twice; result 1 gives xbrl_arc_1 and result 2
								// gives xbrl_arc_2.
								int checkResult = arcsValidator.chkType((Arcs)arrArcs.@get(k));
								if (checkResult == 1)
								{
									ErrorModel.addErrorCode("xbrl_arc_1", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
								}
								checkResult = arcsValidator.chkType((Arcs)arrArcs.@get(k));
								if (checkResult == 2)
								{
									ErrorModel.addErrorCode("xbrl_arc_2", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
								}
								// Results 1 and 2 from the from-side check map to xbrl_arc_3 and
								// xbrl_arc_4; other values add nothing.
								checkResult = arcsValidator.chkFrom((Arcs)arrArcs.@get(k));
								if (checkResult == 1)
								{
									ErrorModel.addErrorCode("xbrl_arc_3", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
								}
								else if (checkResult == 2)
								{
									ErrorModel.addErrorCode("xbrl_arc_4", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
								}
								// Checks whether the arc's from label has a matching locator in
								// the document; 1 reports xbrl_arc_5.
								if (arcsValidator.chkLocatorforElement((Arcs)arrArcs.@get(k), ((Arcs)arrArcs.@get(k)).getFrom(), (LinkbaseDocument)arrLinkbaseDocument.@get(i)) == 1)
								{
									ErrorModel.addErrorCode("xbrl_arc_5", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
								}
								// Results 1 and 2 from the to-side check map to xbrl_arc_6 and
								// xbrl_arc_7.
								checkResult = arcsValidator.chkTo((Arcs)arrArcs.@get(k));
								if (checkResult == 1)
								{
									ErrorModel.addErrorCode("xbrl_arc_6", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
								}
								else if (checkResult == 2)
								{
									ErrorModel.addErrorCode("xbrl_arc_7", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
								}
								checkResult = arcsValidator.chkPriority((Arcs)arrArcs.@get(k));
								if (checkResult == 1)
								{
									ErrorModel.addErrorCode("xbrl_arc_10", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
								}
								// The preferred-label check runs only for presentation arcs that
								// carry a non-empty preferred label.
								if (!((Arcs)arrArcs.@get(k)).getPreferedLabel().Equals(""))
								{
									if (((Arcs)arrArcs.@get(k)).getLocalName().Contains("presentationArc"))
									{
										// Both href and label of the probe are set to the arc's
										// target. indexOf then finds the first locator in this
										// link that equals the probe under Locator's equality.
										toLocator.setHref(((Arcs)arrArcs.@get(k)).getTo());
										toLocator.setLabel(((Arcs)arrArcs.@get(k)).getTo());
										int toIndex = arrLocators.indexOf(toLocator);
										// When no locator matches, indexOf returns -1 and the
										// preferred-label check is skipped without reporting
										// anything.
										if ((toIndex != -1) && (arcsValidator.chkPreferredLabel((Arcs)arrArcs.@get(k), (LinkbaseDocument)arrLinkbaseDocument.@get(i), (Locator)arrLocators.@get(toIndex)) == 1))
										{
											ErrorModel.addErrorCode("xbrl_arc_12", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
										}
									}
								}
								// Calculation arcs get a weight check, where 1 and 2 map to
								// xbrl_arc_13 and xbrl_arc_14, and a balance check.
								if (((Arcs)arrArcs.@get(k)).getLocalName().Contains("calculationArc"))
								{
									checkResult = arcsValidator.chkWeight((Arcs)arrArcs.@get(k));
									if (checkResult == 1)
									{
										ErrorModel.addErrorCode("xbrl_arc_13", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
									}
									else if (checkResult == 2)
									{
										ErrorModel.addErrorCode("xbrl_arc_14", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
									}
									// Only the labels are set here; the balance check receives
									// both probes together with the arc and its extended link.
									fromLocator.setLabel(((Arcs)arrArcs.@get(k)).getFrom());
									toLocator.setLabel(((Arcs)arrArcs.@get(k)).getTo());
									if (arcsValidator.chkBalance(fromLocator, toLocator, (Arcs)arrArcs.@get(k), (ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)) == 1)
									{
										ErrorModel.addErrorCode("xbrl_arc_5.1.1.2", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
									}
								}
								// Definition arcs are checked for allowed cycles, then by arc
								// role. Each role test is a substring match on the full arcrole
								// URI.
								if (((Arcs)arrArcs.@get(k)).getLocalName().Contains("definitionArc"))
								{
									if (arcsValidator.chkCyclesAllowed((Arcs)arrArcs.@get(k)) == 1)
									{
										// This detail holds the arc's target only, with no "!!"
										// line number.
										ErrorModel.addErrorCode("xbrl_arcroletype_5", fileErrors, ((Arcs)arrArcs.@get(k)).getTo());
									}
									if (((Arcs)arrArcs.@get(k)).getArcRole().Contains("http://www.xbrl.org/2003/arcrole/general-special"))
									{
										if (arcsValidator.checkGeneralSpecialArcs((Arcs)arrArcs.@get(k), (LinkbaseDocument)arrLinkbaseDocument.@get(i)) == 1)
										{
											ErrorModel.addErrorCode("xbrl_arc_15", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
										}
									}
									// Essence-alias arcs go through the same general-special
									// check, but a failure is reported as xbrl_arc_16.
									if (((Arcs)arrArcs.@get(k)).getArcRole().Contains("http://www.xbrl.org/2003/arcrole/essence-alias"))
									{
										if (arcsValidator.checkGeneralSpecialArcs((Arcs)arrArcs.@get(k), (LinkbaseDocument)arrLinkbaseDocument.@get(i)) == 1)
										{
											ErrorModel.addErrorCode("xbrl_arc_16", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
										}
									}
									if (((Arcs)arrArcs.@get(k)).getArcRole().Contains("http://www.xbrl.org/2003/arcrole/similar-tuples"))
									{
										if (arcsValidator.checkSimilarTuplesArcs((Arcs)arrArcs.@get(k), (LinkbaseDocument)arrLinkbaseDocument.@get(i)) == 1)
										{
											ErrorModel.addErrorCode("xbrl_arc_17", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
										}
									}
									if (((Arcs)arrArcs.@get(k)).getArcRole().Contains("http://www.xbrl.org/2003/arcrole/requires-element"))
									{
										if (arcsValidator.checkRequiresElementArcs((Arcs)arrArcs.@get(k), (LinkbaseDocument)arrLinkbaseDocument.@get(i)) == 1)
										{
											ErrorModel.addErrorCode("xbrl_arc_18", fileErrors, ((Arcs)arrArcs.@get(k)).getTo() + "!!" + ((Arcs)arrArcs.@get(k)).getLinenumber());
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// One exception ends the whole walk, so later arcs and documents go unchecked. The
				// stack trace is printed and the exit message is still logged.
				ex.printStackTrace();
			}
			XbrlValidatorLogger.log(Level.INFO, "Exiting validateArcs method of XBRLValidator.");
		}

		/// <summary>
		/// Uses the same document filter and per-file error map as validateArcs, but checks the
		/// resources of each extended link instead of its arcs.
		/// </summary>
		public virtual void validateResources()
		{
			XbrlValidatorLogger.log(Level.INFO, "Entering validateResources method of XBRLValidator ...");
			ResourcesValidator resourcesValidator = new ResourcesValidator(localDAO);
			try
			{
				for (int i = 0; i < arrLinkbaseDocument.size(); i++)
				{
					if ((!((LinkbaseDocument)arrLinkbaseDocument.@get(i)).isFlag()) || (localDAO.isIMPORT()))
					{
						TreeMap fileErrors = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getFileName()), localErrorDetail);
						for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().size(); j++)
						{
							ArrayList arrResources = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.@get(i)).getArrExtendedLink().@get(j)).getArrResources();
							for (int k = 0; k < arrResources.size(); k++)
							{
								// Results 1 and 2 from the type check map to xbrl_resource_1 and
								// xbrl_resource_2.
								int checkResult = resourcesValidator.chkType((Resources)arrResources.@get(k));
								if (checkResult == 1)
								{
									// The first three resource checks put the resource's label
									// before "!!". The language and unique-id checks use its id
									// instead.
									ErrorModel.addErrorCode("xbrl_resource_1", fileErrors, ((Resources)arrResources.@get(k)).getLabel() + "!!" + ((Resources)arrResources.@get(k)).getLinenumber());
								}
								else if (checkResult == 2)
								{
									ErrorModel.addErrorCode("xbrl_resource_2", fileErrors, ((Resources)arrResources.@get(k)).getLabel() + "!!" + ((Resources)arrResources.@get(k)).getLinenumber());
								}
								if (resourcesValidator.chkLabel((Resources)arrResources.@get(k)) == 1)
								{
									ErrorModel.addErrorCode("xbrl_resource_3", fileErrors, ((Resources)arrResources.@get(k)).getLabel() + "!!" + ((Resources)arrResources.@get(k)).getLinenumber());
								}
								// An exact comparison, so only "label" and "link:label" get the
								// language check; other prefixes do not.
								if ((((Resources)arrResources.@get(k)).getLocalName().Equals("label")) || (((Resources)arrResources.@get(k)).getLocalName().Equals("link:label")))
								{
									// The resource's language is checked against the language
									// details in SharedDAO. Results 1 and 2 map to xbrl_resource_4
									// and xbrl_resource_5.
									checkResult = resourcesValidator.chkLanguage((Resources)arrResources.@get(k), SharedDAO.getLangDetail());
									if (checkResult == 1)
									{
										ErrorModel.addErrorCode("xbrl_resource_4", fileErrors, ((Resources)arrResources.@get(k)).getId() + "!!" + ((Resources)arrResources.@get(k)).getLinenumber());
									}
									else if (checkResult == 2)
									{
										ErrorModel.addErrorCode("xbrl_resource_5", fileErrors, ((Resources)arrResources.@get(k)).getId() + "!!" + ((Resources)arrResources.@get(k)).getLinenumber());
									}
								}
								// Passes the whole document so the check can compare this
								// resource's id with others in the same document.
								if (resourcesValidator.chkUniqueId((Resources)arrResources.@get(k), (LinkbaseDocument)arrLinkbaseDocument.@get(i)) == 1)
								{
									ErrorModel.addErrorCode("xbrl_resource_6", fileErrors, ((Resources)arrResources.@get(k)).getId() + "!!" + ((Resources)arrResources.@get(k)).getLinenumber());
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// As in validateArcs, one exception ends the remaining resource checks for all
				// documents.
				ex.printStackTrace();
			}
			XbrlValidatorLogger.log(Level.INFO, "Exiting validateResources method of XBRLValidator.");
		}
	}
}
