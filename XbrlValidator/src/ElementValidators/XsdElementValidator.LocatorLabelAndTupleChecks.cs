/*
 * Checks XBRL concepts against the schema and linkbase documents held by localDAO.
 * chkStandardLabel looks for a standard-role label for a concept and checks that its text ends
 * with the suffix its element kind calls for. chkTuple decides whether a tuple's child elements
 * appear under it in a presentation link. setItemTypeReference fills element sequence-reference
 * lists through getComplexTypeRefElement. Label problems are recorded in a caller-supplied TreeMap
 * through ErrorModel.addErrorCode, keyed with the concept id plus "!!"; tuple results come back as
 * an int where 0 passes and 1 fails.
 */
using System;
using System.Collections.Generic;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using java.lang;
using java.util;
using org.apache.log4j;
using Console = System.Console;
using Object = java.lang.Object;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class XsdElementValidator : java.lang.Object
	{
		/// <summary>
		/// Returns 0 as soon as a standard-role label resource is found for the locator's concept,
		/// after checking its text suffix, and 1 when none is found; problems go into
		/// localErrorHash under "suffixes" or "standardLabel".
		/// </summary>
		public virtual int chkStandardLabel(Locator locator, TreeMap localErrorHash)
		{
			logger.log(Level.INFO, "Entering if statement chkStandardLabel method, which takes XsdElement as parameter,of XsdELementValidator");
			// The concept id is the href text after '#', e.g. "core.xsd#us-gaap_Cash" gives
			// "us-gaap_Cash"; with no '#', IndexOf yields -1, so the whole href is used.
			string conceptId = locator.getHref().Substring(locator.getHref().IndexOf("#") + 1);
			XsdElement xsdElement = null;
			int num;
			// Takes the element from the first schema document that defines the concept;
			// xsdElement stays null if none does.
			for (num = 0; num < localDAO.getArrSchemaDocument().size(); num++)
			{
				xsdElement = InsElementValidator.getXsdElement(conceptId, (SchemaDocument)localDAO.getArrSchemaDocument().get(num));
				if (xsdElement != null)
				{
					break;
				}
			}
			new ArrayList();
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			for (int l = 0; l < arrLinkbaseDocument.size(); l++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.get(l)).getArrExtendedLink();
				for (int i = 0; i < arrExtendedLink.size(); i++)
				{
					string localName = ((ExtendedLink)arrExtendedLink.get(i)).getLocalName();

					// Only extended links whose local name contains "labelLink" are searched,
					// across every linkbase document.
					if (localName.Contains("labelLink"))
					{
						ArrayList arrLocators = ((ExtendedLink)arrExtendedLink.get(i)).getArrLocators();
						for (int j = 0; j < arrLocators.size(); j++)
						{
							if (conceptId.Equals(((Locator)arrLocators.get(j)).getHref().Substring(((Locator)arrLocators.get(j)).getHref().IndexOf('#') + 1)))
							{
								// These are the labels reached by arcs from this locator's label
								// in the same extended link; only resources carrying one of them
								// belong to the concept.
								ArrayList arrLabelArcSelectedLabelRefId = getArcLabelConcept((ExtendedLink)arrExtendedLink.get(i), ((Locator)arrLocators.get(j)).getLabel());
								ArrayList arrResources = ((ExtendedLink)arrExtendedLink.get(i)).getArrResources();
								// A link with no resources moves on to the next locator.
								if (arrResources.size() <= 0)
									continue;
								for (int k = 0; k < arrResources.size(); k++)
								{
									string role = ((Resources)arrResources.get(k)).getRole();
									// Only resources with the standard label role are checked;
									// resources with other roles are skipped.
									if (!role.Equals("http://www.xbrl.org/2003/role/label"))
										continue;

									for (int i2 = 0; i2 < arrLabelArcSelectedLabelRefId.size(); i2++)
									{
										if (!((Resources)arrResources.get(k)).getLabel().Equals(arrLabelArcSelectedLabelRefId.get(i2)))
											continue;
										logger.log(Level.INFO, "Exiting if statement chkStandardLabel method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
										try
										{
											Resources resource = (Resources)arrResources.get(k);
											if (xsdElement.getName().EndsWith("LineItems") && !resource.getTextcontent().EndsWith("[Line Items]"))
											{
												ErrorModel.addErrorCode("suffixes", localErrorHash, conceptId + "!!");
											}
											else if (xsdElement.getType().EndsWith(":domainItemType") && xsdElement.getName().EndsWith("Domain") && !resource.getTextcontent().EndsWith("[Domain]"))
											{
												ErrorModel.addErrorCode("suffixes", localErrorHash, conceptId + "!!");
											}
											else if (xsdElement.getSubstitutionGroup().EndsWith(":dimensionItem") && !resource.getTextcontent().EndsWith("[Axis]"))
											{
												ErrorModel.addErrorCode("suffixes", localErrorHash, conceptId + "!!");
											}
											else if (xsdElement.getSubstitutionGroup().EndsWith(":hypercubeItem") && !resource.getTextcontent().EndsWith("[Table]"))
											{
												ErrorModel.addErrorCode("suffixes", localErrorHash, conceptId + "!!");
											}
											else if (xsdElement.getType().EndsWith(":domainItemType") && xsdElement.getName().EndsWith("Member") && !resource.getTextcontent().EndsWith("[Member]"))
											{
												ErrorModel.addErrorCode("suffixes", localErrorHash, conceptId + "!!");
											}
											else if (xsdElement.getType().EndsWith(":domainItemType") && !resource.getTextcontent().EndsWith("[Member]") && !resource.getTextcontent().EndsWith("[Domain]"))
											{
												ErrorModel.addErrorCode("suffixes", localErrorHash, conceptId + "!!");
											}
										}
										catch (System.Exception)
										{
											ErrorModel.addErrorCode("suffixes", localErrorHash, conceptId + "!!");
										}
										// The first matching standard label ends the search with
										// 0, even if a suffix error was recorded.
										return 0;
									}
								}
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting if statement chkStandardLabel method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
			// A concept with no standard label and no schema definition returns 1 without
			// recording an error.
			if (xsdElement == null)
			{
				return 1;
			}
			// Only line-item, nonnum domain, dimension and hypercube elements are flagged for a
			// missing standard label; other concepts just return 1.
			if (xsdElement.getName().EndsWith("LineItems"))
			{
				ErrorModel.addErrorCode("standardLabel", localErrorHash, conceptId + "!!");
			}
			else if (xsdElement.getType().EndsWith("nonnum:domainItemType"))
			{
				ErrorModel.addErrorCode("standardLabel", localErrorHash, conceptId + "!!");
			}
			else if (xsdElement.getSubstitutionGroup().EndsWith(":dimensionItem"))
			{
				ErrorModel.addErrorCode("standardLabel", localErrorHash, conceptId + "!!");
			}
			else if (xsdElement.getSubstitutionGroup().EndsWith(":hypercubeItem"))
			{
				ErrorModel.addErrorCode("standardLabel", localErrorHash, conceptId + "!!");
			}
			else if (xsdElement.getType().EndsWith("nonnum:domainItemType") && xsdElement.getName().EndsWith("Member"))
			{
				ErrorModel.addErrorCode("standardLabel", localErrorHash, conceptId + "!!");
			}
			return 1;
		}

		/// <summary>
		/// Fills xe's sequence reference list from getComplexTypeRefElement for its type. It then
		/// does the same for each element those references resolve to and appends each resolved
		/// element's list to xsdElements.
		/// </summary>
		public virtual void setItemTypeReference(XsdElement xe, List xsdElements)
		{
			try
			{
				// Elements with the extension flag get the type's references appended on every
				// call, so a second call adds them again; other elements are filled only while
				// their list is empty.
				if (xe.isExtensionFlag())
				{
					xe.getSequenceRefList().addAll(getComplexTypeRefElement(xe.getType(), xe));
				}
				else if (xe.getSequenceRefList().size() == 0)
				{
					xe.setSequenceRefList(getComplexTypeRefElement(xe.getType(), xe));
				}
			}
			catch (System.Exception)
			{
				return;
			}
			try
			{
				for (int i = 0; i < xe.getSequenceRefList().size(); i++)
				{
					XsdElement xsdElemetForRespectiveRef = getXsdElemetForRespectiveRef(((XsdElement)xe.getSequenceRefList().get(i)).getRef());
					// A failure while filling a referenced element's list is ignored, and that
					// element's current list is still appended.
					try
					{
						if (xsdElemetForRespectiveRef.isExtensionFlag())
						{
							xsdElemetForRespectiveRef.getSequenceRefList().addAll(getComplexTypeRefElement(xsdElemetForRespectiveRef.getType(), xsdElemetForRespectiveRef));
						}
						else if (xsdElemetForRespectiveRef.getSequenceRefList().size() == 0)
						{
							xsdElemetForRespectiveRef.setSequenceRefList(getComplexTypeRefElement(xsdElemetForRespectiveRef.getType(), xsdElemetForRespectiveRef));
						}
					}
					catch (System.Exception)
					{
					}
					// An exception in this loop, such as a reference that resolves to null,
					// silently stops processing of the remaining references.
					xsdElements.addAll(xsdElemetForRespectiveRef.getSequenceRefList());
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Returns 0 when the tuple's children are judged properly placed under it in some
		/// presentation link, and 1 otherwise; a tuple with no sequence references passes at once.
		/// </summary>
		public virtual int chkTuple(XsdElement xe)
		{
			List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			ArrayList arrLocators = new ArrayList();
			ArrayList arrLabelArc = new ArrayList();
			Locator locator = new Locator();
			// This probe locator is matched against a link's locators with contains and indexOf;
			// its href starts as the tuple id and is overwritten with each child ref and later
			// with arc targets.
			locator.setHref(xe.getId());
			int childLocatorFound = 0;
			int presentationLinkSeen = 0;
			string tupleLabel = null;
			new HashSet();
			HashSet childLabels = new HashSet();
			ArrayList abstractChildren = new ArrayList();
			new HashSet();
			HashSet seqReference = new HashSet();
			int tupleAccepted = 0;

			// The HashSet drops references that compare equal, so seqReference.size() counts
			// distinct children.
			seqReference.addAll(xe.getSequenceRefList());
			if (seqReference.size() == 0)
			{
				return 0;
			}
			try
			{
				Iterator iterator = seqReference.iterator();
				while (iterator.hasNext())
				{
					XsdElement xsdElemetForRespectiveRef = getXsdElemetForRespectiveRef(((XsdElement)iterator.next()).getRef());
					string abstrct = xsdElemetForRespectiveRef.getAbstrct();
					// Only abstract children are collected, so abstractChildren.size() is the number of
					// abstract children, which later comparisons subtract from the expected count.
					if (abstrct.Equals("true"))
					{
						abstractChildren.add(abstrct);
					}
				}
			}
			catch (System.Exception)
			{
			}

			for (int l = 0; l < arrLinkbaseDocument.size(); l++)
			{
				ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.get(l)).getArrExtendedLink();
				for (int m = 0; m < arrExtendedLink.size(); m++)
				{
					if (((ExtendedLink)arrExtendedLink.get(m)).getLocalName().EndsWith("presentationLink"))
					{
						// getLocatorsAndArcs fills arrLocators and arrLabelArc for this link's
						// role; presentationLinkSeen records that at least one presentation link
						// was examined.
						getLocatorsAndArcs(((ExtendedLink)arrExtendedLink.get(m)).getRole(), arrLocators, arrLabelArc);
						int countedChildren = 0;
						presentationLinkSeen = 1;
						if (arrLocators.contains(locator))
						{
							tupleLabel = ((Locator)arrLocators.get(arrLocators.indexOf(locator))).getLabel();
							try
							{
								Iterator iterator = seqReference.iterator();
								while (iterator.hasNext())
								{
									XsdElement xsdElement = (XsdElement)iterator.next();
									if (!xsdElement.getMaxOccurs().Equals("0"))
									{
										countedChildren++;
										// A child ref such as "us-gaap:Cash" is turned into
										// "us-gaap_Cash" to match the locator href form; children
										// with maxOccurs "0" are not counted in countedChildren.
										locator.setHref(xsdElement.getRef().Replace(":", "_"));
									}
									if (arrLocators.contains(locator))
									{
										childLabels.add(((Locator)arrLocators.get(arrLocators.indexOf(locator))).getLabel());
										childLocatorFound = 1;
									}
								}
							}
							catch (System.Exception)
							{
								return 0;
							}
						}
						// tupleLabel stays set once found, so later links are also judged against
						// it.
						if (tupleLabel != null)
						{
							// When no child locator was found, childLabels is empty, so any arc
							// leaving the tuple's label fails the check.
							if (tupleLabel != null && childLocatorFound == 0)
							{
								for (int n = 0; n < arrLabelArc.size(); n++)
								{
									if (((Arcs)arrLabelArc.get(n)).getFrom().Equals(tupleLabel) && !childLabels.contains(((Arcs)arrLabelArc.get(n)).getTo()))
									{
										return 1;
									}
								}
							}
							else if (tupleLabel != null && childLabels.size() < countedChildren - abstractChildren.size())
							{
								// Fails when fewer child labels were found than non-abstract
								// counted children; e.g. 3 counted children with 1 abstract need
								// at least 2 labels, so finding 1 label fails.
								return 1;
							}
							// A tuple whose only matched label is its own passes.
							if (childLabels.size() == 1 && childLabels.contains(tupleLabel))
							{
								return 0;
							}
							// Arcs are only examined when every counted child has its own distinct
							// label in the link.
							if (childLabels.size() != 0 && childLabels.size() == countedChildren)
							{
								ArrayList childArcSources = new ArrayList();
								ArrayList tupleArcTargets = new ArrayList();
								int joinedArcCount = 0;
								// Each arc is classified in turn: child-to-child, tuple-to-child
								// and child-to-tuple arcs count in joinedArcCount. An arc from the
								// tuple to a non-child fails, and an arc from a child to a
								// non-child fails unless its target element is abstract.
								for (int i2 = 0; i2 < arrLabelArc.size(); i2++)
								{
									if (childLabels.contains(((Arcs)arrLabelArc.get(i2)).getFrom()) && childLabels.contains(((Arcs)arrLabelArc.get(i2)).getTo()))
									{
										childArcSources.add(((Arcs)arrLabelArc.get(i2)).getFrom());
										joinedArcCount++;
									}
									else if (((Arcs)arrLabelArc.get(i2)).getFrom().Equals(tupleLabel) && childLabels.contains(((Arcs)arrLabelArc.get(i2)).getTo()))
									{
										tupleArcTargets.add(((Arcs)arrLabelArc.get(i2)).getTo());
										joinedArcCount++;
									}
									else if (childLabels.contains(((Arcs)arrLabelArc.get(i2)).getFrom()) && tupleLabel.Equals(((Arcs)arrLabelArc.get(i2)).getTo()))
									{
										joinedArcCount++;
									}
									else
									{
										if (((Arcs)arrLabelArc.get(i2)).getFrom().Equals(tupleLabel) && !childLabels.contains(((Arcs)arrLabelArc.get(i2)).getTo()))
										{
											return 1;
										}
										if (childLabels.contains(((Arcs)arrLabelArc.get(i2)).getFrom()) && !childLabels.contains(((Arcs)arrLabelArc.get(i2)).getTo()))
										{
											// The probe takes the arc's target as both label and
											// href, so indexOf finds the target's locator and its
											// href fragment can be resolved to an element.
											locator.setLabel(((Arcs)arrLabelArc.get(i2)).getTo());
											locator.setHref(((Arcs)arrLabelArc.get(i2)).getTo());
											string href = ((Locator)arrLocators.get(arrLocators.indexOf(locator))).getHref();
											if (getXsdElemetForRespectiveRef(href.Substring(href.IndexOf("#") + 1)).getAbstrct().Equals("true"))
											{
												continue;
											}
											return 1;
										}
									}
								}
								// Passes when the tuple points directly at every non-abstract
								// child; e.g. 3 counted children with 1 abstract pass with 2
								// tuple-to-child arcs.
								if (tupleArcTargets.size() == countedChildren - abstractChildren.size())
								{
									return 0;
								}
								if (joinedArcCount == countedChildren - abstractChildren.size() || childLabels.size() == 0)
								{
									tupleAccepted = 1;
								}
							}
							else if (seqReference.size() == abstractChildren.size())
							{
								// When the child labels do not match the counted children, a tuple
								// whose children are all abstract is accepted.
								tupleAccepted = 1;
							}
						}
						// An accepted tuple passes immediately; otherwise the next presentation
						// link is tried.
						if (tupleAccepted != 0)
						{
							return 0;
						}
					}
				}
			}
			// After all links, a tuple that was never accepted fails if any child is non-abstract,
			// while one whose children are all abstract passes.
			if (tupleAccepted == 0 && abstractChildren.size() < seqReference.size())
			{
				return 1;
			}
			if (presentationLinkSeen == 0 && abstractChildren.size() < seqReference.size())
			{
				return 1;
			}
			for (int l = 0; l < abstractChildren.size(); l++)
			{
				if (!((string)abstractChildren.get(l)).Equals("true"))
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Compiles a character-class pattern and prints a line of plus signs when the sample text
		/// contains at least one of its characters.
		/// </summary>
		public static void main(string[] args)
		{
			java.util.regex.Pattern pattern = java.util.regex.Pattern.compile("[\\()*+\\[\\]?\\\\/^{}|@#%^=~`“„;:,<>&$]");
			java.util.regex.Pattern pattern2 = pattern;
			object sampleText = "hej^ff ";
			java.lang.CharSequence input = java.lang.CharSequence.Cast(sampleText);
			java.util.regex.Matcher matcher = pattern2.matcher(input);
			if (matcher.find())
			{
				System.Console.Out.WriteLine("+++++++++");
			}
		}

		/// <summary>
		/// Returns 0 when the list contains a Locator equal to a probe whose href and label are
		/// both id, and 1 otherwise; equality is whatever Locator defines.
		/// </summary>
		public virtual int chkUSGAAPExtendedElementinPresentation(string id, List locators)
		{
			Locator locator = new Locator();
			locator.setHref(id);
			locator.setLabel(id);
			if (locators.contains(locator))
			{
				return 0;
			}
			return 1;
		}
	}
}
