/*
 * Checks every footnote link in the instance document and adds an error code to the instance
 * file's error map for each child name, footnote, locator or arc that fails a check. For each link
 * it works through the child node names, then the footnotes, then the locators, then the arcs.
 * Each item goes to a helper validator, and a result of 1 means the check failed. Most messages
 * are the item's label, href or arc target, then "!!", then its line number. A Java exception
 * stops the walk and is printed, while any other exception propagates.
 */
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.ElementValidators;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.process
{
	public partial class USGAAPValidator : java.lang.Object, Runnable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void footnoteValidation()
		{
			logger.log(Level.INFO, "Entering footnoteValidation method ");
			try
			{
				new FootNoteValidator(localDAO);
				FootNoteLinkValidator footNoteLinkValidator = new FootNoteLinkValidator();
				ExtendedLinkValidator extendedLinkValidator = new ExtendedLinkValidator(localDAO);
				// Every error below goes into the map that ErrorModel.addFile returns for the
				// HTML-escaped instance file name.
				TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
				instanceDocument.getArrElement();
				for (int i = 0; i < instanceDocument.getArrFootNoteLink().size(); i++)
				{
					List childList = ((FootNoteLink)instanceDocument.getArrFootNoteLink().get(i)).getChildList();
					for (int j = 0; j < childList.size(); j++)
					{
						// Node names "#text" and empty are skipped before the child check, so text
						// nodes between child elements never raise 60527.
						if (!String.instancehelper_equals((string)childList.get(j), "#text") && !String.instancehelper_equals((string)childList.get(j), "") && footNoteLinkValidator.USGAAPchkFootnoteLinkchild((string)childList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("60527", treeMap, (string)childList.get(j));
						}
					}
					ArrayList arrFootNote = ((FootNoteLink)instanceDocument.getArrFootNoteLink().get(i)).getArrFootNote();
					InsElementValidator insElementValidator = new InsElementValidator(localDAO);
					for (int k = 0; k < arrFootNote.size(); k++)
					{
						string role;
						// Only footnotes of type "resource" have their role checked (60904), but
						// every footnote goes through the remaining checks.
						if (String.instancehelper_equals(((FootNote)arrFootNote.get(k)).getType(), "resource"))
						{
							role = ((FootNote)arrFootNote.get(k)).getRole();
							if (extendedLinkValidator.chkEDGAARextendedlinkrole(role) == 1)
							{
								ErrorModel.addErrorCode("60904", treeMap, new StringBuilder().append(((FootNote)arrFootNote.get(k)).getLabel()).append("!!").append(((FootNote)arrFootNote.get(k)).getLinenumber()).toString());
							}
						}
						// The fact check gets only this link's arcs, so a footnote is judged
						// against the arcs in its own link.
						if (footNoteLinkValidator.chkEDGAARFootNoteLinkMustContainFact((FootNote)arrFootNote.get(k), ((FootNoteLink)instanceDocument.getArrFootNoteLink().get(i)).getArrFootNoteArcs()) == 1)
						{
							ErrorModel.addErrorCode("60533", treeMap, new StringBuilder().append(((FootNote)arrFootNote.get(k)).getLabel()).append("!!").append(((FootNote)arrFootNote.get(k)).getLinenumber()).toString());
						}
						// The role variable is reused here to hold the text-block check result,
						// and an empty string means the content passed.
						role = insElementValidator.chkUSGAAPfactTextBlock(((FootNote)arrFootNote.get(k)).getTextcontent());
						if (!String.instancehelper_equals(role, ""))
						{
							// Text that already contains "/>" goes into the message unchanged.
							// Otherwise each ">" becomes "/>", so "<script>" is reported as
							// "<script/>". Both branches raise 60534.
							if (String.instancehelper_contains(role, CharSequence.Cast("/>")))
							{
								ErrorModel.addErrorCode("60534", treeMap, new StringBuilder().append(((FootNote)arrFootNote.get(k)).getLabel()).append(" - ").append(role).append("!!").append(((FootNote)arrFootNote.get(k)).getLinenumber()).toString());
							}
							else
							{
								ErrorModel.addErrorCode("60534", treeMap, new StringBuilder().append(((FootNote)arrFootNote.get(k)).getLabel()).append(" - ").append(String.instancehelper_replace(role, CharSequence.Cast(">"), CharSequence.Cast("/>"))).append("!!").append(((FootNote)arrFootNote.get(k)).getLinenumber()).toString());
							}
						}
						// Any non-empty set raises 5020101 once per footnote, however many
						// characters it holds.
						HashSet nonAscii = CommonValidator.isValidateASCII(((FootNote)arrFootNote.get(k)).getTextcontent());
						if (nonAscii.size() > 0)
						{
							ErrorModel.addErrorCode("5020101", treeMap, new StringBuilder().append(((FootNote)arrFootNote.get(k)).getLabel()).append("!!").append(((FootNote)arrFootNote.get(k)).getLinenumber()).toString());
						}
					}
					ArrayList arrLocator = ((FootNoteLink)instanceDocument.getArrFootNoteLink().get(i)).getArrLocator();
					LocatorValidator locatorValidator = new LocatorValidator(localDAO);
					for (int l = 0; l < arrLocator.size(); l++)
					{
						// The three locator checks are independent, so one locator can raise
						// 60306, 60532 and 60529 together. 60532 reports the label, and the other
						// two report the href.
						if (chkUSGAAPhref(((Locator)arrLocator.get(l)).getHref()) == 1)
						{
							ErrorModel.addErrorCode("60306", treeMap, new StringBuilder().append(((Locator)arrLocator.get(l)).getHref()).append("!!").append(((Locator)arrLocator.get(l)).getLinenumber()).toString());
						}
						if (footNoteLinkValidator.chkEDGAARFootNoteLinkHref((Locator)arrLocator.get(l)) == 1)
						{
							ErrorModel.addErrorCode("60532", treeMap, new StringBuilder().append(((Locator)arrLocator.get(l)).getLabel()).append("!!").append(((Locator)arrLocator.get(l)).getLinenumber()).toString());
						}
						if (locatorValidator.chkEDGAARLinkLocator((Locator)arrLocator.get(l)) == 1)
						{
							ErrorModel.addErrorCode("60529", treeMap, new StringBuilder().append(((Locator)arrLocator.get(l)).getHref()).append("!!").append(((Locator)arrLocator.get(l)).getLinenumber()).toString());
						}
					}
					ArrayList arrFootNoteArcs = ((FootNoteLink)instanceDocument.getArrFootNoteLink().get(i)).getArrFootNoteArcs();
					for (int m = 0; m < arrFootNoteArcs.size(); m++)
					{
						// Each arc is checked on its own, and a failure raises 60531 with the
						// arc's to-label.
						if (footNoteLinkValidator.chkEDGAARFootNoteLinkOrder((Arcs)arrFootNoteArcs.get(m)) == 1)
						{
							ErrorModel.addErrorCode("60531", treeMap, new StringBuilder().append(((Arcs)arrFootNoteArcs.get(m)).getTo()).append("!!").append(((Arcs)arrFootNoteArcs.get(m)).getLinenumber()).toString());
						}
					}
				}
			}
			catch (System.Exception _ex)
			{
				// Non-Java exceptions are rethrown unchanged. A Java exception has its stack trace
				// printed, the exit is still logged, and errors already added stay in the map.
				java.lang.Exception ex = ikvm.runtime.Util.mapException(_ex) as java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
				Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting footnoteValidation method ");
		}
	}
}
