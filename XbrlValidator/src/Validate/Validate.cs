/*
 * Drives one validation run over a single file. It loads the file into a LocalDAO and turns each
 * of six option strings into either a DAO setter call or a command-style flag. It then validates,
 * writes the error file and clears the DAO's documents and errors. Only Java exceptions are
 * caught, and they are reported by message; any other exception propagates.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.process;

namespace com.brarozo.xbrl.validator.Validate
{
	public class Validate : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(11)]
		public Validate()
		{
		}

		[LineNumberTable(new byte[] { 159, 157, 230, 74, 96, 127, 0, 171, 101, 103, 98, 101, 137, 112, 141, 140, 112, 141, 140, 112, 141, 140, 113, 141, 140, 113, 141, 140, 113, 141, 140, 101, 104, 104, 104, 103, 103, 165, 167, 159, 42, 98, 145 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void validateIXBRL(string

 XBRLfile, string FRTA, string XBRL, string Dimension, string EDGAAR, string FRIS, string IXBRL)
		{
			int flagCount = 0;
			java.lang.System.@out.println("file : " + XBRLfile);
			Validator.uq();
			Validator validator = new Validator();
			try
			{
				java.lang.System.gc();
				// Sized for the six options, so flagCount never exceeds 6. Each option passed as
				// "null" leaves one trailing slot null.
				string[] flags = new string[6];
				Validator.getMemory();
				LocalDAO localDAO = validator.loadModel(XBRLfile);
				// The literal string "null", not a null reference, selects the setter path: the
				// DAO flag is set to true and no "-frta" entry is added. Example: FRTA "null" and
				// the rest "y" gives five flags, starting with "-xbrl".
				if (FRTA.Equals("null"))
				{
					localDAO.setFrta(true);
				}
				else
				{
					flags[flagCount++] = "-frta";
				}
				if (XBRL.Equals("null"))
				{
					localDAO.setXbrl(true);
				}
				else
				{
					flags[flagCount++] = "-xbrl";
				}
				if (Dimension.Equals("null"))
				{
					localDAO.setDimension(true);
				}
				else
				{
					flags[flagCount++] = "-dimension";
				}
				if (EDGAAR.Equals("null"))
				{
					localDAO.setEdgar(true);
				}
				else
				{
					flags[flagCount++] = "-usgaap";
				}
				if (FRIS.Equals("null"))
				{
					localDAO.setFris(true);
				}
				else
				{
					flags[flagCount++] = "-fris";
				}
				if (IXBRL.Equals("null"))
				{
					localDAO.setIxbrl(true);
				}
				else
				{
					flags[flagCount++] = "-ixbrl";
				}
				java.lang.System.gc();
				// Flags must be applied to the DAO before startValidation. The error file is
				// prepared from that same DAO before its documents and errors are cleared.
				Validator.setFlag(flags, localDAO);
				validator.startValidation(localDAO);
				validator.prepareErrorFile(localDAO);
				localDAO.clearDocs();
				localDAO.clearErrors();
				java.lang.System.gc();
				java.lang.System.@out.println("Done");
			}
			catch (System.Exception x)
			{
				java.lang.Exception ex;

				if ((ex = (x as java.lang.Exception)) == null)
				{
					throw;
				}

				java.lang.System.@out.println(ex.getMessage());
			}
		}
	}
}
