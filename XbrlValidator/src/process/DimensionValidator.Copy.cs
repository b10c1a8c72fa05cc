/*
 * Runs XBRL Dimensions checks over the documents held by a LocalDAO and records each failure as a
 * coded entry in an error map. The constructor reads the schema list, linkbase list and instance
 * document from the DAO once and opens a "Dimension" error bucket. run calls startValidation,
 * which picks which checks run from the DAO's mode flags, and then marks dimension validation as
 * done on the DAO. Each validate method gets a per-file map from ErrorModel.addFile and gives
 * every item to a helper validator. When the helper returns 1 (or 2 or 3 for some checks), it adds
 * a code such as "dim_arc_5" with a "name!!line" detail.
 */
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.ElementValidators;
using IKVM.Attributes;
using ikvm;
using ikvm.@internal;
using java.lang;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.process
{
	[Implements(new string[] { "java.lang.Runnable" })]
	public class DimensionValidator : java.lang.Object, Runnable
	{
		// Shared by every instance; set once in the static constructor and used only for entry and
		// exit INFO messages.
		private static Logger DimensionValidatorlogger;
		// Source of the documents and mode flags (isInstance, isIxbrl, isIMPORT). It is also the
		// object told through setDimension that this pass has finished.
		private LocalDAO localDAO;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;")]
		private java.util.List arrSchemaDocument;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;")]
		private java.util.List arrLinkBaseDocument;
		// Read once in the constructor. It can be null when the DAO holds no instance, and
		// startValidation checks for that only outside instance mode.
		private InstanceDocument instanceDocument;

		// The map returned by ErrorModel.addErrorType for the "Dimension" category. Every addFile
		// call below receives it as the parent for per-file maps.
		[Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private HashMap localErrorDetail;

		[LineNumberTable(new byte[] { 159, 180, 42, 229, 61 })]
		static DimensionValidator()
		{
			DimensionValidatorlogger = Logger.getLogger(ClassLiteral<DimensionValidator>.Value);
		}

		[LineNumberTable(new byte[] { 11, 104, 103, 116, 140, 108, 108, 118, 116 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DimensionValidator(LocalDAO localDAO)
		{
			// The DAO is kept because later methods still query its flags, and validateArcs
			// fetches the instance document from it again.
			this.localDAO = localDAO;
			DimensionValidatorlogger.log(Level.INFO, (object)"Entering Constructor method for DimensionValidator");
			// These three reads take what the DAO holds at construction time, so the DAO must be
			// populated before this object is built. These fields are never refreshed.
			arrSchemaDocument = localDAO.getArrSchemaDocument();
			arrLinkBaseDocument = localDAO.getArrLinkbaseDocument();
			instanceDocument = localDAO.getInstanceDocument();
			// Every later error entry from this class goes under the map returned here.
			localErrorDetail = ErrorModel.addErrorType("Dimension", localDAO.getErrorDetail());
			DimensionValidatorlogger.log(Level.INFO, (object)"Exiting Constructor method for DimensionValidator");
		}

		[LineNumberTable(new byte[]
		{
			26, 116, 127, 11, 102, 108, 127, 11, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void run()
		{
			DimensionValidatorlogger.log(Level.INFO, (object)"Entering Run method of DimensionValidator.");
			// currentTimeMillis divided by 1000 prints whole seconds since the epoch. For example,
			// 1700000000123 ms prints as 1700000000, so start and end can be compared to the
			// second.
			java.lang.System.@out.println("Dimension Validaion start: " + (java.lang.System.currentTimeMillis() / 1000L));
			// Each validate method keeps its loops inside a try that catches java.lang.Exception
			// and prints the stack trace. A throw there ends that method's remaining items, and
			// control returns here.
			startValidation();
			// Set only after startValidation returns, so the DAO reports dimension validation as
			// done once every selected check has run or given up.
			localDAO.setDimension(true);
			java.lang.System.@out.println("Dimension Validation end: " + (java.lang.System.currentTimeMillis() / 1000L));
			DimensionValidatorlogger.log(Level.INFO, (object)"Exiting Run method of DimensionValidator.");
		}

		[LineNumberTable(new byte[] { 38, 116, 112, 102, 171, 107, 102, 134, 112, 102, 102, 166, 116 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void startValidation()
		{
			DimensionValidatorlogger.log(Level.INFO, (object)"Entering startValidation method of DimensionValidator.");
			// In instance mode only the context and fact checks run, and instanceDocument is used
			// without a null check. Otherwise the instance checks run only when an instance is
			// present. The taxonomy checks then run unless isIxbrl is true.
			if (localDAO.isInstance())
			{
				validateContext();
				validateInsElement();
			}
			else
			{
				if (instanceDocument != null)
				{
					validateContext();
					validateInsElement();
				}
				if (!localDAO.isIxbrl())
				{
					// Order here is arc-role types, then arcs, then schema elements. Each method
					// opens its own per-file maps, so the order affects only the order in which
					// entries are added.
					validateArcRoleType();
					validateArcs();
					validateXsdElement();
				}
			}
			DimensionValidatorlogger.log(Level.INFO, (object)"Exiting startValidation method of DimensionValidator.");
		}

		[LineNumberTable(new byte[]
		{
			161, 5, 106, 138, 107, 108, 145, 49, 134, 104,
			98, 44, 101, 102, 102, 50, 165, 104, 127, 11,
			127, 9, 127, 3, 102, 63, 35, 229, 60, byte.MaxValue,
			15, 73, 104, 127, 6, 127, 9, 127, 3, 102,
			63, 35, 229, 60, byte.MaxValue, 10, 84, 109, 63, 5,
			135, 104, 122, 102, 63, 35, 133, 102, 63, 35,
			229, 60, 244, 27, byte.MaxValue, 46, 111, 98, 135, 106,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateContext()
		{
			DimensionValidatorlogger.log(Level.INFO, (object)"Entering validateContext method of DimensionValidator");
			try
			{
				// One ContextValidator and one SegmentValidator serve every context in the loop
				// below. All hits go into the single map for the instance file.
				ContextValidator contextValidator = new ContextValidator();
				java.util.List arrContext = instanceDocument.getArrContext();
				SegmentValidator segmentValidator = new SegmentValidator(localDAO);
				HashMap hashMap = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetail);
				for (int i = 0; i < arrContext.size(); i++)
				{
					// A return of 1 adds dim_context_1 with the context id alone as its detail,
					// without the "!!line" suffix the other codes carry.
					if (contextValidator.chkRepeatedDimensionInInstanceError((Context)(object)arrContext.get(i)) == 1)
					{
						ErrorModel.addErrorCode("dim_context_1", hashMap, ((Context)(object)arrContext.get(i)).getId());
					}
					for (int j = 0; j < ((Context)(object)arrContext.get(i)).getEntity().getSegment().getArrExplicitMember().size(); j++)
					{
						ExplicitMember explicitMember = (ExplicitMember)(object)((Context)(object)arrContext.get(i)).getEntity().getSegment().getArrExplicitMember().get(j);
						if (java.lang.String.instancehelper_contains(explicitMember.getLocalName(), CharSequence.Cast("typedMember")) && segmentValidator.chkTypedMemberNotTypedDimensionError((string)(object)explicitMember.getDimension().get((object)"dimension")) == 1)
						{
							ErrorModel.addErrorCode("dim_context_2", hashMap, ((Context)(object)arrContext.get(i)).getId() + "!!" + ((Context)(object)arrContext.get(i)).getLinenumber());
						}
					}
					// Repeats the same typedMember check for the member list from getSegm. A
					// context can therefore receive dim_context_2 once for each failing member
					// across both lists.
					for (int k = 0; k < ((Context)(object)arrContext.get(i)).getSegm().getArrExplicitMember().size(); k++)
					{
						ExplicitMember explicitMember2 = (ExplicitMember)(object)((Context)(object)arrContext.get(i)).getSegm().getArrExplicitMember().get(k);
						if (java.lang.String.instancehelper_contains(explicitMember2.getLocalName(), CharSequence.Cast("typedMember")) && segmentValidator.chkTypedMemberNotTypedDimensionError((string)(object)explicitMember2.getDimension().get((object)"dimension")) == 1)
						{
							ErrorModel.addErrorCode("dim_context_2", hashMap, ((Context)(object)arrContext.get(i)).getId() + "!!" + ((Context)(object)arrContext.get(i)).getLinenumber());
						}
					}
					// getDimension is given both getSegm and the entity. Each string in the
					// returned list goes to checkSegment on its own.
					java.util.List dimension = ((Context)(object)arrContext.get(i)).getDimension(((Context)(object)arrContext.get(i)).getSegm(), ((Context)(object)arrContext.get(i)).getEntity());
					for (int l = 0; l < dimension.size(); l++)
					{
						// A single failing dimension string records both dim_context_3 and
						// dim_context_4 with the same "id!!line" detail.
						if (segmentValidator.checkSegment((string)(object)dimension.get(l)) == 1)
						{
							ErrorModel.addErrorCode("dim_context_3", hashMap, ((Context)(object)arrContext.get(i)).getId() + "!!" + ((Context)(object)arrContext.get(i)).getLinenumber());
							ErrorModel.addErrorCode("dim_context_4", hashMap, ((Context)(object)arrContext.get(i)).getId() + "!!" + ((Context)(object)arrContext.get(i)).getLinenumber());
						}
					}
				}
			}
			catch (java.lang.Exception ex)
			{
				// The exception ends the scan of the remaining contexts. Entries already added to
				// the map stay.
				ex.printStackTrace();
			}
			DimensionValidatorlogger.log(Level.INFO, (object)"Exiting validateContext method of DimenionValidator");
		}

		[LineNumberTable(new byte[]
		{
			160, 222, 106, 138, 101, 38, 134, 140, 49, 134,
			96, 167, 97, 51, 135, 104, 102, 63, 33, 165,
			104, 102, 63, 33, 165, 104, 102, 63, 33, 229,
			50, byte.MaxValue, 43, 83, 98, 135, 106, 106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateInsElement()
		{
			DimensionValidatorlogger.log(Level.INFO, (object)"Entering validateInsElement method of DimensionValidator");
			try
			{
				// One InsElementValidator is reused for every fact in the instance, and its DAO
				// gives it access to the loaded documents.
				InsElementValidator insElementValidator = new InsElementValidator(localDAO);
				java.util.List arrElement = instanceDocument.getArrElement();
				HashMap hashMap = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetail);
				for (int i = 0; i < arrElement.size(); i++)
				{
					// chkPrimaryItem also receives the instance document and the file's error map.
					// Its return value selects the code: 1, 2 and 3 map to dim_ins_element_1, _2
					// and _3, and any other value adds nothing.
					int num = insElementValidator.chkPrimaryItem((InsElement)(object)arrElement.get(i), instanceDocument, hashMap);
					if (num == 1)
					{
						ErrorModel.addErrorCode("dim_ins_element_1", hashMap, ((InsElement)(object)arrElement.get(i)).getLocalName() + "!!" + ((InsElement)(object)arrElement.get(i)).getLinenumber());
					}
					if (num == 2)
					{
						ErrorModel.addErrorCode("dim_ins_element_2", hashMap, ((InsElement)(object)arrElement.get(i)).getLocalName() + "!!" + ((InsElement)(object)arrElement.get(i)).getLinenumber());
					}
					if (num == 3)
					{
						ErrorModel.addErrorCode("dim_ins_element_3", hashMap, ((InsElement)(object)arrElement.get(i)).getLocalName() + "!!" + ((InsElement)(object)arrElement.get(i)).getLinenumber());
					}
				}
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
			DimensionValidatorlogger.log(Level.INFO, (object)"Exiting validateInsElement method of DimenionValidator");
		}

		[LineNumberTable(new byte[]
		{
			61, 116, 139, 103, 127, 12, 165, 63, 2, 129,
			247, 58, byte.MaxValue, 43, 76, 97, 134, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateArcRoleType()
		{
			DimensionValidatorlogger.log(Level.INFO, (object)"Entering validateArcRoleType method of DimensionValidator");
			new ArcRoleTypeValidator();
			try
			{
				// Schemas are taken only when isFlag is false, or when isIMPORT is true, in which
				// case every schema is taken. The same rule selects files in validateArcs and
				// validateXsdElement.
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					if (!((SchemaDocument)(object)arrSchemaDocument.get(i)).isFlag() || localDAO.isIMPORT())
					{
						// Calls addFile for each selected schema under the Dimension bucket, using
						// the schema's file name.
						ErrorModel.addFile(((SchemaDocument)(object)arrSchemaDocument.get(i)).getFileName(), localErrorDetail);
						((SchemaDocument)(object)arrSchemaDocument.get(i)).getArrArcRoleType();
					}
				}
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
			DimensionValidatorlogger.log(Level.INFO, (object)"Exiting validateArcRoleType method of DimenionValidator");
		}

		[LineNumberTable(new byte[]
		{
			86, 106, 106, 145, 135, 127, 12, 165, 118, 38,
			37, 193, 102, 136, 114, 54, 38, 38, 115, 236,
			69, 104, 114, 111, 110, 49, 101, 102, 95, 41,
			197, 110, 49, 101, 102, 95, 41, 197, 97, 62,
			101, 102, 95, 41, 197, 114, 111, 110, 49, 101,
			102, 95, 41, 197, 110, 49, 101, 102, 95, 41,
			165, 97, 62, 101, 102, 95, 41, 197, 97, 108,
			133, 111, 110, 49, 101, 102, 95, 41, 165, 110,
			49, 101, 102, 95, 41, 229, 69, 114, 111, 98,
			61, 101, 102, 95, 41, 229, 73, 114, 111, 114,
			111, 98, 44, 135, 104, 95, 41, 165, 104, 95,
			41, 229, 72, 110, 49, 135, 104, 95, 41, 165,
			104, 95, 41, 165, 114, 111, 110, 49, 101, 102,
			95, 41, 165, 110, 49, 101, 102, 95, 41, 229,
			73, 97, 108, 133, 111, 98, 61, 101, 102, 95,
			41, 165, 98, 61, 101, 102, 95, 41, 229, 72,
			98, 127, 4, 5, 133, 102, 135, 31, 34, 229,
			69, 121, 95, 41, 197, 97, 108, 133, 111, 98,
			44, 101, 102, 135, 31, 34, 229, 159, 99, 243,
			48, byte.MaxValue, 48, 160, 185, 98, 135, 106, 106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateArcs()
		{
			DimensionValidatorlogger.log(Level.INFO, (object)"Entering validateArcs method of DimensionValidator");
			// The ArcsValidator is created before the try, so a throw from its constructor leaves
			// this method and is not printed here.
			ArcsValidator arcsValidator = new ArcsValidator(localDAO);
			try
			{
				for (int i = 0; i < arrLinkBaseDocument.size(); i++)
				{
					// With isIMPORT false, a linkbase whose isFlag is true is skipped. With
					// isIMPORT true, every linkbase is checked.
					if (((LinkbaseDocument)(object)arrLinkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT())
					{
						continue;
					}
					HashMap hashMap = ErrorModel.addFile(((LinkbaseDocument)(object)arrLinkBaseDocument.get(i)).getFileName(), localErrorDetail);
					// Collects the arcs of all extended links in this linkbase into one flat list.
					// The checks below then see every arc of the file, whatever its link.
					ArrayList arrayList = new ArrayList();
					for (int j = 0; j < ((LinkbaseDocument)(object)arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
					{
						arrayList.addAll((Collection)((ExtendedLink)(object)((LinkbaseDocument)(object)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getArrArcs());
					}
					for (int k = 0; k < arrayList.size(); k++)
					{
						// The arc-role tests are separate ifs compared by exact string equality.
						// An arc can therefore match one role block here and also hit the shared
						// checks further down.
						if (java.lang.String.instancehelper_equals(((Arcs)(object)arrayList.get(k)).getArcRole(), (object)"http://xbrl.org/int/dim/arcrole/all"))
						{
							// An "all" arc runs three checks, adding dim_arc_1, dim_arc_2 and
							// dim_arc_21. Each check gets the arc and its whole linkbase document.
							if (arcsValidator.chkAllArcRole((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_1", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
							if (arcsValidator.chkNotAllArcRole((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_2", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
							if (arcsValidator.chkPrimaryItemPolymorphism((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_21", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
						}
						if (java.lang.String.instancehelper_equals(((Arcs)(object)arrayList.get(k)).getArcRole(), (object)"http://xbrl.org/int/dim/arcrole/notAll"))
						{
							// A "notAll" arc runs the same three checks as "all" but reports
							// dim_arc_3 and dim_arc_4. Polymorphism failures still report
							// dim_arc_21 for both roles.
							if (arcsValidator.chkAllArcRole((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_3", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
							if (arcsValidator.chkNotAllArcRole((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_4", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
							if (arcsValidator.chkPrimaryItemPolymorphism((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_21", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
						}
						if (java.lang.String.instancehelper_equals(((Arcs)(object)arrayList.get(k)).getArcRole(), (object)"http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
						{
							// A hypercube-dimension arc checks its source (dim_arc_5) and its
							// target (dim_arc_6). The same arc role is checked for cycles near the
							// end of the loop.
							if (arcsValidator.chkHyperCubeSource((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_5", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
							if (arcsValidator.chkHyperCubeTarget((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_6", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
						}
						// A dimension-domain arc runs only the dimension-source check, adding
						// dim_arc_7. That check is also used for dimension-default arcs, where it
						// adds dim_arc_17.
						if (java.lang.String.instancehelper_equals(((Arcs)(object)arrayList.get(k)).getArcRole(), (object)"http://xbrl.org/int/dim/arcrole/dimension-domain") && arcsValidator.chkDimensionSource((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
						{
							ErrorModel.addErrorCode("dim_arc_7", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
						}
						if (java.lang.String.instancehelper_equals(((Arcs)(object)arrayList.get(k)).getArcRole(), (object)"http://xbrl.org/int/dim/arcrole/notAll") || java.lang.String.instancehelper_equals(((Arcs)(object)arrayList.get(k)).getArcRole(), (object)"http://xbrl.org/int/dim/arcrole/all"))
						{
							// For "all" and "notAll" arcs, chkContextElement returns 1 for
							// dim_arc_9 and 2 for dim_arc_10. Any other value adds nothing.
							int num = arcsValidator.chkContextElement((Arcs)(object)arrayList.get(k));
							if (num == 1)
							{
								ErrorModel.addErrorCode("dim_arc_9", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
							if (num == 2)
							{
								ErrorModel.addErrorCode("dim_arc_10", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
						}
						// Runs for every arc whatever its role. A return of 1 adds dim_arc_12, 2
						// adds dim_arc_13, and other values add nothing.
						int num2 = arcsValidator.chkTargetRole((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i));
						if (num2 == 1)
						{
							ErrorModel.addErrorCode("dim_arc_12", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
						}
						if (num2 == 2)
						{
							ErrorModel.addErrorCode("dim_arc_13", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
						}
						if (java.lang.String.instancehelper_equals(((Arcs)(object)arrayList.get(k)).getArcRole(), (object)"http://xbrl.org/int/dim/arcrole/domain-member"))
						{
							// A domain-member arc checks its source (dim_arc_14) and its target
							// (dim_arc_15) against the linkbase.
							if (arcsValidator.chkDomainMemberSource((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_14", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
							if (arcsValidator.chkDomainMemberTarget((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_15", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
						}
						if (java.lang.String.instancehelper_equals(((Arcs)(object)arrayList.get(k)).getArcRole(), (object)"http://xbrl.org/int/dim/arcrole/dimension-default"))
						{
							// The too-many-defaults code dim_arc_16 uses the arc's from value as
							// its detail. Every other arc code in this method uses to.
							if (arcsValidator.chkTooManyDefaultMembers((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_16", hashMap, ((Arcs)(object)arrayList.get(k)).getFrom() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
							if (arcsValidator.chkDimensionSource((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i)) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_17", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
							// The instance document is fetched from the DAO again rather than
							// taken from the cached field. In a taxonomy-only run it can be null
							// when passed to the check.
							if (arcsValidator.chkDefaultValueUsedInInstance((Arcs)(object)arrayList.get(k), (LinkbaseDocument)(object)arrLinkBaseDocument.get(i), localDAO.getInstanceDocument()) == 1)
							{
								ErrorModel.addErrorCode("dim_arc_20", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
							}
						}
						// The usable check runs for every arc regardless of role and adds
						// dim_arc_19.
						if (arcsValidator.chkUsable((Arcs)(object)arrayList.get(k)) == 1)
						{
							ErrorModel.addErrorCode("dim_arc_19", hashMap, ((Arcs)(object)arrayList.get(k)).getTo() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
						}
						// For hypercube-dimension arcs only, a cycle adds dim_arcroletype_1. Its
						// detail is the arc role URI plus "!!line" rather than the arc's target.
						if (java.lang.String.instancehelper_equals(((Arcs)(object)arrayList.get(k)).getArcRole(), (object)"http://xbrl.org/int/dim/arcrole/hypercube-dimension") && arcsValidator.chkCycles((Arcs)(object)arrayList.get(k)) == 1)
						{
							ErrorModel.addErrorCode("dim_arcroletype_1", hashMap, ((Arcs)(object)arrayList.get(k)).getArcRole() + "!!" + ((Arcs)(object)arrayList.get(k)).getLinenumber());
						}
					}
				}
			}
			catch (java.lang.Exception ex)
			{
				// The exception stops the remaining arcs and linkbases. Entries already added stay
				// in their per-file maps.
				ex.printStackTrace();
			}
			// This exit message names validateArcRoleType although it is logged from validateArcs.
			DimensionValidatorlogger.log(Level.INFO, (object)"Exiting validateArcRoleType method of DimenionValidator.");
		}

		[LineNumberTable(new byte[]
		{
			161, 71, 106, 138, 101, 38, 134, 103, 127, 12,
			165, 118, 38, 37, 193, 113, 37, 129, 104, 97,
			97, 44, 101, 102, 95, 41, 165, 97, 120, 95,
			41, 165, 127, 2, 98, 44, 101, 102, 147, 31,
			22, 197, 97, 120, 147, 31, 22, 197, 98, 44,
			101, 102, 147, 31, 22, 197, 97, 120, 147, 31,
			22, 197, 97, 62, 101, 102, 147, 31, 22, 229,
			25, 243, 54, byte.MaxValue, 48, 123, 98, 135, 106, 106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void validateXsdElement()
		{
			DimensionValidatorlogger.log(Level.INFO, (object)"Entering validateXsdElement method of DimensionValidator");
			try
			{
				// One XsdElementValidator checks every element of every selected schema, using the
				// same isFlag/isIMPORT selection as the other taxonomy checks.
				XsdElementValidator xsdElementValidator = new XsdElementValidator(localDAO);
				for (int i = 0; i < arrSchemaDocument.size(); i++)
				{
					if (!((SchemaDocument)(object)arrSchemaDocument.get(i)).isFlag() || localDAO.isIMPORT())
					{
						HashMap hashMap = ErrorModel.addFile(((SchemaDocument)(object)arrSchemaDocument.get(i)).getFileName(), localErrorDetail);
						java.util.List arrXsdElement = ((SchemaDocument)(object)arrSchemaDocument.get(i)).getArrXsdElement();
						for (int j = 0; j < arrXsdElement.size(); j++)
						{
							// These two checks run for every element, adding dim_xsd_element_1 and
							// _2. The detail is the element id plus "!!line", for example
							// "e7!!15".
							if (xsdElementValidator.chkDimensionElementIsNotAbstract((XsdElement)(object)arrXsdElement.get(j)) == 1)
							{
								ErrorModel.addErrorCode("dim_xsd_element_1", hashMap, ((XsdElement)(object)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)(object)arrXsdElement.get(j)).getLinenumber());
							}
							if (xsdElementValidator.dimension_chkhypercubeElement((XsdElement)(object)arrXsdElement.get(j)) == 1)
							{
								ErrorModel.addErrorCode("dim_xsd_element_2", hashMap, ((XsdElement)(object)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)(object)arrXsdElement.get(j)).getLinenumber());
							}
							// The five typed-dimension checks run only when typedDomainRef differs
							// from the empty string.
							if (!java.lang.String.instancehelper_equals(((XsdElement)(object)arrXsdElement.get(j)).getTypedDomainRef(), (object)""))
							{
								if (xsdElementValidator.chkOutOfDTSSchema((XsdElement)(object)arrXsdElement.get(j)) == 1)
								{
									ErrorModel.addErrorCode("dim_xsd_element_3", hashMap, ((XsdElement)(object)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)(object)arrXsdElement.get(j)).getLinenumber());
								}
								if (xsdElementValidator.chkTypedDimensionfURI((XsdElement)(object)arrXsdElement.get(j)) == 1)
								{
									ErrorModel.addErrorCode("dim_xsd_element_4", hashMap, ((XsdElement)(object)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)(object)arrXsdElement.get(j)).getLinenumber());
								}
								if (xsdElementValidator.chkTypedDomainRef((XsdElement)(object)arrXsdElement.get(j)) == 1)
								{
									ErrorModel.addErrorCode("dim_xsd_element_5", hashMap, ((XsdElement)(object)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)(object)arrXsdElement.get(j)).getLinenumber());
								}
								if (xsdElementValidator.chkTypedDomainRefURI((XsdElement)(object)arrXsdElement.get(j)) == 1)
								{
									ErrorModel.addErrorCode("dim_xsd_element_6", hashMap, ((XsdElement)(object)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)(object)arrXsdElement.get(j)).getLinenumber());
								}
								// This check also receives the schema that declares the element,
								// and a return of 1 adds dim_xsd_element_7.
								if (xsdElementValidator.chkTypedDimensionError((XsdElement)(object)arrXsdElement.get(j), (SchemaDocument)(object)arrSchemaDocument.get(i)) == 1)
								{
									ErrorModel.addErrorCode("dim_xsd_element_7", hashMap, ((XsdElement)(object)arrXsdElement.get(j)).getId() + "!!" + ((XsdElement)(object)arrXsdElement.get(j)).getLinenumber());
								}
							}
						}
					}
				}
			}
			catch (java.lang.Exception ex)
			{
				// The exception ends the scan of the current schema and of any schemas after it.
				ex.printStackTrace();
			}
			DimensionValidatorlogger.log(Level.INFO, (object)"Exiting validateXsdElement method of DimenionValidator");
		}
	}
}
