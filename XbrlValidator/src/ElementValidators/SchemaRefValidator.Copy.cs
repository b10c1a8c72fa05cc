/*
 * Checks a SchemaRef: chkSchemaRef and chkType each return 1 when the value is empty, 2 when it
 * lacks a required substring, and 0 otherwise. Both read only the SchemaRef passed in, and callers
 * interpret the codes.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
	using Level = org.apache.log4j.Level;

	using Logger = org.apache.log4j.Logger;

	using SchemaRef = com.brarozo.xbrl.validator.dao.SchemaRef;

	public class SchemaRefValidator : object
	{
		private static Logger logger;
		private com.brarozo.xbrl.validator.dao.LocalDAO localDAO;
		internal string href;
		internal string type;

		static SchemaRefValidator()
		{
			logger = Logger.getLogger(typeof(SchemaRefValidator).FullName);
		}

		public SchemaRefValidator(com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			logger.log(Level.INFO, "Entering constructor method of SchemaRefValidator");
			this.localDAO = localDAO;
			href = "";
			type = "";
			logger.log(Level.INFO, "Exiting constructor method of SchemaRefValidator");
		}

		public virtual int chkSchemaRef(com.brarozo.xbrl.validator.dao.SchemaRef s)
		{
			logger.log(Level.INFO, "Entering chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator");
			if (s.getHref().Equals(""))
			{
				logger.log(Level.INFO, "Exiting for if statement chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator,return 1");
				return 1;
			}
			string href = s.getHref();
			// This is a substring test, not an extension test, so "core.xsd#part" and "a.xsdx"
			// both pass.
			if (!href.Contains(".xsd"))
			{
				logger.log(Level.INFO, "Exiting for if statement chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator,return 2");
				return 2;
			}
			logger.log(Level.INFO, "Exiting for if statement chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator,return 0");
			return 0;
		}

		public virtual int chkType(com.brarozo.xbrl.validator.dao.SchemaRef s)
		{
			logger.log(Level.INFO, "Entering chkType method,which takes SchemaRef as parameter, of SchemaRefValidator");
			if (s.getType().Equals(""))
			{
				logger.log(Level.INFO, "Exiting for if statement chkType method,which takes SchemaRef as parameter, of SchemaRefValidator,return 1");
				return 1;
			}
			string type = s.getType();
			// Any value containing "simple" passes, so "xlink:simple" and "simpleType" are both
			// accepted.
			if (!type.Contains("simple"))
			{
				logger.log(Level.INFO, "Exiting for if statement chkType method,which takes SchemaRef as parameter, of SchemaRefValidator,return 2");
				return 2;
			}
			logger.log(Level.INFO, "Exiting for if statement chkType method,which takes SchemaRef as parameter, of SchemaRefValidator,return 0");
			return 0;
		}
	}
}
