/*
 * Runs the opening XBRL checks for one loaded filing. The constructor copies the instance, schema
 * and linkbase documents out of a LocalDAO and gets error maps for three categories. run wraps
 * startValidation with timing output and then sets the DAO's XBRL flag, while startValidation uses
 * the DAO's flags to decide which checks to call. The checks shown here cover the instance root,
 * its schemaRef elements and its linkbaseRef elements. Each one looks up the file's error bucket
 * with ErrorModel.addFile and records codes with ErrorModel.addErrorCode instead of throwing, and
 * Java-side exceptions inside a check are printed and swallowed so later checks still run.
 */
using System;
namespace com.brarozo.xbrl.validator.process
{
	[global::IKVM.Attributes.Implements(new string[] { "java.lang.Runnable" })]
	public partial class XBRLValidator : global::java.lang.Object
		, global::java.lang.Runnable
	{
		// Shared by every instance of the class and used for the INFO entry and exit messages.
		private static global::org.apache.log4j.Logger XbrlValidatorLogger;

		// Taken once in the constructor, so the checks read this object and do not ask the DAO
		// again.
		private global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument = null;

		// Schema documents copied from the DAO at construction; the Signature attribute records
		// the element type the untyped list holds.
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;")]
		private global::java.util.List arrSchemaDocument = null;

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;")]
		private global::java.util.List arrLinkbaseDocument = null;

		private global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO = null;

		// Map returned by ErrorModel for the "XBRL" category; each error code in these checks goes
		// into a per-file bucket taken from it.
		[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private global::java.util.HashMap localErrorDetail = null;

		// Counterparts of the XBRL map for the "MCA" and "USGAAP" categories, built from the same
		// DAO error detail.
		[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private global::java.util.HashMap localErrorDetailMCA = null;

		[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private global::java.util.HashMap localErrorDetailUSGGAP = null;

		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 166, 51, 127, 1, 127, 2, 127, 1, 127, 0, 97, 127, 0, 97, 127, 0, 97, 127, 0, 97, 127, 0, 97, 127, 0, 97, 127, 0, 97, 127, 0, 97, 
127, 0, 97, 127, 0, 97, 127, 1, 127, 1, 127, 1, 127, 1, 127, 1, 127, 1, 127, 0, 97, 127, 1, 127, 1, 127, 1, 127, 1, 127, 
1, 127, 1, 127, 1, 127, 1, 127, 1, 127, 0, 98 })]
		public static bool isNumeric(string ele_typ)
		
		{
			// Returns true when the type text contains any listed xbrli or num item-type name as a
			// substring. For example, "xbrli:monetaryItemType" gives true and
			// "xbrli:stringItemType" gives false. The prefix must be written exactly as listed, so
			// a type under another prefix does not match. A null argument throws
			// NullReferenceException.
			return ele_typ.Contains("xbrli:monetaryItemType") || ele_typ.Contains("xbrli:sharesItemType") || ele_typ.Contains("xbrli:decimalItemType")
				|| ele_typ.Contains("xbrli:floatItemType") || ele_typ.Contains("xbrli:doubleItemType") || ele_typ.Contains("xbrli:pureItemType")
				|| ele_typ.Contains("xbrli:integerItemType") || ele_typ.Contains("xbrli:nonPositiveIntegerItemType") || ele_typ.Contains("xbrli:negativeIntegerItemType")
				|| ele_typ.Contains("xbrli:longItemType") || ele_typ.Contains("xbrli:intItemType") || ele_typ.Contains("xbrli:shortItemType")
				|| ele_typ.Contains("xbrli:byteItemType") || ele_typ.Contains("xbrli:nonNegativeIntegerItemType") || ele_typ.Contains("xbrli:unsignedLongItemType")
				|| ele_typ.Contains("xbrli:unsignedIntItemType") || ele_typ.Contains("xbrli:unsignedShortItemType") || ele_typ.Contains("xbrli:unsignedByteItemType")
				|| ele_typ.Contains("xbrli:positiveIntegerItemType") || ele_typ.Contains("xbrli:fractionItemType") || ele_typ.Contains("num:percentItemType")
				|| ele_typ.Contains("num:perShareItemType") || ele_typ.Contains("num:areaItemType") || ele_typ.Contains("num:volumeItemType")
				|| ele_typ.Contains("num:massItemType") || ele_typ.Contains("num:weightItemType") || ele_typ.Contains("num:energyItemType")
				|| ele_typ.Contains("num:powerItemType") || ele_typ.Contains("num:lengthItemType") || ele_typ.Contains("num:memoryItemType");
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 46, 232, 45, 167, 167, 231, 78, 103, 108, 108, 108, 118, 118, 118, 116 })]
		public XBRLValidator(global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			// The DAO must already be loaded, because each getter result below is stored as it is
			// returned.
			this.localDAO = localDAO;
			this.instanceDocument = localDAO.getInstanceDocument();
			this.arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
			this.arrSchemaDocument = localDAO.getArrSchemaDocument();
			// All three categories are built from the same getErrorDetail object, and only the
			// category key differs.
			this.localErrorDetail = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
			this.localErrorDetailMCA = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("MCA", localDAO.getErrorDetail());
			this.localErrorDetailUSGGAP = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
			XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting Constructor method of XBRLValidator");
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 63, 116, 127, 11, 102, 108, 127, 11, 148 })]
		public virtual void run()
		
		{
			XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering run method of XBRLValidator");
			// Prints epoch seconds to standard output, because integer division drops the
			// milliseconds; 5250 ms prints as 5.
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder("XBRL Validation start: ").append(global::java.lang.System.currentTimeMillis() / 1000L).toString());
			this.startValidation();
			// Set only after startValidation returns; if an exception escapes it, this line and
			// the end timestamp are skipped.
			this.localDAO.setXbrl(true);
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder("XBRL Validation end: ").append(global::java.lang.System.currentTimeMillis() / 1000L).toString());
			XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting run method of XBRLValidator");
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 76, 116, 112, 102, 102, 102, 102, 102, 102, 102, 203, 144, 134, 134, 134, 134, 134, 134, 134, 230, 69, 144, 
134, 134, 134, 134, 134, 134, 134, 134, 134, 134, 230, 69, 116 })]
		public virtual void startValidation()
		
		{
			XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering startValidation method of XBRLValidator");
			// In instance mode the instance checks run without a null test, so the instance
			// document must exist.
			if (this.localDAO.isInstance())
			{
				this.validateRoot();
				this.validateSchemaRef();
				this.validateInstanceLinkbaseRef();
				this.validateContext();
				this.validateUnit();
				this.validateFootNoteLink();
				this.validateInsElement();
				this.validateTuple();
			}
			else
			{
				// Outside instance mode the instance checks run only when the DAO currently holds
				// an instance document, although the checks themselves read the field captured in
				// the constructor.
				if (this.localDAO.getInstanceDocument() != null)
				{
					this.validateRoot();
					this.validateSchemaRef();
					this.validateInstanceLinkbaseRef();
					this.validateContext();
					this.validateUnit();
					this.validateFootNoteLink();
					this.validateInsElement();
					this.validateTuple();
				}
				// Taxonomy-level checks on schemas and linkbases are skipped for inline XBRL, and
				// are run in this fixed order otherwise.
				if (!this.localDAO.isIxbrl())
				{
					this.validateArcRoleType();
					this.validatearcRoleRef();
					this.validateRoleType();
					this.validateXsdElement();
					this.validateLinkBaseId();
					this.validateRoleRef();
					this.validateExtendedLink();
					this.validateArcs();
					this.validateResources();
					this.validateLocator();
					this.validateSchemaLinkbaseRef();
				}
			}
			XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting startValidation method of XBRLValidator");
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 166, 35, 124, 159, 6, 112, 144, 112, 191, 56, 97, 166 })]
		public virtual void validateRoot()
		
		{
			// The escaped file name is the bucket key; for example, "a&b.xml" becomes
			// "a&amp;b.xml" before the lookup.
			global::java.util.TreeMap local = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), localErrorDetail);
			// The child-order test runs only when at least one schemaRef exists. A missing
			// schemaRef is reported separately by validateSchemaRef as xbrl_primary_1.
			if (this.instanceDocument.getArrSchemaRef() != null && this.instanceDocument.getArrSchemaRef().size() != 0)
			{
				try
				{
					// Both codes depend on the same isFirstChild flag, so when it is false both
					// xbrl_primary_2 and xbrl_primary_3 are recorded with the detail "schemaRef".
					if (!this.instanceDocument.isFirstChild())
					{
						global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_primary_2", local, "schemaRef");
					}
					if (!this.instanceDocument.isFirstChild())
					{
						global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_primary_3", local, "schemaRef");
					}
				}
				catch (global::System.Exception e)
				{
					global::System.Exception ex;
					// The exception is first mapped to its Java form. If the result is not a
					// java.lang.Exception it is rethrown; otherwise its stack trace is printed and
					// the method returns normally.
					if ((ex = (global::System.Exception)(e is global::java.lang.Exception ? e : (object)global::ikvm.runtime.Util.mapException(e))) as global::java.lang.Exception == null)
					{
						throw;
					}
					global::java.lang.Throwable.instancehelper_printStackTrace(ex);
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 239, 116, 113, 102, 108, 156, 96, 209, 213, 168, 117, 136, 191, 23, 136, 191, 18, 117, 104, 191, 18, 156, 
104, 255, 18, 42, 255, 61, 93, 98, 135, 116 })]
		public virtual void validateSchemaRef()
		
		{
			XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering validateSchemaRef method of XBRLValidator...");
			// This validator gets the DAO, unlike the linkbaseRef validator below, which is built
			// with no arguments.
			global::com.brarozo.xbrl.validator.ElementValidators.SchemaRefValidator schemaRefValidator = new global::com.brarozo.xbrl.validator.ElementValidators.SchemaRefValidator(this.localDAO);
			// One SchemaDocument is created per call and passed to chkFileType on every loop
			// iteration, so all schemaRefs in the loop share it.
			global::com.brarozo.xbrl.validator.dao.SchemaDocument schemaDocument = new global::com.brarozo.xbrl.validator.dao.SchemaDocument();
			global::java.util.List xbrlArrSchemaRef = this.instanceDocument.getArrSchemaRef();
			global::java.util.TreeMap local = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), localErrorDetail);
			try
			{
				// A null list and an empty list are treated the same way, each producing
				// xbrl_primary_1.
				if (xbrlArrSchemaRef != null && xbrlArrSchemaRef.size() != 0)
				{
					for (int i = 0; i < xbrlArrSchemaRef.size(); i++)
					{
						// chkType returning 1 gives xbrl_schemaref_3 and returning 2 gives
						// xbrl_schemaref_4; any other value records nothing. The detail is
						// "schemaRef!!" plus the element's line number, for example
						// "schemaRef!!12".
						int returnValue = schemaRefValidator.chkType((global::com.brarozo.xbrl.validator.dao.SchemaRef)xbrlArrSchemaRef.@get(i));
						if (returnValue == 1)
						{
							global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_schemaref_3", local, new global::java.lang.StringBuilder("schemaRef!!").append(((global::com.brarozo.xbrl.validator.dao.SchemaRef)xbrlArrSchemaRef.@get(i)).getLinenumber()).toString());
						}
						else if (returnValue == 2)
						{
							global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_schemaref_4", local, new global::java.lang.StringBuilder("schemaRef!!").append(((global::com.brarozo.xbrl.validator.dao.SchemaRef)xbrlArrSchemaRef.@get(i)).getLinenumber()).toString());
						}
						// The same variable is reused for the role check, where only a result of 1
						// records xbrl_2.1_4.2.4.
						returnValue = schemaRefValidator.chkRole((global::com.brarozo.xbrl.validator.dao.SchemaRef)xbrlArrSchemaRef.@get(i));
						if (returnValue == 1)
						{
							global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_2.1_4.2.4", local, new global::java.lang.StringBuilder("schemaRef!!").append(((global::com.brarozo.xbrl.validator.dao.SchemaRef)xbrlArrSchemaRef.@get(i)).getLinenumber()).toString());
						}
						// Only a result of 1 from the file-type check records xbrl_schemaref_5.
						returnValue = schemaRefValidator.chkFileType((global::com.brarozo.xbrl.validator.dao.SchemaRef)xbrlArrSchemaRef.@get(i), this.localDAO, schemaDocument);
						if (returnValue == 1)
						{
							global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_schemaref_5", local, new global::java.lang.StringBuilder("schemaRef!!").append(((global::com.brarozo.xbrl.validator.dao.SchemaRef)xbrlArrSchemaRef.@get(i)).getLinenumber()).toString());
						}
					}
				}
				else
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_primary_1", local, "schemaRef");
				}
			}
			catch (global::System.Exception e)
			{
				global::System.Exception ex;
				// Same exception handling as in validateRoot. A swallowed exception ends the loop
				// early, so later schemaRefs go unchecked.
				if ((ex = (global::System.Exception)(e is global::java.lang.Exception ? e : (object)global::ikvm.runtime.Util.mapException(e))) as global::java.lang.Exception == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			// Still logged after a swallowed exception, but not when the exception is rethrown.
			XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting validateSchemaRef method of XBRLValidator.");
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 38, 116, 107, 108, 156, 102, 231, 74, 116, 136, 191, 22, 136, 191, 17, 152, 255, 17, 41, 240, 93, 191, 
62, 98, 135 })]
		public virtual void validateInstanceLinkbaseRef()
		
		{
			XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering validateInstanceLinkbaseRef method of XBRLValidator...");
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator linkBaseRefValidator = new global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator();
			global::java.util.List xbrlArrLinkBaseRef = this.instanceDocument.getArrLinkBaseRef();
			global::java.util.TreeMap local = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), localErrorDetail);
			try
			{
				// A null list records no error, and an empty list simply skips the loop.
				if (xbrlArrLinkBaseRef != null)
				{
					for (int i = 0; i < xbrlArrLinkBaseRef.size(); i++)
					{
						// chkType returning 1 gives xbrl_linkbaseref_3 and returning 2 gives
						// xbrl_linkbaseref_4. The detail follows the form "linkbaseRef!!" plus the
						// line number.
						int returnValue = linkBaseRefValidator.chkType((global::com.brarozo.xbrl.validator.dao.LinkBaseRef)xbrlArrLinkBaseRef.@get(i));
						if (returnValue == 1)
						{
							global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_linkbaseref_3", local, new global::java.lang.StringBuilder("linkbaseRef!!").append(((global::com.brarozo.xbrl.validator.dao.LinkBaseRef)xbrlArrLinkBaseRef.@get(i)).getLinenumber()).toString());
						}
						else if (returnValue == 2)
						{
							global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_linkbaseref_4", local, new global::java.lang.StringBuilder("linkbaseRef!!").append(((global::com.brarozo.xbrl.validator.dao.LinkBaseRef)xbrlArrLinkBaseRef.@get(i)).getLinenumber()).toString());
						}
						// The arcrole check runs for every linkbaseRef whatever chkType returned,
						// and a result of 1 records xbrl_linkbaseref_5.
						if (linkBaseRefValidator.chkArcRole((global::com.brarozo.xbrl.validator.dao.LinkBaseRef)xbrlArrLinkBaseRef.@get(i)) == 1)
						{
							global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_linkbaseref_5", local, new global::java.lang.StringBuilder("linkbaseRef!!").append(((global::com.brarozo.xbrl.validator.dao.LinkBaseRef)xbrlArrLinkBaseRef.@get(i)).getLinenumber()).toString());
						}
					}
					// This exit message is logged only when the list is non-null and the loop
					// finishes without an exception.
					XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting validateInstanceLinkbaseRef method of XBRLValidator.");
				}
			}
			catch (global::System.Exception e)
			{
				global::System.Exception ex;
				// Same exception handling as in the other checks: Java exceptions are printed and
				// swallowed, and anything else is rethrown.
				if ((ex = (global::System.Exception)(e is global::java.lang.Exception ? e : (object)global::ikvm.runtime.Util.mapException(e))) as global::java.lang.Exception == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
		}
	}
}
