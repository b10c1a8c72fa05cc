/*
 * Runs the base XBRL checks on a filing held in a LocalDAO. Instance checks cover the root,
 * schemaRef, linkbaseRef, contexts, units, footnote links and facts; taxonomy checks cover schemas
 * and linkbases. Each validate method creates its element validators, walks the relevant lists and
 * maps each integer result to an error code. It records that code through ErrorModel in the
 * per-file map under the "XBRL" entry of the DAO's error detail, with detail text usually of the
 * form "name!!line". startValidation decides which groups run and in what order; run wraps it for
 * a thread and then sets the DAO's xbrl flag. Each method catches Java exceptions and prints them,
 * so a failure stops only the rest of that method's loop.
 */
using System;
using System.Collections;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using ikvm.@internal;
using com.brarozo.xbrl.validator.ElementValidators;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.process
{
	/// <summary>
	/// Runnable validator whose document references are read from the DAO once, in the constructor;
	/// if the DAO later swaps in a new list object, this validator does not see it.
	/// </summary>
	[Implements(new string[] { "java.lang.Runnable" })]
	public class XBRLValidator : System.Object, java.lang.Runnable
	{
		// Class logger, set in the static constructor and used for the INFO messages on entry and
		// exit.
		private static Logger XbrlValidatorLogger;
		
		// Instance being checked; every instance-level method dereferences it, so it must be
		// non-null before they run.
		private InstanceDocument instanceDocument;
		
		// Schemas walked by the taxonomy checks and searched by validateInsElement and
		// validateContext for element definitions.
		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;")]
		private java.util.List arrSchemaDocument;
		
		// Linkbases walked by the linkbase-id, roleRef, extended-link, arc, resource and locator
		// checks.
		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;")]
		private java.util.List arrLinkbaseDocument;
		
		// Source of the documents, the mode flags (isInstance, isIxbrl, isIMPORT) and the file
		// path; validateExtendedLink may append to its schema list.
		private LocalDAO localDAO;
		// The "XBRL" error-type map; ErrorModel.addFile returns the per-file map inside it that
		// receives each code.
		[Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private java.util.HashMap localErrorDetail;
		// Reads the instance and both document lists from the DAO and registers the "XBRL" error
		// type in the DAO's error detail. No checks run until startValidation or run is called.
		[LineNumberTable(new byte[] { 38, 232, 46, 167, 167, 231, 77, 103, 108, 108, 108, 118, 116 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XBRLValidator(LocalDAO localDAO)
		{
			this.instanceDocument = null;
			this.arrSchemaDocument = null;
			this.arrLinkbaseDocument = null;
			this.localDAO = localDAO;
			this.instanceDocument = this.localDAO.getInstanceDocument();
			this.arrLinkbaseDocument = this.localDAO.getArrLinkbaseDocument();
			this.arrSchemaDocument = this.localDAO.getArrSchemaDocument();
			this.localErrorDetail = ErrorModel.addErrorType("XBRL", this.localDAO.getErrorDetail());
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting Constructor method of XBRLValidator");
		}


		// An instance-only run performs just the instance checks. Otherwise the instance checks
		// run only when an instance exists, and the schema and linkbase checks run unless the
		// filing is inline XBRL. Each call writes its findings straight into the error maps and
		// returns nothing, so one group failing does not stop the next.
		[LineNumberTable(new byte[] { 66, 116, 112, 102, 102, 102, 102, 102, 102, 171, 144, 102, 134, 134, 134, 134, 102, 134, 112, 102, 102, 102, 102, 102, 102, 102, 102, 198, 116 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void startValidation()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering startValidation method of XBRLValidator");
			// In this branch instanceDocument is used without a null check.
			if (this.localDAO.isInstance())
			{
				this.validateRoot();
				this.validateSchemaRef();
				this.validateInstanceLinkbaseRef();
				this.validateContext();
				this.validateUnit();
				this.validateFootNoteLink();
				this.validateInsElement();
			}
			else
			{
				// In a mixed run the instance part is optional.
				if (this.localDAO.getInstanceDocument() != null)
				{
					this.validateRoot();
					this.validateSchemaRef();
					this.validateInstanceLinkbaseRef();
					this.validateContext();
					this.validateUnit();
					this.validateFootNoteLink();
					this.validateInsElement();
				}
				// Inline XBRL runs skip every schema and linkbase check.
				if (!this.localDAO.isIxbrl())
				{
					this.validateArcRoleType();
					this.validateRoleType();
					this.validateXsdElement();
					this.validateLinkBaseId();
					this.validateRoleRef();
					this.validateExtendedLink();
					this.validateArcs();
					this.validateResources();
					this.validateLocator();
				}
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting startValidation method of XBRLValidator");
		}

		// Records xbrl_primary_2 and xbrl_primary_3, each with detail "schemaRef", when the
		// instance's isFirstChild is false; both codes depend on that one flag.
		[LineNumberTable(new byte[]
			{
				164, 58, 151, 112, 144, 112, 191, 56, 
				97, 134
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateRoot()
		{
			// addFile runs before the try, so any exception it raises leaves this method.
			java.util.HashMap hashMap = ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
			try
			{
				if (!this.instanceDocument.isFirstChild())
				{
					ErrorModel.addErrorCode("xbrl_primary_2", hashMap, (object) "schemaRef");
				}
				if (!this.instanceDocument.isFirstChild())
				{
					ErrorModel.addErrorCode("xbrl_primary_3", hashMap, (object) "schemaRef");
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				// The IKVM runtime maps the .NET exception to its Java form. Anything that is not
				// a java.lang.Exception, such as a Java Error, is rethrown unchanged, while a Java
				// exception is only printed.
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
		}

		// A missing schemaRef gives xbrl_primary_1. Otherwise each schemaRef's chkType result 1 or
		// 2 becomes xbrl_schemaref_3 or _4, with detail "schemaRef!!" and its line.
		[LineNumberTable(new byte[]
			{
				161, 189, 116, 113, 108, 151, 96, 203, 213, 231,
				78, 116, 136, 191, 22, 136, byte.MaxValue, 17, 42, byte.MaxValue,
				58, 93, 98, 135, 116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateSchemaRef()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateSchemaRef method of XBRLValidator...");
			SchemaRefValidator schemaRefValidator = new SchemaRefValidator(this.localDAO);
			java.util.List list = this.instanceDocument.getArrSchemaRef();
			java.util.HashMap hashMap = ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
			try
			{
				// The empty case stops here, so no schemaRef checks run without a schemaRef.
				if (list.size() == 0)
				{
					ErrorModel.addErrorCode("xbrl_primary_1", hashMap, (object) "schemaRef");
				}
				else
				{
					for (int i = 0; i < list.size(); i++)
					{
						// Results other than 1 and 2 record nothing.
						int num = schemaRefValidator.chkType((SchemaRef) list.get(i));
						if (num == 1)
						{
							ErrorModel.addErrorCode("xbrl_schemaref_3", hashMap, "schemaRef!!" + ((SchemaRef) list.get(i)).getLinenumber());
						}
						else if (num == 2)
						{
							ErrorModel.addErrorCode("xbrl_schemaref_4", hashMap, "schemaRef!!" + ((SchemaRef) list.get(i)).getLinenumber());
						}
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					// Only non-Java throwables propagate; a Java exception stops the loop, prints
					// a trace, and the exit message below is still logged.
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateSchemaRef method of XBRLValidator.");
		}

		// Checks each linkbaseRef of the instance: a chkType result of 1 or 2 gives
		// xbrl_linkbaseref_3 or _4, and a chkArcRole result of 1 gives _5. Each entry has detail
		// "linkbaseRef!!" and the line.
		[LineNumberTable(new byte[]
			{
				161, 243, 116, 107, 108, 151, 102, 231, 74, 116,
				136, 191, 22, 136, 191, 17, 152, byte.MaxValue, 17, 41,
				240, 93, 191, 62, 98, 135
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateInstanceLinkbaseRef()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateInstanceLinkbaseRef method of XBRLValidator...");
			InstLinkBaseRefValidator linkBaseRefValidator = new InstLinkBaseRefValidator();
			java.util.List list = this.instanceDocument.getArrLinkBaseRef();
			java.util.HashMap hashMap = ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
			try
			{
				// A null list is skipped without any entry.
				if (list != null)
				{
					for (int i = 0; i < list.size(); i++)
					{
						int num = linkBaseRefValidator.chkType((LinkBaseRef) list.get(i));
						if (num == 1)
						{
							ErrorModel.addErrorCode("xbrl_linkbaseref_3", hashMap, "linkbaseRef!!" + ((LinkBaseRef) list.get(i)).getLinenumber());
						}
						else if (num == 2)
						{
							ErrorModel.addErrorCode("xbrl_linkbaseref_4", hashMap, "linkbaseRef!!" + ((LinkBaseRef) list.get(i)).getLinenumber());
						}
						if (linkBaseRefValidator.chkArcRole((LinkBaseRef) list.get(i)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_linkbaseref_5", hashMap, "linkbaseRef!!" + ((LinkBaseRef) list.get(i)).getLinenumber());
						}
					}
					// The exit message is logged only when the list was non-null and the loop
					// finished without an exception.
					XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateInstanceLinkbaseRef method of XBRLValidator.");
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
		}

		// Runs the context and segment checks on every context of the instance, recording
		// xbrl_context_1 to _12 under the context's id and line. The whole loop sits in one try,
		// so an exception on one context skips all later contexts.
		[LineNumberTable(new byte[]
			{
				160, 142, 116, 107, 113, 108, 215, 104, 127, 1,
				136, 191, 46, 127, 1, 136, 191, 46, 153, 191,
				46, 153, 191, 46, 149, 136, 191, 46, 117, 136,
				159, 46, 121, 159, 46, 121, 159, 46, 121, 159,
				46, 121, 159, 46, 119, 121, 104, 122, 159, 46,
				116, 38, 101, 102, byte.MaxValue, 46, 58, 244, 15, byte.MaxValue,
				46, 125, 98, 135, 116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateContext()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateContext method of XBRLValidator ...");
			ContextValidator contextValidator = new ContextValidator();
			SegmentValidator segmentValidator = new SegmentValidator(this.localDAO);
			java.util.List list = this.instanceDocument.getArrContext();
			java.util.HashMap hashMap = ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
			try
			{
				for (int i = 0; i < list.size(); i++)
				{
					// chkId results 1 and 2 map to xbrl_context_1 and _2, and the second call
					// below tests for result 2.
					int num = contextValidator.chkId((Context) list.get(i), this.localDAO.getInstanceDocument());
					if (num == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_1", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
					}
					num = contextValidator.chkId((Context) list.get(i), this.localDAO.getInstanceDocument());
					if (num == 2)
					{
						ErrorModel.addErrorCode("xbrl_context_2", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
					}
					if (contextValidator.chkEntity((Context) list.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_3", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
					}
					if (contextValidator.chkIdentifier((Context) list.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_4", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
					}
					// chkPeriodType maps the other way: 2 gives xbrl_context_5 and 1 gives _6.
					num = contextValidator.chkPeriodType((Context) list.get(i));
					if (num == 2)
					{
						ErrorModel.addErrorCode("xbrl_context_5", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
					}
					num = contextValidator.chkPeriodType((Context) list.get(i));
					if (num == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_6", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
					}
					if (segmentValidator.chkSegmentBlank((Context) list.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_7", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
					}
					if (segmentValidator.chkTypedMember((Context) list.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_8", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
					}
					if (segmentValidator.chkScenario((Context) list.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_9", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
					}
					if (segmentValidator.chkOutsideSegment((Context) list.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_context_10", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
					}
					// Explicit members are checked only when a segment exists. Their findings are
					// filed under the context's id and line, not the member's, so entries for
					// different members of one context carry the same detail.
					if (((Context) list.get(i)).getSegm() != null)
					{
						java.util.List arrayList = ((Context) list.get(i)).getSegm().getArrExplicitMember();
						for (int j = 0; j < arrayList.size(); j++)
						{
							if (segmentValidator.chkSegamentNameSpaceInvalid((ExplicitMember) arrayList.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_context_11", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
							}
							// The substitution-group check looks up the member's text content in
							// the schemas held by this validator.
							if (segmentValidator.chkSegmentSubstitutiongrp(((ExplicitMember) arrayList.get(j)).getTextContent(), this.arrSchemaDocument) == 1)
							{
								ErrorModel.addErrorCode("xbrl_context_12", hashMap, ((Context) list.get(i)).getId() + "!!" + ((Context) list.get(i)).getLinenumber());
							}
						}
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateContext method of XBRLValidator.");
		}

		// Maps UnitValidator results for each unit: chkID 1/2 gives xbrl_unit_0/_1, chkMeasure 1
		// gives _2, and chkDivide 1/2/3 gives _3/_4/_5, each with the unit id and line. An
		// exception stops checking of the remaining units.
		[LineNumberTable(new byte[]
			{
				160, 221, 116, 107, 108, 151, 135, 127, 0, 104,
				159, 49, 104, 159, 44, 120, 159, 44, 116, 104,
				159, 49, 104, 159, 49, 104, byte.MaxValue, 44, 44, byte.MaxValue,
				43, 88, 98, 135, 116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateUnit()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateUnit method of XBRLValidator...");
			UnitValidator unitValidator = new UnitValidator();
			java.util.List list = this.instanceDocument.getArrUnit();
			java.util.HashMap hashMap = ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
			try
			{
				for (int i = 0; i < list.size(); i++)
				{
					int num = unitValidator.chkID((Unit) list.get(i), this.localDAO.getInstanceDocument());
					if (num == 1)
					{
						ErrorModel.addErrorCode("xbrl_unit_0", hashMap, ((Unit) list.get(i)).getId() + "!!" + ((Unit) list.get(i)).getLinenumber());
					}
					else if (num == 2)
					{
						ErrorModel.addErrorCode("xbrl_unit_1", hashMap, ((Unit) list.get(i)).getId() + "!!" + ((Unit) list.get(i)).getLinenumber());
					}
					if (unitValidator.chkMeasure((Unit) list.get(i)) == 1)
					{
						ErrorModel.addErrorCode("xbrl_unit_2", hashMap, ((Unit) list.get(i)).getId() + "!!" + ((Unit) list.get(i)).getLinenumber());
					}
					// chkDivide has three failure values, and they are mutually exclusive for one
					// call.
					num = unitValidator.chkDivide((Unit) list.get(i));
					if (num == 1)
					{
						ErrorModel.addErrorCode("xbrl_unit_3", hashMap, ((Unit) list.get(i)).getId() + "!!" + ((Unit) list.get(i)).getLinenumber());
					}
					else if (num == 2)
					{
						ErrorModel.addErrorCode("xbrl_unit_4", hashMap, ((Unit) list.get(i)).getId() + "!!" + ((Unit) list.get(i)).getLinenumber());
					}
					else if (num == 3)
					{
						ErrorModel.addErrorCode("xbrl_unit_5", hashMap, ((Unit) list.get(i)).getId() + "!!" + ((Unit) list.get(i)).getLinenumber());
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateUnit method of XBRLValidator.");
		}

		// For each footnote link in the instance, checks its locators against the instance's
		// facts, its footnotes' type and language against SharedDAO.getLangDetail, and its arcs'
		// local names. Locator entries carry the href, footnote entries the type or language, and
		// arc entries the to-label, each followed by "!!" and the line. A null list is skipped.
		[LineNumberTable(new byte[]
			{
				161, 4, 116, 107, 113, 108, 108, 152, 102, 136,
				116, 116, 148, 104, 123, 159, 49, 122, 255, 49,
				59, 244, 72, 136, 122, 255, 49, 69, 127, 0,
				byte.MaxValue, 49, 55, 244, 76, 232, 72, 122, 255, 49, 55, 241,
				38, byte.MaxValue, 61, 105, 98, 135, 116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateFootNoteLink()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateFootNoteLink method of XBRLValidator...");
			FootNoteLinkValidator footNoteLinkValidator = new FootNoteLinkValidator();
			FootNoteValidator footNoteValidator = new FootNoteValidator(this.localDAO);
			java.util.List list = this.instanceDocument.getArrFootNoteLink();
			java.util.List arrElement = this.instanceDocument.getArrElement();
			java.util.HashMap hashMap = ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
			try
			{
				if (list != null)
				{
					for (int i = 0; i < list.size(); i++)
					{
						java.util.ArrayList arrayList = ((FootNoteLink) list.get(i)).getArrLocator();
						java.util.ArrayList arrFootNoteArcs = ((FootNoteLink) list.get(i)).getArrFootNoteArcs();
						java.util.ArrayList arrayList2 = ((FootNoteLink) list.get(i)).getArrFootNote();
						// num serves as the index for all three inner loops and is reset to 0
						// before each.
						int num = 0;
						while (num < arrayList.size())
						{
							// Locators are validated against all facts of the instance, not only
							// facts tied to this link.
							if (footNoteLinkValidator.chkFootNoteLinkLocator((Locator) arrayList.get(num), arrElement) == 1)
							{
								ErrorModel.addErrorCode("xbrl_footnote_1", hashMap, ((Locator) arrayList.get(num)).getHref() + "!!" + ((Locator) arrayList.get(num)).getLinenumber());
							}
							if (footNoteLinkValidator.chkFootNoteLinkLocalNameLocator((Locator) arrayList.get(num)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_footnote_2", hashMap, ((Locator) arrayList.get(num)).getHref() + "!!" + ((Locator) arrayList.get(num)).getLinenumber());
							}
							num++;
						}
						num = 0;
						while (num < arrayList2.size())
						{
							if (footNoteValidator.chkFootNoteType((FootNote) arrayList2.get(num)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_footnote_3", hashMap, ((FootNote) arrayList2.get(num)).getType() + "!!" + ((FootNote) arrayList2.get(num)).getLinenumber());
							}
							// The language check shares the language table with validateResources.
							if (footNoteValidator.chkFootNoteLang((FootNote) arrayList2.get(num), SharedDAO.getLangDetail()) == 1)
							{
								ErrorModel.addErrorCode("xbrl_footnote_5", hashMap, ((FootNote) arrayList2.get(num)).getLang() + "!!" + ((FootNote) arrayList2.get(num)).getLinenumber());
							}
							num++;
						}
						num = 0;
						while (num < arrFootNoteArcs.size())
						{
							if (footNoteLinkValidator.chkFootNoteLinkLocalNameArcs((Arcs) arrFootNoteArcs.get(num)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_footnote_8", hashMap, ((Arcs) arrFootNoteArcs.get(num)).getTo() + "!!" + ((Arcs) arrFootNoteArcs.get(num)).getLinenumber());
							}
							num++;
						}
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting ValidateFootnoteLink method of XBRLValidator.");
		}

		// For every fact, looks up its schema definition by local name and uses that definition's
		// substitution group and type to choose which context, unit and decimals codes apply.
		// Items and tuples differ on contextRef. Numeric items can get xbrl_fact_4 to _7; every
		// other fact, including one with no definition, can get _8 and _9. chkMeasure and
		// chkReportValue write their own findings into the same file map.
		[LineNumberTable(new byte[]
			{
				161, 63, 116, 113, 108, 96, 96, 96, 128, 151,
				135, 115, 116, 103, 135, 131, 136, 159, 3, 136,
				127, 21, 99, 127, 11, 159, 11, 127, 4, 143,
				229, 54, byte.MaxValue, 10, 77, 103, 229, 46, 248, 86,
				154, 159, 3, 136, 191, 49, 136, 223, 49, 127, 3, 143,
				223, 44, 153, 122, 148, 127, 3, 120, 109, 136, 191, 49,
				136, 223, 44, 136, 191, 49, 136, byte.MaxValue, 49, 69, 143,
				223, 44, 104, 191, 49, 127, 8, 127, 1, 191, 44, 127,
				1, 244, 159, 156, byte.MaxValue, 43, 160, 106, 98, 135, 116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateInsElement()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateInsElement method of XBRLValidator...");
			InsElementValidator insElementValidator = new InsElementValidator(this.localDAO);
			java.util.List arrElement = this.instanceDocument.getArrElement();
			java.util.HashMap hashMap = ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
			try
			{
				for (int i = 0; i < arrElement.size(); i++)
				{
					string localName = ((InsElement) arrElement.get(i)).getLocalName();
					// The prefix up to the first ':' is dropped, so "p:Amount" becomes "Amount"; a
					// name without ':' is kept whole, because IndexOf returns -1.
					string text = localName.Substring(localName.IndexOf(':') + 1);
					string text2 = "";
					string text3 = "";
					// num marks a match so the outer schema loop also stops. text2 and text3 stay
					// "" when no schema defines the name.
					int num = 0;
					for (int j = 0; j < this.arrSchemaDocument.size(); j++)
					{
						if (((SchemaDocument) this.arrSchemaDocument.get(j)).getArrXsdElement().size() > 0)
						{
							for (int k = 0; k < ((SchemaDocument) this.arrSchemaDocument.get(j)).getArrXsdElement().size(); k++)
							{
								if (text.Equals(((XsdElement) ((SchemaDocument) this.arrSchemaDocument.get(j)).getArrXsdElement().get(k)).getName()))
								{
									num = 1;
									text2 = ((XsdElement) ((SchemaDocument) this.arrSchemaDocument.get(j)).getArrXsdElement().get(k)).getSubstitutionGroup();
									text3 = ((XsdElement) ((SchemaDocument) this.arrSchemaDocument.get(j)).getArrXsdElement().get(k)).getType();
									// Types that already contain "xbrli" are kept as they are.
									// Other types are replaced by the result of
									// CommonElementValidator.chkType before isNumeric tests them.
									if (text3.Contains("xbrli"))
									{
										break;
									}
									text3 = CommonElementValidator.chkType(text3, this.localDAO);
									break;
								}
							}
							if (num != 0)
							{
								break;
							}
						}
					}
					// The contextRef result is read according to the substitution group: items
					// report results 1 and 2 separately, tuples report 2 and 0 under one code, and
					// a fact with no definition records nothing here.
					int num2 = insElementValidator.chkContextRef((InsElement) arrElement.get(i), this.instanceDocument);
					if (text2.Equals("item") || text2.Equals("xbrli:item"))
					{
						if (num2 == 1)
						{
							ErrorModel.addErrorCode("xbrl_fact_1", hashMap, ((InsElement) arrElement.get(i)).getLocalName() + "!!" + ((InsElement) arrElement.get(i)).getLinenumber());
						}
						else if (num2 == 2)
						{
							ErrorModel.addErrorCode("xbrl_fact_2", hashMap, ((InsElement) arrElement.get(i)).getLocalName() + "!!" + ((InsElement) arrElement.get(i)).getLinenumber());
						}
					}
					else if (text2.Equals("tuple") || text2.Equals("xbrli:tuple"))
					{
						if (num2 == 2 || num2 == 0)
						{
							ErrorModel.addErrorCode("xbrl_fact_3", hashMap, ((InsElement) arrElement.get(i)).getLocalName() + "!!" + ((InsElement) arrElement.get(i)).getLinenumber());
						}
					}
					// chkMeasure reports through hashMap itself, and its return is not used.
					insElementValidator.chkMeasure((InsElement) arrElement.get(i), this.instanceDocument, hashMap);
					num2 = insElementValidator.chkUnitRef((InsElement) arrElement.get(i), this.instanceDocument);
					int num3 = insElementValidator.chkDecimals((InsElement) arrElement.get(i));
					// The numeric branch requires an item whose resolved type passes isNumeric.
					// Every other fact goes to the else branch, where unit results 2 and 0 both
					// give xbrl_fact_8.
					if ((text2.Equals("item") || text2.Equals("xbrli:item")) && text3 != null && !text3.Equals("") && this.isNumeric(text3))
					{
						if (num2 == 1)
						{
							ErrorModel.addErrorCode("xbrl_fact_4", hashMap, ((InsElement) arrElement.get(i)).getLocalName() + "!!" + ((InsElement) arrElement.get(i)).getLinenumber());
						}
						else if (num2 == 2)
						{
							ErrorModel.addErrorCode("xbrl_fact_5", hashMap, ((InsElement) arrElement.get(i)).getLocalName() + "!!" + ((InsElement) arrElement.get(i)).getLinenumber());
						}
						if (num3 == 1)
						{
							ErrorModel.addErrorCode("xbrl_fact_6", hashMap, ((InsElement) arrElement.get(i)).getLocalName() + "!!" + ((InsElement) arrElement.get(i)).getLinenumber());
						}
						else if (num3 == 2)
						{
							ErrorModel.addErrorCode("xbrl_fact_7", hashMap, ((InsElement) arrElement.get(i)).getLocalName() + "!!" + ((InsElement) arrElement.get(i)).getLinenumber());
						}
					}
					else
					{
						if (num2 == 2 || num2 == 0)
						{
							ErrorModel.addErrorCode("xbrl_fact_8", hashMap, ((InsElement) arrElement.get(i)).getLocalName() + "!!" + ((InsElement) arrElement.get(i)).getLinenumber());
						}
						if (num3 == 2)
						{
							ErrorModel.addErrorCode("xbrl_fact_9", hashMap, ((InsElement) arrElement.get(i)).getLocalName() + "!!" + ((InsElement) arrElement.get(i)).getLinenumber());
						}
						else if (num3 == 0 && !((InsElement) arrElement.get(i)).getXsiNil().Equals("true") && !((InsElement) arrElement.get(i)).getXsiNil().Equals(""))
						{
							ErrorModel.addErrorCode("xbrl_fact_9", hashMap, ((InsElement) arrElement.get(i)).getLocalName() + "!!" + ((InsElement) arrElement.get(i)).getLinenumber());
						}
					}
					// chkReportValue runs for every fact whose decimals text is not empty,
					// whichever branch was taken above.
					if (!((InsElement) arrElement.get(i)).getDecimals().Equals(""))
					{
						insElementValidator.chkReportValue((InsElement) arrElement.get(i), hashMap);
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateInsElement method of XBRLValidator.");
		}

		// Checks arcroleType definitions in each unflagged schema, or in every schema in IMPORT
		// mode. chkArcRoleURI, chkUsedOn (which also receives the owning schema) and chkDefinition
		// map to xbrl_arcroletype_2, _3 and _4, with the id and line.
		[LineNumberTable(new byte[]
			{
				111, 116, 139, 103, 127, 12, 165, 119, 118, 38,
				134, 232, 69, 121, 191, 46, 127, 11, 191, 46,
				121, byte.MaxValue, 46, 50, 243, 56, byte.MaxValue, 48, 95, 98,
				135, 116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateArcRoleType()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateArcRoleType method of XBRLValidator...");
			ArcRoleTypeValidator arcRoleTypeValidator = new ArcRoleTypeValidator();
			try
			{
				for (int i = 0; i < this.arrSchemaDocument.size(); i++)
				{
					// Flagged schemas are checked only in IMPORT mode, and no file entry is
					// created for a skipped schema.
					if (((SchemaDocument) this.arrSchemaDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					java.util.List arrayList = ((SchemaDocument) this.arrSchemaDocument.get(i)).getArrArcRoleType();
					java.util.HashMap hashMap = ErrorModel.addFile(((SchemaDocument) this.arrSchemaDocument.get(i)).getFileName(), this.localErrorDetail);
					for (int j = 0; j < arrayList.size(); j++)
					{
						if (arcRoleTypeValidator.chkArcRoleURI((ArcRoleType) arrayList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_arcroletype_2", hashMap, ((ArcRoleType) arrayList.get(j)).getId() + "!!" + ((ArcRoleType) arrayList.get(j)).getLinenumber());
						}
						if (arcRoleTypeValidator.chkUsedOn((ArcRoleType) arrayList.get(j), (SchemaDocument) this.arrSchemaDocument.get(i)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_arcroletype_3", hashMap, ((ArcRoleType) arrayList.get(j)).getId() + "!!" + ((ArcRoleType) arrayList.get(j)).getLinenumber());
						}
						if (arcRoleTypeValidator.chkDefinition((ArcRoleType) arrayList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_arcroletype_4", hashMap, ((ArcRoleType) arrayList.get(j)).getId() + "!!" + ((ArcRoleType) arrayList.get(j)).getLinenumber());
						}
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateArcRoleType method of XBRLValidator.");
		}

		// Uses the same schema selection as validateArcRoleType; chkRoleURI and chkUsedOn results
		// of 1 give xbrl_roletype_1 and _2, with the id and line.
		[LineNumberTable(new byte[]
			{
				160, 92, 148, 113, 128, 103, 114, 123, 165, 103,
				118, 38, 167, 232, 71, 121, 191, 47, 121, byte.MaxValue,
				47, 52, 243, 54, byte.MaxValue, 48, 98, 98, 135, 148
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateRoleType()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateRoleType method of XBRLValidator ...");
			RoleTypeValidator roleTypeValidator = new RoleTypeValidator(this.localDAO);
			try
			{
				for (int i = 0; i < this.arrSchemaDocument.size(); i++)
				{
					SchemaDocument schemaDocument = (SchemaDocument) this.arrSchemaDocument.get(i);
					if (schemaDocument.isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					java.util.List arrayList = schemaDocument.getArrRoleType();
					java.util.HashMap hashMap = ErrorModel.addFile(((SchemaDocument) this.arrSchemaDocument.get(i)).getFileName(), this.localErrorDetail);
					for (int j = 0; j < arrayList.size(); j++)
					{
						if (roleTypeValidator.chkRoleURI((RoleType) arrayList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_roletype_1", hashMap, ((RoleType) arrayList.get(j)).getId() + "!!" + ((RoleType) arrayList.get(j)).getLinenumber());
						}
						if (roleTypeValidator.chkUsedOn((RoleType) arrayList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_roletype_2", hashMap, ((RoleType) arrayList.get(j)).getId() + "!!" + ((RoleType) arrayList.get(j)).getLinenumber());
						}
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateRoleType method of XBRLValidator.");
		}

		// Checks element declarations in each selected schema: chkPeriodType 1/2 and chkBalance
		// 1/2 give xbrl_xsd_element_1 to _4, and chkItemType 1 gives _5. Each entry has the
		// element id and line.
		[LineNumberTable(new byte[]
			{
				162, 85, 116, 145, 135, 127, 12, 165, 118, 38,
				166, 119, 104, 127, 2, 117, 104, 223, 46, 117,
				104, 223, 46, 117, 104, 223, 46, 117, 104, 223,
				46, 121, byte.MaxValue, 46, 37, 243, 54, byte.MaxValue, 48, 110,
				98, 135, 116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateXsdElement()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateXsdElement method of XBRLValidator...");
			XsdElementValidator xsdElementValidator = new XsdElementValidator(this.localDAO);
			try
			{
				for (int i = 0; i < this.arrSchemaDocument.size(); i++)
				{
					if (((SchemaDocument) this.arrSchemaDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap hashMap = ErrorModel.addFile(((SchemaDocument) this.arrSchemaDocument.get(i)).getFileName(), this.localErrorDetail);
					java.util.List arrayList = ((SchemaDocument) this.arrSchemaDocument.get(i)).getArrXsdElement();
					for (int j = 0; j < arrayList.size(); j++)
					{
						// Declarations with an empty id are skipped entirely.
						if (!((XsdElement) arrayList.get(j)).getId().Equals(""))
						{
							int num = xsdElementValidator.chkPeriodType((XsdElement) arrayList.get(j));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_xsd_element_1", hashMap, ((XsdElement) arrayList.get(j)).getId() + "!!" + ((XsdElement) arrayList.get(j)).getLinenumber());
							}
							num = xsdElementValidator.chkPeriodType((XsdElement) arrayList.get(j));
							if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_xsd_element_2", hashMap, ((XsdElement) arrayList.get(j)).getId() + "!!" + ((XsdElement) arrayList.get(j)).getLinenumber());
							}
							num = xsdElementValidator.chkBalance((XsdElement) arrayList.get(j));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_xsd_element_3", hashMap, ((XsdElement) arrayList.get(j)).getId() + "!!" + ((XsdElement) arrayList.get(j)).getLinenumber());
							}
							num = xsdElementValidator.chkBalance((XsdElement) arrayList.get(j));
							if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_xsd_element_4", hashMap, ((XsdElement) arrayList.get(j)).getId() + "!!" + ((XsdElement) arrayList.get(j)).getLinenumber());
							}
							if (xsdElementValidator.chkItemType((XsdElement) arrayList.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_xsd_element_5", hashMap, ((XsdElement) arrayList.get(j)).getId() + "!!" + ((XsdElement) arrayList.get(j)).getLinenumber());
							}
						}
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateXsdElement method of XBRLValidator.");
		}

		// Compares each selected linkbase's non-empty id with every later linkbase in the list,
		// flagged or not, and files xbrl_linkbase_id under the earlier file with the later file's
		// line. With three linkbases sharing one id, the first gets two entries and the second
		// gets one, so each pair is reported once.
		[LineNumberTable(new byte[]
			{
				162, 144, 148, 135, 127, 12, 133, 118, 38, 166,
				105, 127, 6, 127, 23, byte.MaxValue, 22, 61, 245, 71,
				123, 240, 48, byte.MaxValue, 48, 86, 98, 135
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateLinkBaseId()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateLinkBaseId method of XBRLValidator...");
			try
			{
				for (int i = 0; i < this.arrLinkbaseDocument.size(); i++)
				{
					if (((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap hashMap = ErrorModel.addFile(((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getFileName(), this.localErrorDetail);
					// j starts after i, so no linkbase is compared with itself or with an earlier
					// one.
					for (int j = i + 1; j < this.arrLinkbaseDocument.size(); j++)
					{
						if (!((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getId().Equals("") && ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getId().Equals(((LinkbaseDocument) this.arrLinkbaseDocument.get(j)).getId()))
						{
							ErrorModel.addErrorCode("xbrl_linkbase_id", hashMap, "linkbase file!!" + ((LinkbaseDocument) this.arrLinkbaseDocument.get(j)).getLinenumber());
						}
					}
					// The parent-reference flag gives xbrl_reference_parent, with the fixed detail
					// "linkbase file" and no line.
					if (((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).isParentReferenceFlag())
					{
						ErrorModel.addErrorCode("xbrl_reference_parent", hashMap, "linkbase file");
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
		}

		// Checks each roleRef of the selected linkbases, recording the local name, role URI or
		// href as detail depending on the code.
		[LineNumberTable(new byte[]
			{
				162, 177, 116, 145, 135, 127, 12, 165, 60, 166,
				119, 104, 153, 191, 46, 121, 191, 46, 121, 121,
				223, 46, 121, 191, 46, 153, 191, 46, 121, 121,
				byte.MaxValue, 46, 37, 243, 55, byte.MaxValue, 48, 108, 98, 135,
				116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateRoleRef()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateRoleRef method of XBRLValidator...");
			RoleRefValidator roleRefValidator = new RoleRefValidator(this.localDAO);
			try
			{
				for (int i = 0; i < this.arrLinkbaseDocument.size(); i++)
				{
					if (((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap hashMap = ErrorModel.addFile(((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getFileName(), this.localErrorDetail);
					java.util.ArrayList arrayList = ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrRoleref();
					for (int j = 0; j < arrayList.size(); j++)
					{
						if (roleRefValidator.chkType((RoleRef) arrayList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_roleref_1", hashMap, ((RoleRef) arrayList.get(j)).getLocalName() + "!!" + ((RoleRef) arrayList.get(j)).getLinenumber());
						}
						if (roleRefValidator.chkHref((RoleRef) arrayList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_roleref_2", hashMap, ((RoleRef) arrayList.get(j)).getRoleURI() + "!!" + ((RoleRef) arrayList.get(j)).getLinenumber());
						}
						// chkHrefURI is consulted only when chkHref did not return 1, so
						// xbrl_roleref_5 is reported only after the href check passed.
						if (roleRefValidator.chkHref((RoleRef) arrayList.get(j)) != 1 && roleRefValidator.chkHrefURI((RoleRef) arrayList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_roleref_5", hashMap, ((RoleRef) arrayList.get(j)).getRoleURI() + "!!" + ((RoleRef) arrayList.get(j)).getLinenumber());
						}
						if (roleRefValidator.chkRole((RoleRef) arrayList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_roleref_3", hashMap, ((RoleRef) arrayList.get(j)).getRoleURI() + "!!" + ((RoleRef) arrayList.get(j)).getLinenumber());
						}
						if (roleRefValidator.chkRoleURIPrimary((RoleRef) arrayList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_roleref_4", hashMap, ((RoleRef) arrayList.get(j)).getHref() + "!!" + ((RoleRef) arrayList.get(j)).getLinenumber());
						}
						// In the same way, chkRoleURI is consulted only when chkRoleURIPrimary did
						// not return 1, giving xbrl_roleref_6.
						if (roleRefValidator.chkRoleURIPrimary((RoleRef) arrayList.get(j)) != 1 && roleRefValidator.chkRoleURI((RoleRef) arrayList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_roleref_6", hashMap, ((RoleRef) arrayList.get(j)).getHref() + "!!" + ((RoleRef) arrayList.get(j)).getLinenumber());
						}
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateRoleRef method of XBRLValidator.");
		}

		// Besides the id and type checks, resolves the role of every extended link for which
		// chkRole returns 1. The linkbase must carry a roleRef with that role URI, otherwise
		// xbrl_extendedLink_5 is recorded. When the roleRef exists and chkRoleURIPrimary returns
		// 0, the schema named in its href is found, or read from the DAO's file path and appended.
		// That schema must declare a roleType with the URI, otherwise xbrl_extendedLink_4 is
		// recorded.
		[LineNumberTable(new byte[]
			{
				162, 234, 116, 113, 145, 135, 127, 12, 165, 60,
				166, 120, 104, 154, 159, 48, 118, 136, 223, 53,
				136, 223, 48, 122, 99, 99, 117, 104, 127, 10,
				110, 99, 100, 229, 59, byte.MaxValue, 6, 72, 103, 127,
				14, 103, 127, 17, 127, 23, 95, 11, 167, 127,
				4, 107, 146, 127, 4, 107, 141, 99, 99, 136,
				127, 30, 127, 49, 127, 30, 159, 49, 126, 110,
				228, 55, 253, 75, 104, 127, 10, 148, 99, 159,
				10, 104, 127, 21, 99, 229, 61, byte.MaxValue, 7, 70, 135, 116,
				63, 56, 234, 72, 116, 63, 56, 229, 159, 174, 244, 55,
				byte.MaxValue, 48, 160, 103, 98, 135, 116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateExtendedLink()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateExtendedLink method of XBRLValidator...");
			RoleRefValidator roleRefValidator = new RoleRefValidator(this.localDAO);
			ExtendedLinkValidator extendedLinkValidator = new ExtendedLinkValidator(this.localDAO);
			try
			{
				for (int i = 0; i < this.arrLinkbaseDocument.size(); i++)
				{
					if (((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap hashMap = ErrorModel.addFile(((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getFileName(), this.localErrorDetail);
					java.util.ArrayList arrayList = ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrExtendedLink();
					for (int j = 0; j < arrayList.size(); j++)
					{
						if (extendedLinkValidator.chkId((ExtendedLink) arrayList.get(j)) == 1)
						{
							ErrorModel.addErrorCode("xbrl_extendedLink_1", hashMap, ((ExtendedLink) arrayList.get(j)).getRole() + "!!" + ((ExtendedLink) arrayList.get(j)).getLinenumber());
						}
							// chkType results 1 and 2 give xbrl_extendedLink_2 and _3; other
							// results record nothing.
							int num = extendedLinkValidator.chkType((ExtendedLink) arrayList.get(j));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_extendedLink_2", hashMap, ((ExtendedLink) arrayList.get(j)).getRole() + "!!" + ((ExtendedLink) arrayList.get(j)).getLinenumber());
							}
							else if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_extendedLink_3", hashMap, ((ExtendedLink) arrayList.get(j)).getRole() + "!!" + ((ExtendedLink) arrayList.get(j)).getLinenumber());
							}
							if (extendedLinkValidator.chkRole((ExtendedLink) arrayList.get(j)) == 1)
							{
								int num2 = 0;
								int num3 = 0;
								// The first roleRef whose roleURI equals the link's role is used,
								// and num3 keeps its index.
								string role = ((ExtendedLink) arrayList.get(j)).getRole();
								for (int k = 0; k < ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrRoleref().size(); k++)
								{
									string roleURI = ((RoleRef) ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrRoleref().get(k)).getRoleURI();
									if (role.Equals(roleURI))
									{
										num2 = 1;
										num3 = k;
										break;
									}
								}
								if (num2 != 0)
								{
									if (roleRefValidator.chkRoleURIPrimary((RoleRef) ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrRoleref().get(num3)) == 0)
									{
										string text = "";
										// The href is cut at the first '#', and an empty href
										// leaves text as "".
										int num4 = ((RoleRef) ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrRoleref().get(num3)).getHref().IndexOf('#');
										if (!((RoleRef) ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrRoleref().get(num3)).getHref().Equals(""))
										{
											text = ((RoleRef) ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrRoleref().get(num3)).getHref();
											text = (num4 >= 0) ? text.Substring(0, num4) : text;
										}
										// Only the file name is compared, so "dir/role.xsd"
										// becomes "role.xsd".
										if (text.Contains("/"))
										{
											int num5 = text.LastIndexOf('/');
											text = text.Substring(num5 + 1);
										}
										else if (text.Contains("\\"))
										{
											int num5 = text.LastIndexOf('\\');
											text = text.Substring(num5 + 1);
										}
										int num6 = -1;
										string text2 = null;
										int l = 0;
										// The search does not stop at a match, so the last schema
										// with this file name wins.
										while (l < this.localDAO.getArrSchemaDocument().size())
										{
											if (((SchemaDocument) this.localDAO.getArrSchemaDocument().get(l)).getFileName().Contains("/"))
											{
												text2 = ((SchemaDocument) this.localDAO.getArrSchemaDocument().get(l)).getFileName().Substring(((SchemaDocument) this.localDAO.getArrSchemaDocument().get(l)).getFileName().LastIndexOf('/') + 1);
											}
											else if (((SchemaDocument) this.localDAO.getArrSchemaDocument().get(l)).getFileName().Contains("\\"))
											{
												text2 = ((SchemaDocument) this.localDAO.getArrSchemaDocument().get(l)).getFileName().Substring(((SchemaDocument) this.localDAO.getArrSchemaDocument().get(l)).getFileName().LastIndexOf('\\') + 1);
											}
											else
											{
												text2 = ((SchemaDocument) this.localDAO.getArrSchemaDocument().get(l)).getFileName();
											}
											if (text2.Equals(text))
											{
												num6 = l;
											}
											l++;
										}
										// A schema not yet loaded is read with
										// DiscoverFiles.readSchemaFile and appended to the DAO's
										// list, which changes that list for everything that runs
										// afterwards; its index is the new last position.
										if (num6 == -1)
										{
											this.localDAO.getArrSchemaDocument().add(DiscoverFiles.readSchemaFile(text, this.localDAO.getFILEPATH(), this.localDAO));
											num6 = this.localDAO.getArrSchemaDocument().size() - 1;
										}
										int num7 = 0;
										string roleURI2 = ((RoleRef) ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrRoleref().get(num3)).getRoleURI();
										// The index found in localDAO's list is used on
										// this.arrSchemaDocument, so the lookup depends on both
										// names referring to the same list.
										for (int m = 0; m < ((SchemaDocument) this.arrSchemaDocument.get(num6)).getArrRoleType().size(); m++)
										{
											if (roleURI2.Equals(((RoleType) ((SchemaDocument) this.arrSchemaDocument.get(num6)).getArrRoleType().get(m)).getRoleURI()))
											{
												num7 = 1;
												break;
											}
										}
										if (num7 == 0)
										{
											// The detail uses the role's last '/' segment, so a
											// role "a/b/Sheet" is reported as "Sheet".
											ErrorModel.addErrorCode("xbrl_extendedLink_4", hashMap, ((ExtendedLink) arrayList.get(j)).getRole().Substring(((ExtendedLink) arrayList.get(j)).getRole().LastIndexOf('/') + 1) + "!!" + ((ExtendedLink) arrayList.get(j)).getLinenumber());
										}
									}
								}
								else
								{
									// This code means no roleRef in the same linkbase declares the
									// link's role.
									ErrorModel.addErrorCode("xbrl_extendedLink_5", hashMap, ((ExtendedLink) arrayList.get(j)).getRole().Substring(((ExtendedLink) arrayList.get(j)).getRole().LastIndexOf('/') + 1) + "!!" + ((ExtendedLink) arrayList.get(j)).getLinenumber());
								}
							}
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateExtendedLink method of XBRLValidator.");
		}

		// Walks every arc of every extended link in the selected linkbases. The type, from,
		// locator, to and priority checks apply to all arcs. Presentation arcs also get the
		// preferred-label check, calculation arcs the weight check, and definition arcs the
		// cycles-allowed check plus checks tied to their arc role. Every entry carries the arc's
		// to-label and, except xbrl_arcroletype_5, its line.
		[LineNumberTable(new byte[]
			{
				163, 149, 148, 145, 135, 127, 12, 165, 60, 166,
				103, 159, 9, 104, 118, 104, 159, 48, 118, 104,
				191, 48, 118, 104, 159, 53, 104, 159, 48, 127,
				9, 43, 101, 102, 159, 48, 118, 104, 159, 53,
				104, byte.MaxValue, 48, 76, 122, byte.MaxValue, 48, 69, 127, 21,
				127, 12, 191, 48, 127, 21, 118, 104, 191, 53,
				104, 191, 48, 127, 21, 122, 158, 127, 21, 127,
				12, 159, 48, 127, 21, 127, 12, 159, 48, 127,
				21, 127, 12, 159, 48, 127, 21, 127, 12, byte.MaxValue,
				48, 159, 179, 244, 61, byte.MaxValue, 6, 56, byte.MaxValue, 48,
				160, 98, 98, 135, 116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateArcs()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateArcs method of XBRLValidator...");
			ArcsValidator arcsValidator = new ArcsValidator(this.localDAO);
			try
			{
				for (int i = 0; i < this.arrLinkbaseDocument.size(); i++)
				{
					if (((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap hashMap = ErrorModel.addFile(((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getFileName(), this.localErrorDetail);
					for (int j = 0; j < ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrExtendedLink().size(); j++)
					{
						java.util.ArrayList arrayList = ((ExtendedLink) ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrExtendedLink().get(j)).getArrArcs();
						for (int k = 0; k < arrayList.size(); k++)
						{
							int num = arcsValidator.chkType((Arcs) arrayList.get(k));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_arc_1", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
							}
							num = arcsValidator.chkType((Arcs) arrayList.get(k));
							if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_arc_2", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
							}
							num = arcsValidator.chkFrom((Arcs) arrayList.get(k));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_arc_3", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
							}
							else if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_arc_4", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
							}
							// The locator check receives the arc's own from-label and the whole
							// linkbase, not only this extended link.
							if (arcsValidator.chkLocatorforElement((Arcs) arrayList.get(k), ((Arcs) arrayList.get(k)).getFrom(), (LinkbaseDocument) this.arrLinkbaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_arc_5", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
							}
							num = arcsValidator.chkTo((Arcs) arrayList.get(k));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_arc_6", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
							}
							else if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_arc_7", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
							}
							if (arcsValidator.chkPriority((Arcs) arrayList.get(k)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_arc_10", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
							}
							// Arc kinds are told apart by substring tests on the local name, so
							// any namespace prefix is accepted.
							if (((Arcs) arrayList.get(k)).getLocalName().Contains("presentationArc") && arcsValidator.chkPreferredLabel((Arcs) arrayList.get(k), (LinkbaseDocument) this.arrLinkbaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_arc_12", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
							}
							if (((Arcs) arrayList.get(k)).getLocalName().Contains("calculationArc"))
							{
								num = arcsValidator.chkWeight((Arcs) arrayList.get(k));
								if (num == 1)
								{
									ErrorModel.addErrorCode("xbrl_arc_13", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
								}
								else if (num == 2)
								{
									ErrorModel.addErrorCode("xbrl_arc_14", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
								}
							}
							if (((Arcs) arrayList.get(k)).getLocalName().Contains("definitionArc"))
							{
								// This entry carries only the to-label as detail, with no "!!"
								// line suffix.
								if (arcsValidator.chkCyclesAllowed((Arcs) arrayList.get(k)) == 1)
								{
									ErrorModel.addErrorCode("xbrl_arcroletype_5", hashMap, ((Arcs) arrayList.get(k)).getTo());
								}
								// Arc roles are matched with Contains, so any role string that
								// includes the standard URI triggers the check.
								if (((Arcs) arrayList.get(k)).getArcRole().Contains("http://www.xbrl.org/2003/arcrole/general-special") && arcsValidator.checkGeneralSpecialArcs((Arcs) arrayList.get(k), (LinkbaseDocument) this.arrLinkbaseDocument.get(i)) == 1)
								{
									ErrorModel.addErrorCode("xbrl_arc_15", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
								}
								if (((Arcs) arrayList.get(k)).getArcRole().Contains("http://www.xbrl.org/2003/arcrole/essence-alias") && arcsValidator.checkGeneralSpecialArcs((Arcs) arrayList.get(k), (LinkbaseDocument) this.arrLinkbaseDocument.get(i)) == 1)
								{
									ErrorModel.addErrorCode("xbrl_arc_16", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
								}
								if (((Arcs) arrayList.get(k)).getArcRole().Contains("http://www.xbrl.org/2003/arcrole/similar-tuples") && arcsValidator.checkSimilarTuplesArcs((Arcs) arrayList.get(k), (LinkbaseDocument) this.arrLinkbaseDocument.get(i)) == 1)
								{
									ErrorModel.addErrorCode("xbrl_arc_17", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
								}
								if (((Arcs) arrayList.get(k)).getArcRole().Contains("http://www.xbrl.org/2003/arcrole/requires-element") && arcsValidator.checkRequiresElementArcs((Arcs) arrayList.get(k), (LinkbaseDocument) this.arrLinkbaseDocument.get(i)) == 1)
								{
									ErrorModel.addErrorCode("xbrl_arc_18", hashMap, ((Arcs) arrayList.get(k)).getTo() + "!!" + ((Arcs) arrayList.get(k)).getLinenumber());
								}
							}
						}
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateArcs method of XBRLValidator.");
		}

		// Checks every resource of the selected linkbases: chkType 1/2 gives xbrl_resource_1/_2
		// and chkLabel 1 gives _3, all with the resource label. chkLanguage 1/2 gives _4/_5, and
		// chkUniqueId, checked against the whole linkbase, gives _6; these carry the resource id.
		[LineNumberTable(new byte[]
			{
				164, 5, 116, 145, 135, 127, 12, 165, 60, 134,
				103, 127, 2, 37, 162, 104, 118, 136, 159, 53,
				104, 159, 48, 122, 159, 48, 123, 104, 159, 53,
				104, 159, 48, 127, 12, byte.MaxValue, 48, 44, 244, 60,
				byte.MaxValue, 6, 57, byte.MaxValue, 48, 103, 98, 135, 116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateResources()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateResources method of XBRLValidator ...");
			ResourcesValidator resourcesValidator = new ResourcesValidator(this.localDAO);
			try
			{
				for (int i = 0; i < this.arrLinkbaseDocument.size(); i++)
				{
					if (((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap hashMap = ErrorModel.addFile(((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getFileName(), this.localErrorDetail);
					for (int j = 0; j < ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrExtendedLink().size(); j++)
					{
						java.util.ArrayList arrayList = ((ExtendedLink) ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrExtendedLink().get(j)).getArrResources();
						for (int k = 0; k < arrayList.size(); k++)
						{
							int num = resourcesValidator.chkType((Resources) arrayList.get(k));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_resource_1", hashMap, ((Resources) arrayList.get(k)).getLabel() + "!!" + ((Resources) arrayList.get(k)).getLinenumber());
							}
							else if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_resource_2", hashMap, ((Resources) arrayList.get(k)).getLabel() + "!!" + ((Resources) arrayList.get(k)).getLinenumber());
							}
							if (resourcesValidator.chkLabel((Resources) arrayList.get(k)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_resource_3", hashMap, ((Resources) arrayList.get(k)).getLabel() + "!!" + ((Resources) arrayList.get(k)).getLinenumber());
							}
							// Languages are checked against the shared table from SharedDAO, the
							// same one used for footnotes.
							num = resourcesValidator.chkLanguage((Resources) arrayList.get(k), SharedDAO.getLangDetail());
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_resource_4", hashMap, ((Resources) arrayList.get(k)).getId() + "!!" + ((Resources) arrayList.get(k)).getLinenumber());
							}
							else if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_resource_5", hashMap, ((Resources) arrayList.get(k)).getId() + "!!" + ((Resources) arrayList.get(k)).getLinenumber());
							}
							// Uniqueness is judged across the whole linkbase, not just this
							// extended link.
							if (resourcesValidator.chkUniqueId((Resources) arrayList.get(k), (LinkbaseDocument) this.arrLinkbaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_resource_6", hashMap, ((Resources) arrayList.get(k)).getId() + "!!" + ((Resources) arrayList.get(k)).getLinenumber());
							}
						}
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateResources method of XBRLValidator.");
		}

		// Checks every locator of the selected linkbases. chkType and chkLabel results 1/2 give
		// xbrl_locator_1 to _4, and chkHref 1/2 gives _5/_6. Entries carry the label, except _4,
		// which carries the href.
		[LineNumberTable(new byte[]
			{
				163, 95, 148, 113, 135, 127, 12, 165, 60, 134,
				103, 127, 9, 104, 118, 104, 159, 53, 104, 159,
				48, 118, 104, 159, 53, 104, 159, 48, 118, 104,
				159, 53, 104, 191, 53, 122, byte.MaxValue, 48, 40, 20,
				byte.MaxValue, 6, 57, byte.MaxValue, 48, 105, 98, 135, 116
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateLocator()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateLocator method of XBRLValidator...");
			try
			{
				// Unlike the other methods, the validator is built inside the try, so a Java
				// exception from its constructor is also caught and printed.
				LocatorValidator locatorValidator = new LocatorValidator(this.localDAO);
				for (int i = 0; i < this.arrLinkbaseDocument.size(); i++)
				{
					if (((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					java.util.HashMap hashMap = ErrorModel.addFile(((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getFileName(), this.localErrorDetail);
					for (int j = 0; j < ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrExtendedLink().size(); j++)
					{
						java.util.ArrayList arrayList = ((ExtendedLink) ((LinkbaseDocument) this.arrLinkbaseDocument.get(i)).getArrExtendedLink().get(j)).getArrLocators();
						for (int k = 0; k < ((java.util.List) arrayList).size(); k++)
						{
							int num = locatorValidator.chkType((Locator) ((java.util.List) arrayList).get(k));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_locator_1", hashMap, ((Locator) ((java.util.List) arrayList).get(k)).getLabel() + "!!" + ((Locator) ((java.util.List) arrayList).get(k)).getLinenumber());
							}
							else if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_locator_2", hashMap, ((Locator) ((java.util.List) arrayList).get(k)).getLabel() + "!!" + ((Locator) ((java.util.List) arrayList).get(k)).getLinenumber());
							}
							num = locatorValidator.chkLabel((Locator) ((java.util.List) arrayList).get(k));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_locator_3", hashMap, ((Locator) ((java.util.List) arrayList).get(k)).getLabel() + "!!" + ((Locator) ((java.util.List) arrayList).get(k)).getLinenumber());
							}
							else if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_locator_4", hashMap, ((Locator) ((java.util.List) arrayList).get(k)).getHref() + "!!" + ((Locator) ((java.util.List) arrayList).get(k)).getLinenumber());
							}
							// chkHrefURI runs only when chkHref returned neither 1 nor 2, and a
							// result of 1 gives xbrl_locator_7.
							num = locatorValidator.chkHref((Locator) ((java.util.List) arrayList).get(k));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl_locator_5", hashMap, ((Locator) ((java.util.List) arrayList).get(k)).getLabel() + "!!" + ((Locator) ((java.util.List) arrayList).get(k)).getLinenumber());
							}
							else if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl_locator_6", hashMap, ((Locator) ((java.util.List) arrayList).get(k)).getLabel() + "!!" + ((Locator) ((java.util.List) arrayList).get(k)).getLinenumber());
							}
							else if (locatorValidator.chkHrefURI((Locator) ((java.util.List) arrayList).get(k)) == 1)
							{
								ErrorModel.addErrorCode("xbrl_locator_7", hashMap, ((Locator) ((java.util.List) arrayList).get(k)).getLabel() + "!!" + ((Locator) ((java.util.List) arrayList).get(k)).getLinenumber());
							}
						}
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateLocator method of XBRLValidator.");
		}

		// Returns true when the type string contains one of the listed xbrli numeric item types.
		// The match is by substring with the prefix included, so "xbrli:monetaryItemType" passes,
		// while "xbrli:stringItemType" and an unprefixed "monetaryItemType" do not. A null
		// argument throws.
		[LineNumberTable(new byte[]
			{
				164, 72, 127, 1, 127, 2, 127, 1, 127, 0,
				97, 127, 0, 97, 127, 0, 97, 127, 0, 97,
				127, 0, 97, 127, 0, 97, 127, 0, 97, 127,
				0, 97, 127, 0, 97, 127, 0, 97, 127, 0,
				97, 127, 1, 127, 1, 127, 1, 127, 1, 123,
				127, 1, 98
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isNumeric(string ele_typ)
		{
			return ele_typ.Contains("xbrli:monetaryItemType") || ele_typ.Contains("xbrli:sharesItemType") || ele_typ.Contains("xbrli:decimalItemType") || ele_typ.Contains("xbrli:floatItemType") || ele_typ.Contains("xbrli:doubleItemType") || ele_typ.Contains("xbrli:pureItemType") || ele_typ.Contains("xbrli:integerItemType") || ele_typ.Contains("xbrli:nonPositiveIntegerItemType") || ele_typ.Contains("xbrli:negativeIntegerItemType") || ele_typ.Contains("xbrli:longItemType") || ele_typ.Contains("xbrli:intItemType") || ele_typ.Contains("xbrli:shortItemType") || ele_typ.Contains("xbrli:byteItemType") || ele_typ.Contains("xbrli:nonNegativeIntegerItemType") || ele_typ.Contains("xbrli:unsignedLongItemType") || ele_typ.Contains("xbrli:unsignedIntItemType") || ele_typ.Contains("xbrli:unsignedShortItemType") || ele_typ.Contains("xbrli:unsignedByteItemType") || ele_typ.Contains("xbrli:positiveIntegerItemType") || ele_typ.Contains("xbrli:fractionItemType");
		}

		// Creates the class logger once, before any instance is built.
		[LineNumberTable(new byte[]
			{
				14, 239, 61
			})]
		static XBRLValidator()
		{
			XBRLValidator.XbrlValidatorLogger = Logger.getLogger(ClassLiteral<XBRLValidator>.Value);
		}

		// Thread entry point: prints the start and end times as whole seconds since the epoch
		// around startValidation, then sets the DAO's xbrl flag. A non-Java exception rethrown by
		// one of the checks would leave the flag unset.
		[LineNumberTable(new byte[]
			{
				53, 116, 127, 11, 102, 108, 127, 11, 148
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void run()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering run method of XBRLValidator");
			// Dividing currentTimeMillis by 1000 truncates to whole seconds.
			java.lang.System.@out.println("XBRL Validation start: " + java.lang.System.currentTimeMillis() / 1000L);
			this.startValidation();
			// The flag is set only after every check group has returned.
			this.localDAO.setXbrl(true);
			java.lang.System.@out.println("XBRL Validation end: " + java.lang.System.currentTimeMillis() / 1000L);
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting run method of XBRLValidator");
		}

		// Checks the linkbaseRefs declared in every schema, with no flag or IMPORT filter. chkhref
		// 1/2, chktype 1/2 and chkarcrole 1 give xbrl__xsd_linkbaseref_1 to _5, each with
		// "linkbaseRef!!" and the line.
		[LineNumberTable(new byte[]
			{
				162, 35, 116, 139, 103, 119, 118, 38, 166, 102,
				104, 117, 104, 159, 23, 104, 191, 18, 117, 104,
				191, 23, 104, 191, 18, 121, byte.MaxValue, 18, 45, 243,
				92, 244, 30, byte.MaxValue, 48, 102, 98, 135
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateSchemaLinkbaseRef()
		{
			XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Entering validateInstanceLinkbaseRef method of XBRLValidator...");
			LinkBaseRefValidator linkBaseRefValidator = new LinkBaseRefValidator();
			try
			{
				for (int i = 0; i < this.arrSchemaDocument.size(); i++)
				{
					java.util.List arrayList = ((SchemaDocument) this.arrSchemaDocument.get(i)).getArrlinkBaseRef();
					// A file entry is added for every schema, even one without linkbaseRefs.
					java.util.HashMap hashMap = ErrorModel.addFile(((SchemaDocument) this.arrSchemaDocument.get(i)).getFileName(), this.localErrorDetail);
					if (arrayList != null)
					{
						for (int j = 0; j < arrayList.size(); j++)
						{
							int num = linkBaseRefValidator.chkhref((LinkBaseRef) arrayList.get(j));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl__xsd_linkbaseref_1", hashMap, "linkbaseRef!!" + ((LinkBaseRef) arrayList.get(j)).getLinenumber());
							}
							else if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl__xsd_linkbaseref_2", hashMap, "linkbaseRef!!" + ((LinkBaseRef) arrayList.get(j)).getLinenumber());
							}
							num = linkBaseRefValidator.chktype((LinkBaseRef) arrayList.get(j));
							if (num == 1)
							{
								ErrorModel.addErrorCode("xbrl__xsd_linkbaseref_3", hashMap, "linkbaseRef!!" + ((LinkBaseRef) arrayList.get(j)).getLinenumber());
							}
							else if (num == 2)
							{
								ErrorModel.addErrorCode("xbrl__xsd_linkbaseref_4", hashMap, "linkbaseRef!!" + ((LinkBaseRef) arrayList.get(j)).getLinenumber());
							}
							if (linkBaseRefValidator.chkarcrole((LinkBaseRef) arrayList.get(j)) == 1)
							{
								ErrorModel.addErrorCode("xbrl__xsd_linkbaseref_5", hashMap, "linkbaseRef!!" + ((LinkBaseRef) arrayList.get(j)).getLinenumber());
							}
						}
						// This message is logged after each schema with a non-null list, so it can
						// appear several times in one call.
						XBRLValidator.XbrlValidatorLogger.log((Level) org.apache.log4j.Level.INFO, (object) "Exiting validateInstanceLinkbaseRef method of XBRLValidator.");
					}
				}
			}
			catch (System.Exception exception_)
			{
				java.lang.Exception exception;
				// As in the other methods, a Java exception ends the schema loop early and is
				// printed; other throwables propagate.
				if ((object)(exception = ikvm.runtime.Util.mapException(exception_) as java.lang.Exception) == null)
				{
					throw;
				}
				java.lang.Exception exception2 = exception;
				exception2.printStackTrace();
			}
		}
	}
}
