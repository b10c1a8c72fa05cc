/*
 * Runs inline XBRL checks on the instance document held by a LocalDAO and records what it finds as
 * error codes under an "IXBRL" error type. The constructor takes the schema documents, linkbase
 * documents, instance document and shared error detail from the DAO. The run method is the
 * Runnable entry point: it calls startValidation, which prints start and end timestamps and runs
 * insElementValidation only when an instance document is present. insElementValidation gets a
 * per-file error map from ErrorModel.addFile and appends codes to it. Whether startValidation
 * returns or throws an Exception, run then sets the DAO's edgar flag to true.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;

namespace com.brarozo.xbrl.validator.process
{
	/// <summary>
	/// Implementing java.lang.Runnable lets an instance be passed wherever a Runnable is expected,
	/// with run as its entry point.
	/// </summary>
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.lang.Runnable" })]
	public class IxbrlValidator : global::java.lang.Object, global::java.lang.Runnable
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 76, 127, 11, 107, 198, 127, 11 })]
		public virtual void startValidation()
		{
			global::java.io.PrintStream @out = global::java.lang.System.@out;
			// Dividing by 1000L truncates milliseconds to whole seconds, so 12,345 ms prints as
			// 12.
			@out.println(new global::java.lang.StringBuilder().append("IXBRL Validation start ").append(global::java.lang.System.currentTimeMillis() / 1000L).toString());
			// With no instance document, only the two timestamp lines are printed and no error
			// codes are recorded.
			if (instanceDocument != null)
			{
				insElementValidation();
			}
			@out = global::java.lang.System.@out;
			@out.println(new global::java.lang.StringBuilder().append("IXBRL Validation end ").append(global::java.lang.System.currentTimeMillis() / 1000L).toString());
		}

		// Exceptions in the body are printed and swallowed, so the exit log line still runs and
		// callers never see the failure. A failure partway through keeps the codes already added
		// and skips the remaining checks.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 86, 180, 113, 108, 108, 119, 96, 103, 96, 96, 104, 159, 12, 126, 114, 213, 108, 106, 127, 7, 237, 52, 243, 86, 114, 144, 114, 144, 114, 144, 114, 144, 114, 144, 114, 114, 208, 114, 114, 240, 69, 114, 144, 114, 144, 114, 114, 240, 69, 114, 144, 114, 255, 58, 76, 98, 135, 148 })]
		public virtual void insElementValidation()
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering insElementValidation method ");
			try
			{
				global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator insElementValidator = new global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator(localDAO);
				global::java.util.List arrElement = instanceDocument.getArrElement();
				global::java.util.List arrContext = instanceDocument.getArrContext();
				// addFile ties the instance file name to localErrorDetail, the map the constructor
				// got under "IXBRL". It returns the map that every addErrorCode call below writes
				// into.
				global::java.util.HashMap hashMap = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetail);
				// One probe object is reused as the search key for indexOf, which matches through
				// InsElement's equals. Whether a fact matches therefore depends on how that equals
				// treats the local name set here.
				global::com.brarozo.xbrl.validator.dao.InsElement insElement = new global::com.brarozo.xbrl.validator.dao.InsElement();
				// Every context is visited, but only those whose entity identifier scheme equals
				// the given URI go through the checks. Each matching context repeats the checks,
				// so two such contexts can record the same code twice.
				for (int i = 0; i < arrContext.size(); i++)
				{
					if (global::java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.Context)arrContext.get(i)).getEntity().getIdentifier().getScheme(), "http://www.companieshouse.gov.uk/"))
					{
						string value = ((global::com.brarozo.xbrl.validator.dao.Context)arrContext.get(i)).getEntity().getIdentifier().getValue();
						// A result of 1 is treated as the failing case and records 60521 with the
						// element name. Any other result goes on to compare the fact's value with
						// the identifier.
						if (insElementValidator.USGAAPchkElement("uk-bus:UKCompaniesHouseRegisteredNumber", arrElement) == 1)
						{
							global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-bus:UKCompaniesHouseRegisteredNumber");
						}
						else
						{
							insElement.setLocalName("uk-bus:UKCompaniesHouseRegisteredNumber");
							// indexOf returns -1 when no element equals the probe; no comparison
							// is made then and nothing is recorded.
							int num = arrElement.indexOf(insElement);
							if (num != -1)
							{
								// The first matching fact's reported value is compared with the
								// identifier value as exact strings. For example, "01234567"
								// against "1234567" differs and records "ixbrl1" with the
								// identifier value.
								if (!global::java.lang.String.instancehelper_equals(((global::com.brarozo.xbrl.validator.dao.InsElement)arrElement.get(num)).getReportValue(), value))
								{
									global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("ixbrl1", hashMap, value);
								}
							}
						}
					}
				}
				// From here the checks run once per document, independent of the contexts. Each
				// one records 60521 with the element name when the check returns 1.
				if (insElementValidator.USGAAPchkElement("uk-bus:EntityCurrentLegalOrRegisteredName", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-bus:EntityCurrentLegalOrRegisteredName");
				}
				if (insElementValidator.USGAAPchkElement("uk-bus:StartDateForPeriodCoveredByReport", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-bus:StartDateForPeriodCoveredByReport");
				}
				if (insElementValidator.USGAAPchkElement("uk-bus:EndDateForPeriodCoveredByReport", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-bus:EndDateForPeriodCoveredByReport");
				}
				if (insElementValidator.USGAAPchkElement("uk-bus:StartDateForPeriodCoveredByReport", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-bus:StartDateForPeriodCoveredByReport");
				}
				if (insElementValidator.USGAAPchkElement("uk-bus:BalanceSheetDate", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-bus:BalanceSheetDate");
				}
				// For a paired check, the code is recorded only when both names return 1, so a
				// passing result for either name satisfies it. The detail text names both
				// alternatives.
				if (insElementValidator.USGAAPchkElement("uk-gaap:DateApprovalAccounts", arrElement) == 1 && insElementValidator.USGAAPchkElement("uk-ifrs:DateAuthorisationFinancialStatementsForIssue", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-gaap:DateApprovalAccounts or uk-ifrs:DateAuthorisationFinancialStatementsForIssue");
				}
				if (insElementValidator.USGAAPchkElement("uk-gaap:NameDirectorSigningAccounts", arrElement) == 1 && insElementValidator.USGAAPchkElement("ifrs:ExplanationOfBodyOfAuthorisation", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-gaap:NameDirectorSigningAccounts or ifrs:ExplanationOfBodyOfAuthorisation");
				}
				if (insElementValidator.USGAAPchkElement("uk-bus:EntityDormant", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-bus:EntityDormant");
				}
				if (insElementValidator.USGAAPchkElement("uk-bus:EntityTrading", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-bus:EntityTrading");
				}
				if (insElementValidator.USGAAPchkElement("uk-gaap:ProfitLossForPeriod", arrElement) == 1 && insElementValidator.USGAAPchkElement("ifrs:ProfitLoss", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-gaap:ProfitLossForPeriod or ifrs:ProfitLoss");
				}
				if (insElementValidator.USGAAPchkElement("uk-direp:DateSigningDirectorsReport", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-direp:DateSigningDirectorsReport");
				}
				if (insElementValidator.USGAAPchkElement("uk-direp:DirectorSigningReport", arrElement) == 1)
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60521", hashMap, "uk-direp:DirectorSigningReport");
				}
			}
			catch (global::System.Exception ex)
			{
				// Only a stack trace is printed; no error code is recorded for the exception
				// itself.
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting insElementValidation method ");
		}

		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 174, 239, 53 })]
		static IxbrlValidator()
		{
			// The logger is keyed to this class and created once, when the type is first used.
			logger = global::org.apache.log4j.Logger.getLogger((global::java.lang.Class)global::ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.process.IxbrlValidator>.Value);
		}

		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;")]
		public virtual global::java.util.List getSchemaDoc()
		{
			return schemaDoc;
		}

		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;)V")]
		public virtual void setSchemaDoc(global::java.util.List schemaDoc)
		{
			this.schemaDoc = schemaDoc;
		}

		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;")]
		public virtual global::java.util.List getLinkBaseDocument()
		{
			return linkBaseDocument;
		}

		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;)V")]
		public virtual void setLinkBaseDocument(global::java.util.List linkBaseDocument)
		{
			this.linkBaseDocument = linkBaseDocument;
		}

		public virtual global::com.brarozo.xbrl.validator.dao.InstanceDocument getInstanceDocument()
		{
			return instanceDocument;
		}

		public virtual void setInstanceDocument(global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument)
		{
			this.instanceDocument = instanceDocument;
		}

		public static global::org.apache.log4j.Logger getLogger()
		{
			return logger;
		}

		// Because the field is static, replacing the logger affects every instance, including one
		// already running.
		public static void setLogger(global::org.apache.log4j.Logger logger)
		{
			global::com.brarozo.xbrl.validator.process.IxbrlValidator.logger = logger;
		}

		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		public virtual global::java.util.HashMap getLocalErrorDetail()
		{
			return localErrorDetail;
		}

		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;)V")]
		public virtual void setLocalErrorDetail(global::java.util.HashMap localErrorDetail)
		{
			this.localErrorDetail = localErrorDetail;
		}

		public virtual global::com.brarozo.xbrl.validator.dao.LocalDAO getLocalDAO()
		{
			return localDAO;
		}

		public virtual void setLocalDAO(global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}

		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
		public virtual global::java.util.HashMap getUriList()
		{
			return uriList;
		}

		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;)V")]
		public virtual void setUriList(global::java.util.HashMap uriList)
		{
			this.uriList = uriList;
		}

		// The constructor reads the DAO once, so the fields keep what the DAO returned at that
		// moment. Setters on this object replace them later without touching the DAO, and a null
		// localDAO throws here.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 49, 232, 5, 235, 124, 103, 108, 108, 108, 118 })]
		public IxbrlValidator(global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			// uriList starts empty; nothing in this class fills it apart from setUriList.
			uriList = new global::java.util.HashMap();
			this.localDAO = localDAO;
			schemaDoc = localDAO.getArrSchemaDocument();
			instanceDocument = localDAO.getInstanceDocument();
			linkBaseDocument = localDAO.getArrLinkbaseDocument();
			// addErrorType registers "IXBRL" against the DAO's error detail and returns the map
			// that insElementValidation later passes to addFile.
			localErrorDetail = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("IXBRL", localDAO.getErrorDetail());
		}

		// setEdgar(true) is called on both the normal and the exception path, so the DAO flag ends
		// true after each run. Exceptions inside insElementValidation never reach this catch
		// because that method handles them itself.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 64, 102, 159, 37, 97, 140 })]
		public virtual void run()
		{
			try
			{
				startValidation();
				localDAO.setEdgar(true);
			}
			catch (global::System.Exception)
			{
				localDAO.setEdgar(true);
			}
		}

		private static global::org.apache.log4j.Logger logger;

		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;")]
		private global::java.util.List schemaDoc;

		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;")]
		private global::java.util.List linkBaseDocument;

		private global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument;

		// The map returned by addErrorType for the "IXBRL" type, into which each validated file's
		// entry is added.
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private global::java.util.HashMap localErrorDetail;

		private global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO;

		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
		private global::java.util.HashMap uriList;
	}
}
