/*
 * Checks schema imports against the taxonomy list that SharedDAO returns, and each check returns 0
 * or 1. USGAAPchkNameSpace returns 1 for an import whose namespace is a known taxonomy but whose
 * schema location differs. chkUSGAAPNamespace returns 0 only when both the namespace and the
 * location match a single entry. Both methods fetch the list from SharedDAO again on every loop
 * pass, and the constructor only stores a LocalDAO.
 */
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator;
using com.brarozo.xbrl.validator.dao;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class ImportValidator : Object
	{
		[Modifiers(Modifiers.Static)]
		[Signature("Lorg/apache/log4j/Logger;")]
		private static Logger logger;

		private LocalDAO localDAO;

		[LineNumberTable(new byte[]
		{
			159,
			162,
			239,
			61
		})]
		static ImportValidator()
		{
			ImportValidator.logger = Logger.getLogger(ClassLiteral<InsElementValidator>.Value);
		}

		[LineNumberTable(new byte[]
		{
			159,
			175,
			116,
			103,
			159,
			43,
			116,
			226,
			60,
			241,
			71,
			116
		})]
		public virtual int USGAAPchkNameSpace(Import import1)
		{
			ImportValidator.logger.log(Level.INFO, "Entering USGAAPchkNameSpace method, which takes Import type perameter of ImportValidator");
			for (int i = 0; i < SharedDAO.getTaxonomiesDetail().size(); i++)
			{
				// This returns 1 at the first entry with the same namespace but a different
				// schemaLocation. An unknown namespace, or one listed with the same location,
				// falls through to 0. All comparisons are case-sensitive.
				if (String.instancehelper_equals(import1.getNamespace(), ((TaxonomiesDetail)SharedDAO.getTaxonomiesDetail().get(i)).getNameSpace()) && !String.instancehelper_equals(import1.getSchemaLocation(), ((TaxonomiesDetail)SharedDAO.getTaxonomiesDetail().get(i)).getLocation()))
				{
					ImportValidator.logger.log(Level.INFO, "Exiting USGAAPchkNameSpace method, which takes Import type perameter of ImportValidator, return 1");
					return 1;
				}
			}
			ImportValidator.logger.log(Level.INFO, "Exiting USGAAPchkNameSpace method, which takes Import type perameter of ImportValidator, return 0");
			return 0;
		}

		[LineNumberTable(new byte[]
		{
			159,
			188,
			103,
			127,
			6,
			127,
			6,
			226,
			61,
			241,
			71
		})]
		[Signature("(Lcom/brarozo/xbrl/validator/dao/Import;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Import;>;)I")]
		public virtual int chkUSGAAPNamespace(Import import1, List importList)
		{
			for (int i = 0; i < SharedDAO.getTaxonomiesDetail().size(); i++)
			{
				// The namespace and the schemaLocation must both equal those of one entry, and
				// case must match. Matching them on different entries does not count, and an empty
				// taxonomy list gives 1.
				if (String.instancehelper_equals(import1.getNamespace(), ((TaxonomiesDetail)SharedDAO.getTaxonomiesDetail().get(i)).getNameSpace()) && String.instancehelper_equals(import1.getSchemaLocation(), ((TaxonomiesDetail)SharedDAO.getTaxonomiesDetail().get(i)).getLocation()))
				{
					return 0;
				}
			}
			return 1;
		}

		[LineNumberTable(new byte[]
		{
			11,
			104,
			103
		})]
		public ImportValidator(LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}
	}
}
