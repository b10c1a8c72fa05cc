/*
 * Checks the root element attributes of an XML Schema document and a map of element positions.
 * Most methods return 1 when their rule fails and 0 otherwise. Attribute checks read the RootXsd
 * name and value lists as parallel arrays matched by index. So a prefix declaration for the target
 * namespace is any attribute whose value equals the targetNamespace value. Some checks also record
 * error codes in the caller's TreeMap through ErrorModel.addErrorCode, and chkRootXSDElement
 * reports only that way. The LocalDAO given to the constructor supplies the other loaded schema
 * documents and the US GAAP checking flag.
 */
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using java.lang;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class RootXsdValidator : Object
	{
		/// <summary>
		/// Shared by all instances and set once in the static constructor.
		/// </summary>
		private static Logger logger;
		private LocalDAO localDAO = null;
		static RootXsdValidator()
		{
			logger = Logger.getLogger(ikvm.@internal.ClassLiteral<RoleTypeValidator>.Value);
		}
		public RootXsdValidator(LocalDAO localDAO) : base()
		{
			this.localDAO = localDAO;
		}
		/// <summary>
		/// Returns 1 and records frta codes in three cases: the schema has no targetNamespace, it
		/// binds another loaded schema's target namespace under a different attribute name, or its
		/// own target-namespace prefix is longer than 12 characters; otherwise returns 0.
		/// </summary>
		public virtual int chkNamespaceLength(RootXsd robj, string fileName, TreeMap localErrorHash)
		{
			RootXsdValidator.logger.log(Level.INFO, "Entering chk_namespacelength method,which takes RootXsd as parameter, of RootXsdValidator");
			// Holds the index of the last targetNamespace attribute, or -1 when there is none.
			int targetIndex = -1;
			for (int i = 0; i < robj.getArrAttributeName().size(); i++)
			{
				if (((string)robj.getArrAttributeName().get(i)).Equals("targetNamespace"))
				{
					targetIndex = i;
				}
			}
			// Without a target namespace, both codes are recorded with empty detail and the later
			// steps, which index by targetIndex, are not reached.
			if (targetIndex == -1)
			{
				ErrorModel.addErrorCode("frta_TargetNamespace", localErrorHash, "");
				ErrorModel.addErrorCode("frta_prefix", localErrorHash, "");
				return 1;
			}
			int docIndex = 0;
			while (docIndex < localDAO.getArrSchemaDocument().size())
			{
				// A schema with the same file name is skipped so the document is not compared with
				// itself.
				if (!((SchemaDocument)localDAO.getArrSchemaDocument().get(docIndex)).getFileName().Equals(fileName))
				{
					RootXsd rootObj = ((SchemaDocument)localDAO.getArrSchemaDocument().get(docIndex)).getRootObj();
					int otherTargetIndex = -1;
					for (int i = 0; i < rootObj.getArrAttributeName().size(); i++)
					{
						if (((string)rootObj.getArrAttributeName().get(i)).Equals("targetNamespace"))
						{
							otherTargetIndex = i;
						}
					}
					// Any attribute with the same value as that schema's targetNamespace is taken
					// as its prefix declaration.
					for (int i = 0; i < rootObj.getArrAttributeName().size(); i++)
					{
						if (i != otherTargetIndex && otherTargetIndex != -1)
						{
							if (((string)rootObj.getArrAttributeValue().get(i)).Equals((string)rootObj.getArrAttributeValue().get(otherTargetIndex)))
							{
								for (int j = 0; j < robj.getArrAttributeName().size(); j++)
								{
									// Matches when the current schema declares the other schema's
									// target namespace under a different attribute name; e.g.
									// other schema targetNamespace N with xmlns:a=N, and current
									// schema with xmlns:b=N, records frta_prefix with detail b.
									if (j != targetIndex && !((string)rootObj.getArrAttributeName().get(i)).Equals((string)robj.getArrAttributeName().get(j)) && ((string)rootObj.getArrAttributeValue().get(otherTargetIndex)).Equals((string)robj.getArrAttributeValue().get(j)))
									{
										if (!((string)robj.getArrAttributeName().get(j)).Equals("xmlns") && !((string)rootObj.getArrAttributeName().get(i)).Equals("xmlns"))
										{
											ErrorModel.addErrorCode("frta_prefix", localErrorHash, ((string)robj.getArrAttributeName().get(j)).Substring(((string)robj.getArrAttributeName().get(j)).IndexOf(':') + 1));
										}
										// Returns 1 on the first match even when no code is
										// recorded because one side is the plain xmlns
										// declaration.
										return 1;
									}
								}
							}
						}
					}
				}
				docIndex++;
			}
			for (int i = 0; i < robj.getArrAttributeValue().size(); i++)
			{
				if (!((string)robj.getArrAttributeName().get(i)).Equals("targetNamespace") && ((string)robj.getArrAttributeValue().get(targetIndex)).Equals((string)robj.getArrAttributeValue().get(i)))
				{
					int prefixIndex = i;
					// The prefix is the text after the first colon, or the whole name when there
					// is none: xmlns:abcdefghijklm gives a 13-character prefix and fails, while
					// xmlns gives 5 and passes.
					if (((string)robj.getArrAttributeName().get(prefixIndex)).Substring(((string)robj.getArrAttributeName().get(prefixIndex)).IndexOf(':') + 1).Length > 12)
					{
						ErrorModel.addErrorCode("frta_prefix", localErrorHash, ((string)robj.getArrAttributeName().get(prefixIndex)).Substring(((string)robj.getArrAttributeName().get(prefixIndex)).IndexOf(':') + 1));
						return 1;
					}
				}
			}
			RootXsdValidator.logger.log(Level.INFO, "Exiting chk_namespacelength method of RootXsdValidator");
			return 0;
		}
		/// <summary>
		/// Returns 1 when targetNamespace appears more than once among the attributes or when
		/// reading them throws; otherwise 0.
		/// </summary>
		public virtual int chkTargetNamespaceDuplicate(RootXsd robj)
		{
			RootXsdValidator.logger.log(Level.INFO, "Entering chkTargetNamespaceDuplicate method,which takes RootXsd as parameter, of RootXsdValidator");
			try
			{
				int count = 0;
				for (int i = 0; i < robj.getArrAttributeName().size(); i++)
				{
					if (((string)robj.getArrAttributeName().get(i)).Equals("targetNamespace"))
					{
						count++;
					}
				}
				if (count > 1)
				{
					RootXsdValidator.logger.log(Level.INFO, "Exiting chkTargetNamespaceDuplicate method of RootXsdValidator, return 0");
					return 1;
				}
			}
			catch (System.Exception)
			{
				return 1;
			}
			RootXsdValidator.logger.log(Level.INFO, "Exiting chkTargetNamespaceDuplicate method of RootXsdValidator, return 0");
			return 0;
		}
		/// <summary>
		/// Returns 1 only when a targetNamespace attribute is present with an empty value; a schema
		/// with no targetNamespace returns 0.
		/// </summary>
		public virtual int chkTargetNamespace(RootXsd robj)
		{
			RootXsdValidator.logger.log(Level.INFO, "Entering chk_targetnamespace method,which takes RootXsd as parameter, of RootXsdValidator");
			for (int i = 0; i < robj.getArrAttributeName().size(); i++)
			{
				if (((string)robj.getArrAttributeName().get(i)).Equals("targetNamespace") && ((string)robj.getArrAttributeValue().get(i)).Equals(""))
				{
					RootXsdValidator.logger.log(Level.INFO, "Exiting for if statement chk_targetnamespace method of RootXsdValidator.");
					return 1;
				}
			}
			RootXsdValidator.logger.log(Level.INFO, "Exiting for if statement chk_targetnamespace method of RootXsdValidator.");
			return 0;
		}
		/// <summary>
		/// Records frta_4.2.4c when the document reports a form attribute, frta_4.2.4a when
		/// elementFormDefault is missing or not qualified, and frta_4.2.4b when
		/// attributeFormDefault is present and not unqualified; a missing attributeFormDefault is
		/// accepted. Always returns 0, so the caller reads results from localErrorHash.
		/// </summary>
		public virtual int chkRootXSDElement(RootXsd robj, SchemaDocument schemaDocument, TreeMap localErrorHash)
		{
			RootXsdValidator.logger.log(Level.INFO, "Entering check_emblb method,which takes RootXsd as parameter, of RootXsdValidator");
			int elementFormDefaultFound = 0;
			if (schemaDocument.isFormAttribute())
			{
				ErrorModel.addErrorCode("frta_4.2.4c", localErrorHash, "Form");
			}
			for (int i = 0; i < robj.getArrAttributeName().size(); i++)
			{
				if (((string)robj.getArrAttributeName().get(i)).Equals("elementFormDefault"))
				{
					elementFormDefaultFound = 1;
					if (!((string)robj.getArrAttributeValue().get(i)).Equals("qualified"))
					{
						RootXsdValidator.logger.log(Level.INFO, "Exiting for if statement check_emblb method of RootXsdValidator.");
						ErrorModel.addErrorCode("frta_4.2.4a", localErrorHash, "elementFormDefault");
					}
				}
				if (((string)robj.getArrAttributeName().get(i)).Equals("attributeFormDefault") && !((string)robj.getArrAttributeValue().get(i)).Equals("unqualified"))
				{
					RootXsdValidator.logger.log(Level.INFO, "Exiting for if statement check_emblb method of RootXsdValidator.");
					ErrorModel.addErrorCode("frta_4.2.4b", localErrorHash, "attributeFormDefault");
				}
			}
			if (elementFormDefaultFound == 0)
			{
				ErrorModel.addErrorCode("frta_4.2.4a", localErrorHash, "elementFormDefault");
			}
			RootXsdValidator.logger.log(Level.INFO, "Exiting for if statement check_emblb method of RootXsdValidator.");
			return 0;
		}
		/// <summary>
		/// Returns 1 when an attribute bound to the target namespace value has an underscore in its
		/// name, e.g. xmlns:my_co; otherwise 0.
		/// </summary>
		public virtual int USGAAPchkTargetNamespace(RootXsd robj)
		{
			RootXsdValidator.logger.log(Level.INFO, "Entering USGAAPchkTargetNamespace method,which takes RootXsd as parameter, of RootXsdValidator");
			for (int i = 0; i < robj.getArrAttributeName().size(); i++)
			{
				if (((string)robj.getArrAttributeName().get(i)).Equals("targetNamespace"))
				{
					for (int j = 0; j < robj.getArrAttributeName().size(); j++)
					{
						if (!((string)robj.getArrAttributeName().get(j)).Equals("targetNamespace") && ((string)robj.getArrAttributeValue().get(i)).Equals((string)robj.getArrAttributeValue().get(j)) && ((string)robj.getArrAttributeName().get(j)).Contains("_"))
						{
							return 1;
						}
					}
					RootXsdValidator.logger.log(Level.INFO, "Exiting for if statement USGAAPchkTargetNamespace method of RootXsdValidator, return 1");
				}
			}
			RootXsdValidator.logger.log(Level.INFO, "Exiting for if statement USGAAPchkTargetNamespace method of RootXsdValidator, return 0");
			return 0;
		}
		/// <summary>
		/// Returns 1 when nameSpace equals the namespace of any TaxonomiesDetail entry from
		/// SharedDAO; nameSpace must be non-null because Equals is called on it.
		/// </summary>
		public virtual int USGAAPchkNameSpaces(string nameSpace)
		{
			RootXsdValidator.logger.log(Level.INFO, "Entering USGAAPchkNameSpaces method,which takes String as parameter, of RootXsdValidator");
			java.util.List taxonomiesDetail = SharedDAO.getTaxonomiesDetail();
			for (int i = 0; i < taxonomiesDetail.size(); i++)
			{
				if (nameSpace.Equals(((TaxonomiesDetail)taxonomiesDetail.get(i)).getNameSpace()))
				{
					RootXsdValidator.logger.log(Level.INFO, "Entering USGAAPchkNameSpaces method,which takes String as parameter, of RootXsdValidator, return 1");
					return 1;
				}
			}
			RootXsdValidator.logger.log(Level.INFO, "Entering USGAAPchkNameSpaces method,which takes String as parameter, of RootXsdValidator, return 0");
			return 0;
		}
		/// <summary>
		/// orderMap maps element names to Integer positions. Returns 1 when schemaRef, looked up
		/// first with the link prefix, is at position 0. One of the two keys must be present.
		/// </summary>
		public virtual int chkRootElement(HashMap orderMap)
		{
			string key = "";
			if (orderMap.containsKey("link:schemaRef"))
			{
				key = "link:schemaRef";
			}
			else if (orderMap.containsKey("schemaRef"))
			{
				key = "schemaRef";
			}
			if (((Integer)orderMap.get(key)).intValue() == 0)
			{
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Returns 1 when some element is at position 1 and it is not schemaRef; e.g.
		/// {xbrli:xbrl=0, context=1, link:schemaRef=2} gives 1. With no element at position 1 it
		/// returns 0.
		/// </summary>
		public virtual int chkFirstChild(HashMap orderMap)
		{
			string key = "";
			if (orderMap.containsKey("link:schemaRef"))
			{
				key = "link:schemaRef";
			}
			else if (orderMap.containsKey("schemaRef"))
			{
				key = "schemaRef";
			}
			if (orderMap.containsValue(Integer.valueOf(1)) && ((Integer)orderMap.get(key)).intValue() != 1)
			{
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Returns 0 only when xbrli:xbrl or xbrl maps to 0. A missing key compares unequal, so a
		/// map with neither key returns 1, as does any exception.
		/// </summary>
		public virtual int chkRoot(HashMap orderMap)
		{
			try
			{
				if (!Integer.valueOf(0).equals(orderMap.get("xbrli:xbrl")) && !Integer.valueOf(0).equals(orderMap.get("xbrl")))
				{
					return 1;
				}
				return 0;
			}
			catch (System.Exception)
			{
				return 1;
			}
		}
		/// <summary>
		/// Applies only when US GAAP checking is on in localDAO, and returns 0 otherwise. It takes
		/// the first present key of xsd:schema, xs:schema and schema, and returns 1 if that
		/// position is not 0. One of these keys must be present when checking is on.
		/// </summary>
		public virtual int USGAAPchkRoot(HashMap orderMap)
		{
			if (localDAO.isCHKUSGAAP())
			{
				string key = "";
				if (orderMap.containsKey("xsd:schema"))
				{
					key = "xsd:schema";
				}
				else if (orderMap.containsKey("xs:schema"))
				{
					key = "xs:schema";
				}
				else if (orderMap.containsKey("schema"))
				{
					key = "schema";
				}
				if (((Integer)orderMap.get(key)).intValue() != 0)
				{
					return 1;
				}
			}
			return 0;
		}
		/// <summary>
		/// Uses the same key order as USGAAPchkRoot but without the flag. Only the first key
		/// present is checked, and a map with none of them returns 0.
		/// </summary>
		public virtual int chkRootSchema(HashMap orderMap)
		{
			if (orderMap.containsKey("xsd:schema"))
			{
				string key = "xsd:schema";
				if (((Integer)orderMap.get(key)).intValue() != 0)
				{
					return 1;
				}
			}
			else if (orderMap.containsKey("xs:schema"))
			{
				string key = "xs:schema";
				if (((Integer)orderMap.get(key)).intValue() != 0)
				{
					return 1;
				}
			}
			else if (orderMap.containsKey("schema"))
			{
				string key = "schema";
				if (((Integer)orderMap.get(key)).intValue() != 0)
				{
					return 1;
				}
			}
			return 0;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static void vf()
		{
		}
	}
}
