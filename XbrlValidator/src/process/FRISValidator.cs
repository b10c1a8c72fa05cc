/*
 * Runs a fixed set of checks over one instance document taken from a LocalDAO and records each
 * failure as an error code under the error type "FRIS" in the DAO's error detail. The constructor
 * reads the instance document and the FRIS error map from the DAO once. run calls startValidation
 * and then sets the DAO's fris flag. startValidation runs the file-name check and then the
 * context, unit, tuple, item and footnote-link passes, in that order. Every pass gets this file's
 * error map through ErrorModel.addFile and adds codes with ErrorModel.addErrorCode, mostly with a
 * detail string of the form "name!!linenumber".
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.process
{
	[Implements(new string[]
	{
		"java.lang.Runnable"
	})]
	public class FRISValidator : global::java.lang.Object, global::java.lang.Runnable
	{
		// Shared by every instance and set once in the static constructor, so it is ready before
		// any constructor logs.
		private static global::org.apache.log4j.Logger FRISValidatorlogger;

		// Supplies the instance document and the error detail, and receives setFris(true) once run
		// finishes.
		private global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO;

		// Read once in the constructor. When it is null, startValidation skips every check.
		private global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument;

		// The map that ErrorModel.addErrorType returned for "FRIS". Each check passes it to
		// ErrorModel.addFile, together with the instance file name, to reach the map that error
		// codes are added to.
		[Modifiers(Modifiers.Private)]
		[Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private global::java.util.HashMap localErrorDetail;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void mt()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			33, 116, 139, 178, 102, 102,
			102, 102, 134, 106, 106
		}), Modifiers(Modifiers.Public)]
		public virtual void startValidation()
		{
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering startValidation method of FRISValidator.");
			// With no instance document, nothing is validated and no codes are added, but run
			// still sets the fris flag afterwards.
			if (this.instanceDocument != null)
			{
				// The result is ignored: a bad name is already recorded as fris_primary_1, and the
				// structural passes below run either way.
				this.chkFRISfileName(this.instanceDocument.getFileName());
				this.validateContext();
				this.validateUnit();
				this.validateTuple();
				this.validateItem();
				this.validateFootNoteLink();
			}
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting startValidation method of FRISValidator.");
		}

		// Returns 1 and records fris_primary_1 when the base name has a character other than an
		// ASCII letter, digit, underscore or hyphen. Otherwise it returns 0, and also when an
		// exception is caught. The base name comes from the fileName argument, while addFile is
		// keyed by the instance document's own file name.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 7, 49, 134, 96, 127,
			1, 113, 118, 127, 1, 113,
			150, 145, 127, 25, 107, 127,
			5, 191, 5, 127, 53, 226,
			57, 255, 62, 75, 98, 135
		})]
		[Modifiers(Modifiers.Public)]
		public virtual int chkFRISfileName(string fileName)
		{
			try
			{
				// The file's error map is fetched before the name is parsed, so an entry for this
				// file exists even if parsing throws.
				global::java.util.HashMap hashMap = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
				string baseName;
				// Backslash is tested first, so a name holding both separators is cut only at its
				// last backslash. For example, "a\b/c.x" gives "b/c.x", then "b/c", and the '/'
				// then fails the character test.
				if (fileName.Contains("\\"))
				{
					string text = global::java.lang.String.instancehelper_substring(fileName, fileName.LastIndexOf('\\') + 1);
					// The base name runs up to the first dot, so "my.report.xbrl" gives "my". For
					// a name with no dot, IndexOf gives -1 and substring throws; the catch below
					// prints the trace and the method returns 0 with no code added.
					baseName = global::java.lang.String.instancehelper_substring(text, 0, text.IndexOf('.'));
				}
				else if (fileName.Contains("/"))
				{
					string text = global::java.lang.String.instancehelper_substring(fileName, fileName.LastIndexOf('/') + 1);
					baseName = global::java.lang.String.instancehelper_substring(text, 0, text.IndexOf('.'));
				}
				else
				{
					baseName = global::java.lang.String.instancehelper_substring(fileName, 0, fileName.IndexOf('.'));
				}
				// An empty base name, as from ".xbrl", skips the loop and returns 0.
				for (int i = 0; i < baseName.Length; i++)
				{
					char c = baseName[i];
					// Only ASCII ranges are accepted, so spaces, dots and accented letters fail.
					// The loop returns at the first bad character, so one call adds at most one
					// fris_primary_1.
					if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_' || c == '-')
					{
						continue;
					}
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_primary_1", hashMap, "");
					return 1;
				}
			}
			catch (global::System.Exception x)
			{
				// The caught .NET exception is mapped to its Java form. Anything that is not a
				// java.lang.Exception, such as a java.lang.Error, is rethrown; the rest is printed
				// and swallowed.
				global::java.lang.Exception ex = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
				ex.printStackTrace();
			}
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			158,
			106,
			234,
			84,
			106,
			106
		}), Modifiers(Modifiers.Public)]
		public virtual void validateContext()
		{
			// No context checks run here; the method only logs entry and exit.
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateContext method of FRISValidator...");
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateContext method of FRISValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			187,
			106,
			138,
			107,
			140,
			49,
			134,
			231,
			69,
			126,
			103,
			63,
			32,
			229,
			58,
			255,
			40,
			75,
			98,
			135,
			106,
			106
		}), Modifiers(Modifiers.Public)]
		public virtual void validateUnit()
		{
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateUnit method of FRISValidator...");
			try
			{
				com.brarozo.xbrl.validator.ElementValidators.UnitValidator.ks();
				global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator unitValidator = new global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator();
				global::java.util.List arrUnit = this.instanceDocument.getArrUnit();
				global::java.util.HashMap hashMap = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
				for (int i = 0; i < arrUnit.size(); i++)
				{
					if (unitValidator.chkUnUsedUnit((global::com.brarozo.xbrl.validator.dao.Unit)arrUnit.get(i), this.instanceDocument) == 1)
					{
						global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_unit_2", hashMap, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.Unit)arrUnit.get(i)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.Unit)arrUnit.get(i)).getLinenumber()).toString());
					}
				}
			}
			catch (global::System.Exception x)
			{
				// Same handling as in chkFRISfileName: Java exceptions are printed, the exit log
				// still runs, and startValidation goes on to the next pass.
				global::java.lang.Exception ex = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
				ex.printStackTrace();
			}
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateUnit method of FRISValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			101,
			106,
			138,
			108,
			107,
			101,
			38,
			166,
			49,
			134,
			104,
			110,
			38,
			101,
			102,
			102,
			63,
			35,
			165,
			110,
			37,
			101,
			102,
			102,
			64,
			109,
			63,
			17,
			37,
			197,
			136,
			115,
			50,
			101,
			102,
			102,
			63,
			35,
			165,
			110,
			54,
			101,
			102,
			102,
			64,
			126,
			63,
			17,
			37,
			229,
			55,
			255,
			5,
			52,
			255,
			46,
			92,
			98,
			135,
			106,
			106
		}), Modifiers(Modifiers.Public)]
		public virtual void validateTuple()
		{
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateTuple method of FRISValidator...");
			try
			{
				global::java.util.List tupleElement = this.instanceDocument.getTupleElement();
				com.brarozo.xbrl.validator.ElementValidators.TupleValidator.ld();
				global::com.brarozo.xbrl.validator.ElementValidators.TupleValidator tupleValidator = new global::com.brarozo.xbrl.validator.ElementValidators.TupleValidator();
				com.brarozo.xbrl.validator.ElementValidators.InsElementValidator.kr();
				global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator insElementValidator = new global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator(this.localDAO);
				global::java.util.HashMap hashMap = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
				// For each tuple, fris_tuple_1 is added when chkduplicate_tuple returns 1, and
				// fris_tuple_3 when chkxsinil on the tuple's xsi:nil value returns 1. The same two
				// kinds of check then run on each child item, so one tuple can add several codes.
				for (int i = 0; i < tupleElement.size(); i++)
				{
					if (tupleValidator.chkduplicate_tuple((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i), this.instanceDocument) == 1)
					{
						global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_tuple_1", hashMap, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getLocalName()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getLinenumber()).toString());
					}
					if (insElementValidator.chkxsinil(((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getXsiNil()) == 1)
					{
						global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_tuple_3", hashMap, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getLocalName()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getLinenumber()).toString());
					}
					// The child list is fetched again on every inner pass and every access; a
					// tuple with no items skips straight to the next tuple.
					for (int j = 0; j < ((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getTupleItem().size(); j++)
					{
						if (tupleValidator.chktuple_item((global::com.brarozo.xbrl.validator.dao.InsElement)((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getTupleItem().get(j), this.instanceDocument) == 1)
						{
							// The detail names the parent tuple and its line, not the failing
							// child. Several failing children of one tuple therefore add identical
							// details.
							global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_tuple_2", hashMap, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getLocalName()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getLinenumber()).toString());
						}
						if (insElementValidator.chkxsinil(((global::com.brarozo.xbrl.validator.dao.InsElement)((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getTupleItem().get(j)).getXsiNil()) == 1)
						{
							// This detail mixes the child item's local name with the parent
							// tuple's line number.
							global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_tuple_3", hashMap, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.InsElement)((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getTupleItem().get(j)).getLocalName()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.Tuple)tupleElement.get(i)).getLinenumber()).toString());
						}
					}
				}
			}
			catch (global::System.Exception x)
			{
				global::java.lang.Exception ex = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
				ex.printStackTrace();
			}
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateTuple method of FRISValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			85,
			106,
			138,
			108,
			101,
			38,
			134,
			102,
			37,
			161,
			49,
			166,
			102,
			106,
			176,
			231,
			103,
			125,
			102,
			63,
			33,
			229,
			24,
			255,
			40,
			110,
			98,
			135,
			106,
			106
		}), Modifiers(Modifiers.Public)]
		public virtual void validateItem()
		{
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateItem method of FRISValidator...");
			try
			{
				global::java.util.List arrElement = this.instanceDocument.getArrElement();
				com.brarozo.xbrl.validator.ElementValidators.InsElementValidator.kr();
				global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator insElementValidator = new global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator(this.localDAO);
				this.localDAO.getArrSchemaDocument();
				global::java.util.HashMap hashMap = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
				// fris_item_3 is a document-level code: it is added once, with an empty detail,
				// when the instance document reports an invalid child, before any item is looked
				// at.
				if (this.instanceDocument.isInvalidChild())
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_item_3", hashMap, "");
				}
				// Top-level items get only the xsi:nil check. Each failure adds fris_item_2 with
				// detail "localname!!linenumber".
				for (int i = 0; i < arrElement.size(); i++)
				{
					if (insElementValidator.chkxsinil(((global::com.brarozo.xbrl.validator.dao.InsElement)arrElement.get(i)).getXsiNil()) == 1)
					{
						global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_item_2", hashMap, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.InsElement)arrElement.get(i)).getLocalName()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.InsElement)arrElement.get(i)).getLinenumber()).toString());
					}
				}
			}
			catch (global::System.Exception x)
			{
				global::java.lang.Exception ex = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
				ex.printStackTrace();
			}
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateItem method of FRISValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			216,
			106,
			138,
			107,
			102,
			37,
			161,
			49,
			166,
			231,
			69,
			120,
			102,
			63,
			33,
			165,
			120,
			102,
			63,
			33,
			229,
			54,
			255,
			43,
			84,
			98,
			135,
			106,
			106
		}), Modifiers(Modifiers.Public)]
		public virtual void validateFootNoteLink()
		{
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering validateFootNoteLink method of FRISValidator...");
			try
			{
				com.brarozo.xbrl.validator.ElementValidators.FootNoteLinkValidator.ko();
				global::com.brarozo.xbrl.validator.ElementValidators.FootNoteLinkValidator footNoteLinkValidator = new global::com.brarozo.xbrl.validator.ElementValidators.FootNoteLinkValidator();
				global::java.util.List arrFootNoteLink = this.instanceDocument.getArrFootNoteLink();
				global::java.util.HashMap hashMap = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
				// Both chkorder and checkorder run on every footnote link, and each adds its own
				// code when it returns 1. One link can add both fris_footnote_2 and
				// fris_footnote_3, each with detail "role!!linenumber".
				for (int i = 0; i < arrFootNoteLink.size(); i++)
				{
					if (footNoteLinkValidator.chkorder((global::com.brarozo.xbrl.validator.dao.FootNoteLink)arrFootNoteLink.get(i)) == 1)
					{
						global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_footnote_2", hashMap, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.FootNoteLink)arrFootNoteLink.get(i)).getRole()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.FootNoteLink)arrFootNoteLink.get(i)).getLinenumber()).toString());
					}
					if (footNoteLinkValidator.checkorder((global::com.brarozo.xbrl.validator.dao.FootNoteLink)arrFootNoteLink.get(i)) == 1)
					{
						global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_footnote_3", hashMap, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.FootNoteLink)arrFootNoteLink.get(i)).getRole()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.FootNoteLink)arrFootNoteLink.get(i)).getLinenumber()).toString());
					}
				}
			}
			catch (global::System.Exception x)
			{
				global::java.lang.Exception ex = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
				ex.printStackTrace();
			}
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting validateFootNoteLink method of FRISValidator.");
		}

		[LineNumberTable(new byte[]
		{
			159,
			182,
			42,
			229,
			61
		})]
		static FRISValidator()
		{
			global::com.brarozo.xbrl.validator.process.FRISValidator.FRISValidatorlogger = global::org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.process.FRISValidator>.Value);
		}

		// localDAO must be non-null, since it is used right away. The instance document reference
		// is captured here, so if the DAO later points to another instance document, this
		// validator will not see it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			7,
			104,
			103,
			116,
			108,
			118,
			116
		}), Modifiers(Modifiers.Public)]
		public FRISValidator(global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			this.localDAO = localDAO;
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering Constructor method for FRISValidator");
			this.instanceDocument = localDAO.getInstanceDocument();
			// The FRIS error map is created or fetched once and shared by all later checks on this
			// validator.
			this.localErrorDetail = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorType("FRIS", localDAO.getErrorDetail());
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting Constructor method for FRISValidator");
		}

		// Entry point when run on a thread. It prints the start and end times as whole seconds
		// since the epoch, with currentTimeMillis divided by 1000 and truncated.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			19,
			116,
			127,
			11,
			134,
			108,
			127,
			11,
			148
		}), Modifiers(Modifiers.Public)]
		public virtual void run()
		{
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Entering Run method of FRISValidator.");
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("FRIS Validation start: ").append(global::java.lang.System.currentTimeMillis() / 1000L).toString());
			this.startValidation();
			// The flag is set after all passes return, whether or not any errors were recorded. It
			// is not reached if startValidation lets an exception escape.
			this.localDAO.setFris(true);
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("FRIS Validation end: ").append(global::java.lang.System.currentTimeMillis() / 1000L).toString());
			FRISValidator.FRISValidatorlogger.log(org.apache.log4j.Level.INFO, "Exiting Run method of FRISValidator.");
		}

		// Returns 1 and records fris_primary_2 when ".xbrl" appears nowhere in fileName. The test
		// is case-sensitive and can match anywhere in the name, so "a.xbrl.bak" passes and
		// "A.XBRL" fails. The error map is fetched outside the try, so a failure there is not
		// caught here.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			45,
			49,
			166,
			127,
			1,
			127,
			51,
			162,
			98,
			135
		}), Modifiers(Modifiers.Public)]
		public virtual int chkFileName(string fileName)
		{
			global::java.util.HashMap hashMap = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(this.instanceDocument.getFileName(), this.localErrorDetail);
			try
			{
				if (!fileName.Contains(".xbrl"))
				{
					global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("fris_primary_2", hashMap, "");
					return 1;
				}
			}
			catch (global::System.Exception x)
			{
				global::java.lang.Exception ex = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
				if (ex == null)
				{
					throw;
				}
				ex.printStackTrace();
			}
			return 0;
		}
	}
}
