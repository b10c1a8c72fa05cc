/*
 * Runs a fixed sequence of US-GAAP rule checks over parsed linkbase documents, schema documents
 * and, when present, an instance document, and records each failure as a numbered error code under
 * the file it came from. startValidation sets the order: the linkbase and schema checks always
 * run, and the schema-ref, context, unit, footnote, element and root checks run only when an
 * instance document is set. Each check shown here loops over the shared document lists and skips
 * flagged documents unless localDAO reports an import. It gets a per-file TreeMap from
 * ErrorModel.addFile, backed by localErrorDetail, and adds codes whose detail string reads
 * value!!linenumber. Some checks catch exceptions, print them and stop that check without failing
 * the run.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.brarozo.xbrl.validator.process
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {
		"java.lang.Runnable"
	})]
	public partial class USGAAPValidator : java.lang.Object, java.lang.Runnable
	{
		// Entry point for one run. All results accumulate in localErrorDetail, so the order below
		// only decides the order in which files and codes are added.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			85,
			141,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			102,
			139,
			134,
			102,
			134,
			134,
			134,
			198
		})]
		public virtual void startValidation()
		{
			// List.remove(Object) drops only the first null entry, if one exists; the loops below
			// cast and dereference every remaining entry of linkBaseDocument.
			this.linkBaseDocument.remove(null);
			this.arcroleRefValidation();
			this.roleRefValidation();
			this.linkbaseDocumentValidation();
			this.arcroletypeValidation();
			this.xsdElementValidation();
			this.rootElementValidation();
			this.resourceValidation();
			this.arcsValidation();
			this.extendedlinkValidation();
			this.linkbaseRefValidation();
			this.roleTypeValidation();
			this.importValidation();
			// A run with only schemas and linkbases leaves instanceDocument null, so none of the
			// instance checks run.
			if (this.instanceDocument != null)
			{
				this.schemaRefValidation();
				this.contextValidation();
				this.unitValidation();
				this.footnoteValidation();
				this.insElementValidation();
				this.validateRoot();
			}
		}

		// For each eligible linkbase, tests every arcroleRef twice: its href through
		// chkUSGAAPhref, and the whole arcroleRef through ArcroleRefValidator.chkUSGAAPArcrole. A
		// return of 1 marks a failure. The two tests are independent, so one arcroleRef can
		// collect both 60306 and 60906.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			163,
			185,
			113,
			103,
			127,
			12,
			133,
			123,
			38,
			134,
			119,
			104,
			126,
			159,
			46,
			121,
			255,
			46,
			59,
			243,
			57,
			245,
			81
		})]
		public virtual void arcroleRefValidation()
		{
			com.brarozo.xbrl.validator.ElementValidators.ArcroleRefValidator arcroleRefValidator = new com.brarozo.xbrl.validator.ElementValidators.ArcroleRefValidator(this.localDAO);
			for (int i = 0; i < this.linkBaseDocument.size(); i++)
			{
				// A flagged document is validated only when localDAO is in import mode; otherwise
				// it is skipped before its file entry is requested.
				if (((com.brarozo.xbrl.validator.dao.LinkbaseDocument)this.linkBaseDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
				{
					continue;
				}
				// The file name is HTML-escaped before it becomes the key, so "a&b.xml" is stored
				// as "a&amp;b.xml". Every check that escapes the same name reaches the same
				// per-file map.
				java.util.TreeMap treeMap = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(((com.brarozo.xbrl.validator.dao.LinkbaseDocument)this.linkBaseDocument.get(i)).getFileName()), this.localErrorDetail);
				java.util.ArrayList arrArcRoleRef = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument)this.linkBaseDocument.get(i)).getArrArcRoleRef();
				for (int j = 0; j < arrArcRoleRef.size(); j++)
				{
					if (this.chkUSGAAPhref(((com.brarozo.xbrl.validator.dao.ArcRoleRef)arrArcRoleRef.get(j)).getHref()) == 1)
					{
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60306", treeMap, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.ArcRoleRef)arrArcRoleRef.get(j)).getHref()).append("!!").append(((com.brarozo.xbrl.validator.dao.ArcRoleRef)arrArcRoleRef.get(j)).getLinenumber()).toString());
					}
					if (arcroleRefValidator.chkUSGAAPArcrole((com.brarozo.xbrl.validator.dao.ArcRoleRef)arrArcRoleRef.get(j)) == 1)
					{
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60906", treeMap, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.ArcRoleRef)arrArcRoleRef.get(j)).getHref()).append("!!").append(((com.brarozo.xbrl.validator.dao.ArcRoleRef)arrArcRoleRef.get(j)).getLinenumber()).toString());
					}
				}
			}
		}

		// Applies the same href test to roleRef entries and reports failures under 60306, the code
		// arcroleRefValidation uses for hrefs.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			163,
			206,
			103,
			127,
			12,
			133,
			123,
			38,
			134,
			119,
			103,
			125,
			31,
			44,
			237,
			57,
			245,
			79
		})]
		public virtual void roleRefValidation()
		{
			for (int i = 0; i < this.linkBaseDocument.size(); i++)
			{
				if (((com.brarozo.xbrl.validator.dao.LinkbaseDocument)this.linkBaseDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
				{
					continue;
				}
				java.util.TreeMap treeMap = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(((com.brarozo.xbrl.validator.dao.LinkbaseDocument)this.linkBaseDocument.get(i)).getFileName()), this.localErrorDetail);
				java.util.ArrayList arrRoleref = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument)this.linkBaseDocument.get(i)).getArrRoleref();
				for (int j = 0; j < arrRoleref.size(); j++)
				{
					if (this.chkUSGAAPhref(((com.brarozo.xbrl.validator.dao.RoleRef)arrRoleref.get(j)).getHref()) == 1)
					{
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60306", treeMap, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.RoleRef)arrRoleref.get(j)).getHref()).append("!!").append(((com.brarozo.xbrl.validator.dao.RoleRef)arrRoleref.get(j)).getLinenumber()).toString());
					}
				}
			}
		}

		// Adds code 60311, with an empty detail, for each eligible linkbase whose
		// isIsbaseAttribute is true.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			166,
			136,
			140,
			103,
			127,
			12,
			133,
			123,
			38,
			230,
			69,
			123,
			240,
			54,
			255,
			46,
			87,
			97,
			134
		})]
		public virtual void linkbaseDocumentValidation()
		{
			new com.brarozo.xbrl.validator.ElementValidators.LinkBaseDocumentValidator(this.localDAO);
			try
			{
				for (int i = 0; i < this.linkBaseDocument.size(); i++)
				{
					if (((com.brarozo.xbrl.validator.dao.LinkbaseDocument)this.linkBaseDocument.get(i)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					java.util.TreeMap treeMap = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(((com.brarozo.xbrl.validator.dao.LinkbaseDocument)this.linkBaseDocument.get(i)).getFileName()), this.localErrorDetail);
					if (((com.brarozo.xbrl.validator.dao.LinkbaseDocument)this.linkBaseDocument.get(i)).isIsbaseAttribute())
					{
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60311", treeMap, "");
					}
				}
			}
			catch (global::System.Exception ex)
			{
				// The caught .NET exception is mapped to its Java form. Anything that is not a
				// java.lang.Exception is rethrown. A Java exception is printed, and the remaining
				// linkbases are not checked by this method.
				java.lang.Exception javaException = global::ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (javaException == null)
				{
					throw;
				}
				javaException.printStackTrace();
			}
		}

		// Walks the eligible schema documents and checks each arcroleType. It adds 60713 or 60715
		// when the URI or the definition check returns 1. It adds 60714 when a non-null arcroleURI
		// fails chkUSGAAParcRoleType, which receives the whole schemaDoc list so it can look
		// across schemas. Each non-empty definition string containing characters reported by
		// isValidateASCII adds 5020101.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			165,
			173,
			116,
			107,
			128,
			103,
			127,
			12,
			165,
			119,
			127,
			8,
			104,
			127,
			11,
			191,
			46,
			121,
			159,
			46,
			127,
			13,
			127,
			4,
			38,
			101,
			102,
			124,
			63,
			55,
			197,
			104,
			127,
			14,
			127,
			6,
			109,
			255,
			46,
			60,
			255,
			5,
			49,
			243,
			57,
			255,
			48,
			98,
			98,
			135
		})]
		public virtual void arcroletypeValidation()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering linkbaseRefValidation method ");
			com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator arcRoleTypeValidator = new com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator();
			try
			{
				for (int i = 0; i < this.schemaDoc.size(); i++)
				{
					if (((com.brarozo.xbrl.validator.dao.SchemaDocument)this.schemaDoc.get(i)).isFlag() && !this.localDAO.isIMPORT())
					{
						continue;
					}
					java.util.List arrArcRoleType = ((com.brarozo.xbrl.validator.dao.SchemaDocument)this.schemaDoc.get(i)).getArrArcRoleType();
					java.util.TreeMap treeMap = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(((com.brarozo.xbrl.validator.dao.SchemaDocument)this.schemaDoc.get(i)).getFileName()), this.localErrorDetail);
					for (int j = 0; j < arrArcRoleType.size(); j++)
					{
						if (arcRoleTypeValidator.chkUSGAAParcroleURI((com.brarozo.xbrl.validator.dao.ArcRoleType)arrArcRoleType.get(j), (com.brarozo.xbrl.validator.dao.SchemaDocument)this.schemaDoc.get(i)) == 1)
						{
							com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60713", treeMap, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.ArcRoleType)arrArcRoleType.get(j)).getId()).append("!!").append(((com.brarozo.xbrl.validator.dao.ArcRoleType)arrArcRoleType.get(j)).getLinenumber()).toString());
						}
						if (arcRoleTypeValidator.chkUSGAAParcroletypedefinition((com.brarozo.xbrl.validator.dao.ArcRoleType)arrArcRoleType.get(j)) == 1)
						{
							com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60715", treeMap, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.ArcRoleType)arrArcRoleType.get(j)).getId()).append("!!").append(((com.brarozo.xbrl.validator.dao.ArcRoleType)arrArcRoleType.get(j)).getLinenumber()).toString());
						}
						// The null check on getArcRoleURI keeps chkUSGAAParcRoleType from running
						// for types without a URI. Unlike the two codes above, the 60714 detail
						// carries the URI rather than the id.
						if (((com.brarozo.xbrl.validator.dao.ArcRoleType)((com.brarozo.xbrl.validator.dao.SchemaDocument)this.schemaDoc.get(i)).getArrArcRoleType().get(j)).getArcRoleURI() != null && arcRoleTypeValidator.chkUSGAAParcRoleType((com.brarozo.xbrl.validator.dao.ArcRoleType)((com.brarozo.xbrl.validator.dao.SchemaDocument)this.schemaDoc.get(i)).getArrArcRoleType().get(j), this.schemaDoc) == 1)
						{
							com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60714", treeMap, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.ArcRoleType)((com.brarozo.xbrl.validator.dao.SchemaDocument)this.schemaDoc.get(i)).getArrArcRoleType().get(j)).getArcRoleURI()).append("!!").append(((com.brarozo.xbrl.validator.dao.ArcRoleType)((com.brarozo.xbrl.validator.dao.SchemaDocument)this.schemaDoc.get(i)).getArrArcRoleType().get(j)).getLinenumber()).toString());
						}
						for (int k = 0; k < ((com.brarozo.xbrl.validator.dao.ArcRoleType)arrArcRoleType.get(j)).getDefinition().size(); k++)
						{
							// Empty definition strings are not checked for ASCII.
							if (!((string)((com.brarozo.xbrl.validator.dao.ArcRoleType)arrArcRoleType.get(j)).getDefinition().get(k)).Equals(""))
							{
								java.util.HashSet nonAscii = CommonValidator.isValidateASCII((string)((com.brarozo.xbrl.validator.dao.ArcRoleType)arrArcRoleType.get(j)).getDefinition().get(k));
								if (nonAscii.size() > 0)
								{
									// The detail appends the whole definition collection, not
									// entry k. A type with two non-ASCII definitions therefore
									// gets two 5020101 entries with identical detail text.
									com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("5020101", treeMap, new java.lang.StringBuilder().append(((com.brarozo.xbrl.validator.dao.ArcRoleType)arrArcRoleType.get(j)).getDefinition()).append("!!").append(((com.brarozo.xbrl.validator.dao.ArcRoleType)arrArcRoleType.get(j)).getLinenumber()).toString());
								}
							}
						}
					}
				}
			}
			catch (global::System.Exception ex)
			{
				// Same handling as in linkbaseDocumentValidation: a Java exception is printed and
				// the rest of the schemas are left unchecked, and any other exception propagates.
				java.lang.Exception javaException = global::ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (javaException == null)
				{
					throw;
				}
				javaException.printStackTrace();
			}
		}

		// Keyed by String with Integer values, as its declared generic signature states.
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
		private java.util.HashMap uriList;

		// Supplies isIMPORT, which decides whether flagged documents are validated. It is also
		// handed to the element validators that need it.
		private com.brarozo.xbrl.validator.dao.LocalDAO localDAO;

		// Schema documents checked by arcroletypeValidation, indexed in step with the loop
		// counter.
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;")]
		private java.util.List schemaDoc;

		// When null, startValidation runs only the linkbase and schema checks.
		private com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument;

		// Linkbase documents read by the linkbase checks. Its first null entry is removed at the
		// start of startValidation.
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;")]
		private java.util.List linkBaseDocument;

		// Shared error store passed to ErrorModel.addFile, which returns the TreeMap for each
		// file.
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private java.util.HashMap localErrorDetail;

		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private java.util.HashMap qualityCheckErrorDetail;

		// One logger per class, shared by all instances and set once in the static constructor.
		private static org.apache.log4j.Logger logger;
		static USGAAPValidator()
		{
			logger = org.apache.log4j.Logger.getLogger(typeof(USGAAPValidator));
		}
	}
}
