/*
 * Checks the root schema's attributes and the order of a document's top-level elements, each
 * method returning 0 when its rule holds and a small nonzero code otherwise. The attribute checks
 * read a RootXsd whose name list and value list are parallel, so index i of one pairs with index i
 * of the other. The order checks take a map from element name to its position, where 0 is the root
 * and 1 the first child. A shared LocalDAO switch turns the US GAAP root check on or off, and one
 * method also reads the taxonomy list held by SharedDAO.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
	using java.lang;
	using java.util;
	using Level = org.apache.log4j.Level;
	using Logger = org.apache.log4j.Logger;
	using RootXsd = com.brarozo.xbrl.validator.dao.RootXsd;
	using SharedDAO = com.brarozo.xbrl.validator.dao.SharedDAO;
	using TaxonomiesDetail = com.brarozo.xbrl.validator.dao.TaxonomiesDetail;

	public class RootXsdValidator : object
	{
		private static Logger logger;
		private com.brarozo.xbrl.validator.dao.LocalDAO localDAO;

		static RootXsdValidator()
		{
			logger = Logger.getLogger(typeof(RootXsdValidator).FullName);
		}

		public RootXsdValidator(com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
		{
			this.localDAO = localDAO;
		}

		/// <summary>
		/// Only the last targetNamespace index is kept in num2. If there is none, num2 stays 0 and
		/// the first attribute's value is used for the comparison.
		/// </summary>
		public virtual int chkNamespaceLength(com.brarozo.xbrl.validator.dao.RootXsd robj, string fileName, HashMap localErrorHash)
		{
			logger.log(Level.INFO, "Entering chk_namespacelength method,which takes RootXsd as parameter, of RootXsdValidator");
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			while (num3 < robj.getArrAttributeName().size())
			{
				if (((string)robj.getArrAttributeName().get(num3)).Equals("targetNamespace"))
				{
					num++;
					num2 = num3;
				}
				int num4 = num3;
				num3 = num4 + 1;
			}
			num3 = 0;
			while (num3 < robj.getArrAttributeValue().size())
			{
				// Matches any other attribute whose value equals the targetNamespace value, such
				// as a namespace declaration that binds a prefix to it.
				if (!((string)robj.getArrAttributeName().get(num3)).Equals("targetNamespace") && ((string)robj.getArrAttributeValue().get(num2)).Equals(robj.getArrAttributeValue().get(num3)))
				{
					int num5 = num3;
					// Takes the text after the first colon, or the whole name when there is no
					// colon, since IndexOf gives -1. For example "xmlns:abcdefghijklmn" yields a
					// 14-character prefix, which is over 12, so "frta_prefix" is recorded and 1 is
					// returned.
					if (((string)robj.getArrAttributeName().get(num5)).Substring(((string)robj.getArrAttributeName().get(num5)).IndexOf(':') + 1).Length > 12)
					{
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("frta_prefix", localErrorHash, ((string)robj.getArrAttributeName().get(num5)).Substring(((string)robj.getArrAttributeName().get(num5)).IndexOf(':') + 1));
						return 1;
					}
				}
				int num6 = num3;
				num3 = num6 + 1;
			}
			logger.log(Level.INFO, "Exiting chk_namespacelength method of RootXsdValidator");
			return 0;
		}

		public virtual int chkTargetNamespaceDuplicate(com.brarozo.xbrl.validator.dao.RootXsd robj)
		{
			logger.log(Level.INFO, "Entering chkTargetNamespaceDuplicate method,which takes RootXsd as parameter, of RootXsdValidator");
			try
			{
				int num = 0;
				for (int i = 0; i < robj.getArrAttributeName().size(); i++)
				{
					if (((string)robj.getArrAttributeName().get(i)).Equals("targetNamespace"))
					{
						num++;
					}
				}
				// Only a count above one fails. A schema with no targetNamespace passes this
				// check.
				if (num > 1)
				{
					logger.log(Level.INFO, "Exiting chkTargetNamespaceDuplicate method of RootXsdValidator, return 0");
					return 1;
				}
			}
			catch (System.Exception)
			{
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkTargetNamespaceDuplicate method of RootXsdValidator, return 0");
			return 0;
		}

		public virtual int chkTargetNamespace(com.brarozo.xbrl.validator.dao.RootXsd robj)
		{
			logger.log(Level.INFO, "Entering chk_targetnamespace method,which takes RootXsd as parameter, of RootXsdValidator");
			for (int i = 0; i < robj.getArrAttributeName().size(); i++)
			{
				// Only a targetNamespace that is present but empty fails. A missing attribute
				// returns 0.
				if (((string)robj.getArrAttributeName().get(i)).Equals("targetNamespace") && ((string)robj.getArrAttributeValue().get(i)).Equals(""))
				{
					logger.log(Level.INFO, "Exiting for if statement chk_targetnamespace method of RootXsdValidator.");
					return 1;
				}
			}
			logger.log(Level.INFO, "Exiting for if statement chk_targetnamespace method of RootXsdValidator.");
			return 0;
		}

		public virtual int chkRootXSDElement(com.brarozo.xbrl.validator.dao.RootXsd robj)
		{
			logger.log(Level.INFO, "Entering check_emblb method,which takes RootXsd as parameter, of RootXsdValidator");
			// The first offending attribute in list order decides the code: 1 for
			// elementFormDefault not "qualified", 2 for attributeFormDefault not "unqualified".
			// Absent attributes are not checked.
			for (int i = 0; i < robj.getArrAttributeName().size(); i++)
			{
				if (((string)robj.getArrAttributeName().get(i)).Equals("elementFormDefault") && !((string)robj.getArrAttributeValue().get(i)).Equals("qualified"))
				{
					logger.log(Level.INFO, "Exiting for if statement check_emblb method of RootXsdValidator.");
					return 1;
				}
				if (((string)robj.getArrAttributeName().get(i)).Equals("attributeFormDefault") && !((string)robj.getArrAttributeValue().get(i)).Equals("unqualified"))
				{
					logger.log(Level.INFO, "Exiting for if statement check_emblb method of RootXsdValidator.");
					return 2;
				}
			}
			logger.log(Level.INFO, "Exiting for if statement check_emblb method of RootXsdValidator.");
			return 0;
		}

		public virtual int USGAAPchkTargetNamespace(com.brarozo.xbrl.validator.dao.RootXsd robj)
		{
			logger.log(Level.INFO, "Entering USGAAPchkTargetNamespace method,which takes RootXsd as parameter, of RootXsdValidator");
			for (int i = 0; i < robj.getArrAttributeName().size(); i++)
			{
				if (((string)robj.getArrAttributeName().get(i)).Equals("targetNamespace"))
				{
					string str = (string)robj.getArrAttributeValue().get(i);
					if (str.Contains("_"))
					{
						logger.log(Level.INFO, "Exiting for if statement USGAAPchkTargetNamespace method of RootXsdValidator, return 1");
						return 1;
					}
				}
			}
			logger.log(Level.INFO, "Exiting for if statement USGAAPchkTargetNamespace method of RootXsdValidator, return 0");
			return 0;
		}

		public virtual int USGAAPchkNameSpaces(string nameSpace)
		{
			logger.log(Level.INFO, "Entering USGAAPchkNameSpaces method,which takes String as parameter, of RootXsdValidator");
			// Returns 1 when the namespace exactly equals any registered taxonomy namespace, so 1
			// here means a match, not an error.
			java.util.List taxonomiesDetail = SharedDAO.getTaxonomiesDetail();
			for (int i = 0; i < taxonomiesDetail.size(); i++)
			{
				if (nameSpace.Equals(((TaxonomiesDetail)taxonomiesDetail.get(i)).getNameSpace()))
				{
					logger.log(Level.INFO, "Entering USGAAPchkNameSpaces method,which takes String as parameter, of RootXsdValidator, return 1");
					return 1;
				}
			}
			logger.log(Level.INFO, "Entering USGAAPchkNameSpaces method,which takes String as parameter, of RootXsdValidator, return 0");
			return 0;
		}

		public virtual int chkRootElement(HashMap orderMap)
		{
			// The caller must supply a map holding link:schemaRef or schemaRef. Otherwise the
			// lookup uses the empty string, and a missing key gives null before intValue.
			string str = "";
			if (orderMap.containsKey("link:schemaRef"))
			{
				str = "link:schemaRef";
			}
			else if (orderMap.containsKey("schemaRef"))
			{
				str = "schemaRef";
			}
			if (((Integer)orderMap.get(str)).intValue() == 0)
			{
				return 1;
			}
			return 0;
		}

		public virtual int chkFirstChild(HashMap orderMap)
		{
			string str = "";
			if (orderMap.containsKey("link:schemaRef"))
			{
				str = "link:schemaRef";
			}
			else if (orderMap.containsKey("schemaRef"))
			{
				str = "schemaRef";
			}
			// Fails only when some element holds position 1 and it is not the schemaRef. For
			// example {xbrli:xbrl=0, context=1, link:schemaRef=2} returns 1.
			if (orderMap.containsValue(Integer.valueOf(1)) && ((Integer)orderMap.get(str)).intValue() != 1)
			{
				return 1;
			}
			return 0;
		}

		public virtual int chkRoot(HashMap orderMap)
		{
			try
			{
				// Short-circuit order matters here. If xbrli:xbrl is at 0, the result is 0. The
				// plain xbrl key is looked up only when xbrli:xbrl is mapped to a nonzero
				// position. Any missing key throws, and the catch returns 1.
				if (((Integer)orderMap.get("xbrli:xbrl")).intValue() == 0 || ((Integer)orderMap.get("xbrl")).intValue() == 0)
				{
					return 0;
				}
			}
			catch (System.Exception)
			{
				return 1;
			}
			return 1;
		}

		public virtual int USGAAPchkRoot(HashMap orderMap)
		{
			if (localDAO.isCHKUSGAAP())
			{
				string str = "";
				// Takes the first schema spelling present, in the order xsd:, xs:, then
				// unprefixed. The result is 1 if that entry is not at position 0.
				if (orderMap.containsKey("xsd:schema"))
				{
					str = "xsd:schema";
				}
				else if (orderMap.containsKey("xs:schema"))
				{
					str = "xs:schema";
				}
				else if (orderMap.containsKey("schema"))
				{
					str = "schema";
				}
				if (((Integer)orderMap.get(str)).intValue() != 0)
				{
					return 1;
				}
			}
			return 0;
		}

		public virtual int chkRootSchema(HashMap orderMap)
		{
			// Same order of spellings as USGAAPchkRoot, but it runs regardless of the US GAAP
			// switch. When no schema key is present it returns 0.
			if (orderMap.containsKey("xsd:schema"))
			{
				string str = "xsd:schema";
				if (((Integer)orderMap.get(str)).intValue() != 0)
				{
					return 1;
				}
			}
			else if (orderMap.containsKey("xs:schema"))
			{
				string str = "xs:schema";
				if (((Integer)orderMap.get(str)).intValue() != 0)
				{
					return 1;
				}
			}
			else if (orderMap.containsKey("schema"))
			{
				string str = "schema";
				if (((Integer)orderMap.get(str)).intValue() != 0)
				{
					return 1;
				}
			}
			return 0;
		}
	}
}
