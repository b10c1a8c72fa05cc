/*
 * Checks the parts of a schemaRef record and reports each check as an integer code: 0 means it
 * passes and a nonzero value names the failure. chkSchemaRef tests the href, chkType tests the
 * type text, and chkRole tests whether a role attribute name has a value. chkFileType looks up the
 * href's file name in the schema document list held by a LocalDAO. Apart from the shared logger,
 * each check reads only its arguments, except that chkFileType sets the file name on the
 * SchemaDocument it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator.dao;

using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class SchemaRefValidator : java.lang.Object
	{
		/// <summary>
		/// Creates the single class-wide log4j logger once, before the first instance or static
		/// member is used.
		/// </summary>
		static SchemaRefValidator()
		{
			SchemaRefValidator.logger = Logger.getLogger(ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.ElementValidators.SchemaRefValidator>.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SchemaRefValidator(LocalDAO localDAO)
		{
			SchemaRefValidator.logger.log(Level.INFO, "Entering constructor method of SchemaRefValidator");
			this.localDAO = localDAO;
			this.href = "";
			this.type = "";
			SchemaRefValidator.logger.log(Level.INFO, "Exiting constructor method of SchemaRefValidator");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkSchemaRef(SchemaRef s)
		{
			SchemaRefValidator.logger.log(Level.INFO, "Entering chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator");
			// Returns 1 for an empty href and 2 when ".xsd" appears nowhere in it as a
			// case-sensitive substring, so "a.XSD" gives 2 while "a.xsd.bak" gives 0.
			bool hrefEmpty = s.getHref().Equals("");
			int result;
			if (hrefEmpty)
			{
				SchemaRefValidator.logger.log(Level.INFO, "Exiting for if statement chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator,return 1");
				result = 1;
			}
			else
			{
				bool hrefLacksXsd = !s.getHref().Contains(".xsd");
				if (hrefLacksXsd)
				{
					SchemaRefValidator.logger.log(Level.INFO, "Exiting for if statement chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator,return 2");
					result = 2;
				}
				else
				{
					SchemaRefValidator.logger.log(Level.INFO, "Exiting for if statement chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator,return 0");
					result = 0;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkType(SchemaRef s)
		{
			SchemaRefValidator.logger.log(Level.INFO, "Entering chkType method,which takes SchemaRef as parameter, of SchemaRefValidator");
			// Same 0/1/2 scheme as chkSchemaRef, but the type only has to contain "simple"
			// somewhere, case-sensitive: "simple" and "nonsimple" both give 0, "Simple" gives 2.
			bool typeEmpty = s.getType().Equals("");
			int result;
			if (typeEmpty)
			{
				SchemaRefValidator.logger.log(Level.INFO, "Exiting for if statement chkType method,which takes SchemaRef as parameter, of SchemaRefValidator,return 1");
				result = 1;
			}
			else
			{
				bool typeLacksSimple = !s.getType().Contains("simple");
				if (typeLacksSimple)
				{
					SchemaRefValidator.logger.log(Level.INFO, "Exiting for if statement chkType method,which takes SchemaRef as parameter, of SchemaRefValidator,return 2");
					result = 2;
				}
				else
				{
					SchemaRefValidator.logger.log(Level.INFO, "Exiting for if statement chkType method,which takes SchemaRef as parameter, of SchemaRefValidator,return 0");
					result = 0;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkRole(SchemaRef s)
		{
			SchemaRefValidator.logger.log(Level.INFO, "Entering chkType method,which takes SchemaRef as parameter, of SchemaRefValidator");
			// Gives 1 only when a role attribute name is present but its value is null or empty;
			// with no attribute name the value is never looked at and the result is 0.
			bool roleValueEmpty = s.getRoleAttrName() != null && (s.getRoleValue() == null || s.getRoleValue().Equals(""));
			int result;
			if (roleValueEmpty)
			{
				SchemaRefValidator.logger.log(Level.INFO, "Exiting for if statement chkType method,which takes SchemaRef as parameter, of SchemaRefValidator,return 1");
				result = 1;
			}
			else
			{
				SchemaRefValidator.logger.log(Level.INFO, "Exiting for if statement chkType method,which takes SchemaRef as parameter, of SchemaRefValidator,return 0");
				result = 0;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int chkFileType(SchemaRef s, LocalDAO localDAO, SchemaDocument schemadocument)
		{
			java.util.List arrSchemaDocument = localDAO.getArrSchemaDocument();
			schemadocument.setFileName(s.getHref().Substring(s.getHref().LastIndexOf("/") + 1));
			// Both contains and indexOf go through the list's matching, so the lookup depends on
			// how SchemaDocument defines equality.
			bool documentListed = arrSchemaDocument.contains(schemadocument);
			int result;
			if (documentListed)
			{
				// The stored list entry decides the result, not the probe object: 0 if that entry
				// is an XSD document, 1 otherwise.
				bool isXsdDocument = ((SchemaDocument)arrSchemaDocument.get(arrSchemaDocument.indexOf(schemadocument))).isXSDDocument();
				if (isXsdDocument)
				{
					result = 0;
				}
				else
				{
					result = 1;
				}
			}
			else
			{
				// A file name missing from the list is not treated as a failure.
				result = 0;
			}
			return result;
		}

		private static Logger logger;

		internal string href;

		internal string type;

		private LocalDAO localDAO;
	}
}
