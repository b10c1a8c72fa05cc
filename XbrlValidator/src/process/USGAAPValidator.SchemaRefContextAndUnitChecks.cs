/*
 * Runs three checks over the parsed instance document and records numbered error codes into the
 * error map that ErrorModel.addFile returns for the HTML-escaped instance file name.
 * schemaRefValidation checks the file names of the instance, its linkbases and its schemaRef
 * hrefs, and passes schemaRef and linkbaseRef hrefs to chkUSGAAPhref. contextValidation first
 * scans the contexts for a duration context without explicit members, then checks each context's
 * dimensions, explicit members, scenario and entity identifier. unitValidation flags facts that
 * use certain units. The methods read instanceDocument, linkBaseDocument, localDAO and
 * localErrorDetail from the instance, and detail strings use "!!" to separate the subject from an
 * optional line number.
 */
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.ElementValidators;
using java.io;
using java.lang;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.process
{
	public partial class USGAAPValidator : java.lang.Object, Runnable
	{
		/// <summary>
		/// Records 50101 for each file name or href that CommonValidator.isValidateFileName
		/// rejects, and 60306 for each href where chkUSGAAPhref returns 1.
		/// </summary>
		public virtual void schemaRefValidation()
		{
			// Each method fetches this map again with the same escaped name, and every code it
			// finds goes into it.
			TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), this.localErrorDetail);
			if (!CommonValidator.isValidateFileName(this.instanceDocument.getFileName()))
			{
				ErrorModel.addErrorCode("50101", treeMap, this.instanceDocument.getFileName() + "!!");
			}
			for (int i = 0; i < this.linkBaseDocument.size(); i++)
			{
				// A linkbase's name is checked when its flag is false, or for every linkbase when
				// the DAO reports IMPORT.
				if ((!((LinkbaseDocument)this.linkBaseDocument.get(i)).isFlag() || this.localDAO.isIMPORT()) && !CommonValidator.isValidateFileName(((LinkbaseDocument)this.linkBaseDocument.get(i)).getFileName()))
				{
					ErrorModel.addErrorCode("50101", treeMap, ((LinkbaseDocument)this.linkBaseDocument.get(i)).getFileName() + "!!");
				}
			}
			for (int i = 0; i < this.instanceDocument.getArrSchemaRef().size(); i++)
			{
				string href = ((SchemaRef)this.instanceDocument.getArrSchemaRef().get(i)).getHref();
				// When the href contains a backslash, only the text after the last one is checked,
				// so "dir\a.xsd" is checked as "a.xsd". The 50101 detail still carries the full
				// href. Forward slashes are not split here.
				if (href.Contains("\\"))
				{
					if (!CommonValidator.isValidateFileName(href.Substring(href.LastIndexOf("\\") + 1)))
					{
						ErrorModel.addErrorCode("50101", treeMap, href + "!!");
					}
				}
				else
				{
					if (!CommonValidator.isValidateFileName(href))
					{
						ErrorModel.addErrorCode("50101", treeMap, href + "!!");
					}
				}
				if (this.chkUSGAAPhref(((SchemaRef)this.instanceDocument.getArrSchemaRef().get(i)).getHref()) == 1)
				{
					ErrorModel.addErrorCode("60306", treeMap, ((SchemaRef)this.instanceDocument.getArrSchemaRef().get(i)).getHref() + "!!" + ((SchemaRef)this.instanceDocument.getArrSchemaRef().get(i)).getLinenumber());
				}
			}
			// The linkbaseRef list is skipped when null. The schemaRef list above is read without
			// such a test.
			if (this.instanceDocument.getArrLinkBaseRef() != null)
			{
				for (int i = 0; i < this.instanceDocument.getArrLinkBaseRef().size(); i++)
				{
					if (this.chkUSGAAPhref(((LinkBaseRef)this.instanceDocument.getArrLinkBaseRef().get(i)).getHref()) == 1)
					{
						ErrorModel.addErrorCode("60306", treeMap, ((LinkBaseRef)this.instanceDocument.getArrLinkBaseRef().get(i)).getHref() + "!!" + ((LinkBaseRef)this.instanceDocument.getArrLinkBaseRef().get(i)).getLinenumber());
					}
				}
			}
		}

		/// <summary>
		/// Logs entry and exit. An exception thrown anywhere inside stops the remaining context
		/// checks, and codes already added stay in the map.
		/// </summary>
		public virtual void contextValidation()
		{
			USGAAPValidator.logger.log(Level.INFO, "Entering contextValidation method ");
			try
			{
				SegmentValidator segmentValidator = new SegmentValidator(this.localDAO);
				ContextValidator contextValidator = new ContextValidator();
				TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), this.localErrorDetail);
				HashSet identifierValues = new HashSet();
				List arrContext = this.instanceDocument.getArrContext();
				var endDates = new ArrayList();
				var startDates = new ArrayList();
				int minRevenue = 0;
				// With an empty second argument, chkfileName returning 1 adds 60303 for the
				// instance file name.
				if (this.chkfileName(this.instanceDocument.getFileName(), "") == 1)
				{
					ErrorModel.addErrorCode("60303", treeMap, this.instanceDocument.getFileName());
				}
				// Only contexts with a non-empty start date are looked at here. If any of them has
				// a segment with no explicit members, minRevenue becomes 1.
				for (int i = 0; i < arrContext.size(); i++)
				{
					if (((Context)arrContext.get(i)).getPeriod().getStartDate() != null && !((Context)arrContext.get(i)).getPeriod().getStartDate().Equals(""))
					{
						endDates.add(((Context)arrContext.get(i)).getPeriod().getEndDate());
						startDates.add(((Context)arrContext.get(i)).getPeriod().getStartDate());
						if (((Context)arrContext.get(i)).getEntity().getSegment().getArrExplicitMember().size() == 0)
						{
							minRevenue = 1;
						}
					}
				}
				// 60519 is added once when no such context exists, and this includes an instance
				// with no duration contexts at all.
				if (minRevenue == 0)
				{
					ErrorModel.addErrorCode("60519", treeMap, "");
				}
				for (int i = 0; i < this.instanceDocument.getArrContext().size(); i++)
				{
					Context context = (Context)this.instanceDocument.getArrContext().get(i);
					// The set keeps only distinct identifier values, so 60503 is added once after
					// the loop when two or more differ.
					identifierValues.add(context.getEntity().getIdentifier().getValue());
					var contextDimList = new ArrayList();
					var contextDomainList = new ArrayList();
					var contextTypedDimList = new java.util.ArrayList();
					// getDimension fills the passed lists. The extra list is merged into
					// contextDimList, so the 60506 check below covers both.
					context.getDimension(context.getSegm(), context.getEntity(), contextDimList, contextDomainList, contextTypedDimList);
					((List)contextDimList).addAll(contextTypedDimList);
					var explicitMemberNames = new ArrayList();
					for (int j = 0; j < context.getSegm().getArrExplicitMember().size(); j++)
					{
						explicitMemberNames.add(((ExplicitMember)context.getSegm().getArrExplicitMember().get(j)).getLocalName());
					}
					List arrExplicitMember = context.getEntity().getSegment().getArrExplicitMember();
					InsElementValidator insElementValidator = new InsElementValidator(this.localDAO);
					for (int j = 0; j < arrExplicitMember.size(); j++)
					{
						// Each explicit member of the entity segment is checked in turn, so one
						// context can add the same code several times. For example, two members
						// with a rejected dimension give two 60505 entries.
						if (segmentValidator.chkUSGAAPDimension(((ExplicitMember)arrExplicitMember.get(j)).getLocalName()) == 1)
						{
							ErrorModel.addErrorCode("60505", treeMap, context.getId() + "!!" + context.getLinenumber());
						}
						if (arrExplicitMember.get(j) != null)
						{
							explicitMemberNames.add(((ExplicitMember)arrExplicitMember.get(j)).getLocalName());
						}
						string dimensionName = ((ExplicitMember)arrExplicitMember.get(j)).getDimensionName();
						// 61001 is checked twice, once on the dimension name and once on the
						// member's text content, and each check adds its own entry.
						if (insElementValidator.chkUSGAAPexplicitmember(dimensionName) == 1)
						{
							ErrorModel.addErrorCode("61001", treeMap, dimensionName + "!!");
						}
						if (insElementValidator.chkUSGAAPexplicitmember(((ExplicitMember)arrExplicitMember.get(j)).getTextContent()) == 1)
						{
							ErrorModel.addErrorCode("61001", treeMap, ((ExplicitMember)arrExplicitMember.get(j)).getTextContent() + "!!");
						}
						if (insElementValidator.chkUSGAAPfactLabel(((ExplicitMember)arrExplicitMember.get(j)).getTextContent()) == 1)
						{
							ErrorModel.addErrorCode("61002", treeMap, ((ExplicitMember)arrExplicitMember.get(j)).getTextContent() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
						}
						// This check records any error itself, into treeMap, using the member's
						// own line number.
						insElementValidator.chkUSGAAPfactEnglishLabel(((ExplicitMember)arrExplicitMember.get(j)).getTextContent(), treeMap, ((ExplicitMember)arrExplicitMember.get(j)).getLinenumber());
						// 61203 is added only for member text that is not empty and that
						// USGAAPchkElementinPresentation flags with 1.
						if (!((ExplicitMember)arrExplicitMember.get(j)).getTextContent().Equals("") && ((ExplicitMember)arrExplicitMember.get(j)).getTextContent() != null && insElementValidator.USGAAPchkElementinPresentation(((ExplicitMember)arrExplicitMember.get(j)).getTextContent()) == 1)
						{
							ErrorModel.addErrorCode("61203", treeMap, ((ExplicitMember)arrExplicitMember.get(j)).getTextContent() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
						}
					}
					// Because the typed dimensions were appended above, every explicit and typed
					// dimension that fails adds its own 60506.
					for (int j = 0; j < ((List)contextDimList).size(); j++)
					{
						if (segmentValidator.chkUSGAAPDimensionValue((string)((List)contextDimList).get(j)) == 1)
						{
							ErrorModel.addErrorCode("60506", treeMap, context.getId() + "!!" + context.getLinenumber());
						}
					}
					if (segmentValidator.USGAAPChkScenario(context) == 1)
					{
						ErrorModel.addErrorCode("60504", treeMap, context.getId() + "!!" + context.getLinenumber());
					}
					// A segment marked with an invalid element also adds 60505, but with the
					// segment's line number instead of the context's.
					if (((Context)arrContext.get(i)).getEntity().getSegment().isInvalidElementFlag())
					{
						ErrorModel.addErrorCode("60505", treeMap, context.getId() + "!!" + context.getEntity().getSegment().getLinenumber());
					}
					// 60501 covers the identifier scheme. 60502 covers its value, and its detail
					// joins the context id and the identifier value with " - ".
					if (contextValidator.chkEDGAARRuleIdentifierScheme(context) == 1)
					{
						ErrorModel.addErrorCode("60501", treeMap, context.getId() + "!!" + context.getLinenumber());
					}
					if (contextValidator.chkEDGAARRuleIdentifierSchemeValue(context) == 1)
					{
						ErrorModel.addErrorCode("60502", treeMap, context.getId() + " - " + context.getEntity().getIdentifier().getValue() + "!!" + context.getLinenumber());
					}
				}
				if (identifierValues.size() > 1)
				{
					ErrorModel.addErrorCode("60503", treeMap, identifierValues + "!!");
				}
			}
			catch (Exception exception)
			{
				exception.printStackTrace();
			}
			USGAAPValidator.logger.log(Level.INFO, "Exiting contextValidation method ");
		}

		/// <summary>
		/// Compares every unit with every fact, so the work grows with units × facts.
		/// </summary>
		public virtual void unitValidation()
		{
			TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), this.localErrorDetail);
			List arrUnit = this.instanceDocument.getArrUnit();
			List arrElement = this.instanceDocument.getArrElement();
			for (int i = 0; i < arrUnit.size(); i++)
			{
				// A unit qualifies only when its getMeasureTxt2 list has a first entry that is not
				// null, not empty and not "xbrli:shares". Units with an empty list are skipped.
				if (((Unit)arrUnit.get(i)).getMeasureTxt2().size() > 0 && ((Unit)arrUnit.get(i)).getMeasureTxt2().get(0) != null && !((string)((Unit)arrUnit.get(i)).getMeasureTxt2().get(0)).Equals("") && !((string)((Unit)arrUnit.get(i)).getMeasureTxt2().get(0)).Equals("xbrli:shares"))
				{
					for (int j = 0; j < arrElement.size(); j++)
					{
						// Every fact whose unitRef equals the qualifying unit's id gets its own
						// 60815 entry. For example, two facts referring to unit "U1" produce two
						// entries, each showing the fact's local name, report value and line
						// number.
						if (((InsElement)arrElement.get(j)).getUnitRef().Equals(((Unit)arrUnit.get(i)).getId()))
						{
							ErrorModel.addErrorCode("60815", treeMap, "id = " + ((InsElement)arrElement.get(j)).getLocalName() + " Reportvalue = " + ((InsElement)arrElement.get(j)).getReportValue() + "!!" + ((InsElement)arrElement.get(j)).getLinenumber());
						}
					}
				}
			}
		}
	}
}
