/*
 * Checks whether an Import's namespace and schemaLocation name a known schema, returning 0 when
 * they do and 1 when they do not. Both checks compare the pair against the shared TaxonomiesDetail
 * list. USGAAPchkNameSpace also falls back to SharedDAO's href list and namespace list, read in
 * parallel by index. These lists are static state in SharedDAO, so the result depends on what has
 * been loaded there before the call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using com.brarozo.xbrl.validator;
using com.brarozo.xbrl.validator.dao;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class ImportValidator : global::java.lang.Object
	{
		private static global::org.apache.log4j.Logger logger;
		
		private com.brarozo.xbrl.validator.dao.LocalDAO localDAO;
		
		[LineNumberTable(new byte[] { 159, 162, 239, 61 })]
		static ImportValidator()
		{
			logger = org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator>.Value);
		}
		
		[LineNumberTable(new byte[]
				{ 159, 175, 148, 135, 159, 43, 127, 55, 226, 59,
					244, 74, 117, 159, 47, 159, 23, 127, 55, 226,
					59, 255, 62, 73, 129, 130, 116 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int USGAAPchkNameSpace(com.brarozo.xbrl.validator.dao.Import import1)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering USGAAPchkNameSpace method, which takes Import type perameter of ImportValidator");
			try
			{
				for (int count = 0; count < com.brarozo.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().size(); count++)
				{
					if (global::java.lang.String.instancehelper_equals(import1.getNamespace(), ((com.brarozo.xbrl.validator.dao.TaxonomiesDetail)com.brarozo.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().@get(count)).getNameSpace()) && global::java.lang.String.instancehelper_equals(import1.getSchemaLocation(), ((com.brarozo.xbrl.validator.dao.TaxonomiesDetail)com.brarozo.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().@get(count)).getLocation()))
					{
						logger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkNameSpace method, which takes Import type perameter of ImportValidator, return 1");
						return 0;
					}
				}
				if (com.brarozo.xbrl.validator.dao.SharedDAO.getHrefList().contains(import1.getSchemaLocation()))
				{
					// The href list and the namespace list are read at the same index, so entry
					// count of the namespace list must cover every href index. A matching pair
					// counts only when both values sit at the same position.
					for (int count = 0; count < com.brarozo.xbrl.validator.dao.SharedDAO.getHrefList().size(); count++)
					{
						if (global::java.lang.String.instancehelper_equals(import1.getNamespace(), com.brarozo.xbrl.validator.dao.SharedDAO.getNameSpaceList().@get(count)) && global::java.lang.String.instancehelper_equals(import1.getSchemaLocation(), com.brarozo.xbrl.validator.dao.SharedDAO.getHrefList().@get(count)))
						{
							logger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkNameSpace method, which takes Import type perameter of ImportValidator, return 1");
							return 0;
						}
					}
				}
			}
			catch (global::java.lang.Exception)
			{
				return 1;
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkNameSpace method, which takes Import type perameter of ImportValidator, return 0");
			return 1;
		}
		
		/// <summary>
		/// Applies only the TaxonomiesDetail stage of USGAAPchkNameSpace, with no href-list
		/// fallback and no exception handling. An import whose location appears only in the href
		/// list returns 1 here.
		/// </summary>
		[LineNumberTable(new byte[]
				{ 14, 103, 127, 6, 127, 6, 226, 61, 241, 71 }), Signature("(Lcom/brarozo/xbrl/validator/dao/Import;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Import;>;)I"
			), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkUSGAAPNamespace(com.brarozo.xbrl.validator.dao.Import import1, global::java.util.List importList)
		{
			for (int i = 0; i < com.brarozo.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().size(); i++)
			{
				if (global::java.lang.String.instancehelper_equals(import1.getNamespace(), ((com.brarozo.xbrl.validator.dao.TaxonomiesDetail)com.brarozo.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().@get(i)).getNameSpace()) && global::java.lang.String.instancehelper_equals(import1.getSchemaLocation(), ((com.brarozo.xbrl.validator.dao.TaxonomiesDetail)com.brarozo.xbrl.validator.dao.SharedDAO.getTaxonomiesDetail().@get(i)).getLocation()))
				{
					return 0;
				}
			}
			return 1;
		}
		
		[LineNumberTable(new byte[] { 29, 104, 103 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ImportValidator(com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}
	}
}
