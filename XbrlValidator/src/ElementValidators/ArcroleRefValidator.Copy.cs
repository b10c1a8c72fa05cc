using System;
using org.apache.log4j;
using com.brarozo.xbrl.validator.dao;
using java.util;

#if ikvm
using StringReader = java.io.StringReader;
using StringWriter = java.io.StringWriter;
#else
using StringReader = System.IO.StringReader;
using StringWriter = System.IO.StringWriter;
#endif

namespace com.brarozo.xbrl.validator.ElementValidators
{
	//checks whether the arcrole declared in arcrole refrnc. exist.
	public class ArcroleRefValidator : java.lang.Object
	{

		private static Logger logger = Logger.getLogger(typeof(ArcroleRefValidator));

		///	@param localdao (loding local dao into local class)
		public ArcroleRefValidator(LocalDAO localDAO)
		{

			logger.log(org.apache.log4j.Level.INFO, "Entering constructor method of ArcroleRefValidator");

			this.localDAO = localDAO;

			logger.log(org.apache.log4j.Level.INFO, "Exiting constructor method of ArcroleRefValidator");
		}

		public virtual com.brarozo.xbrl.validator.dao.LocalDAO getLocalDAO()
		{
			return localDAO;
		}

		public virtual void setLocalDAO(com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}

		public virtual int chkUSGAAPArcrole(ArcRoleRef arcRoleRef)
		{

            string sub = arcRoleRef.getHref().Substring(0, arcRoleRef.getHref().IndexOf('#'));

			for (int i = 0; i < SharedDAO.getTaxonomiesDetail().size(); i++)
			{

				if (((TaxonomiesDetail)SharedDAO.getTaxonomiesDetail().get(i)).getLocation().Equals(sub.Trim()))
				{

					return 0;

				}
			}

			return 1;
		}

		private LocalDAO localDAO;
	}
}
