/*
 * Decides whether an instance context's dimensions fit a hypercube, and sorts xsi:nil values into
 * numeric codes. getCubeDimensionDomain maps each child dimension of a cube to its set of domain
 * members. Its result is then passed to chkHyperCubeUpdated as cubeDimensionDomainMap, where it is
 * compared with the context's explicit dimension-to-member map and its typed dimension set. During
 * that comparison, chkDomain looks up members and chkDimensionType finds a dimension in the schema
 * documents. Context names use ':' while cube keys and domain sets use '_', so every lookup
 * converts the first form to the second. chkHyperCubeUpdated also sets the shared flags
 * dimensionNotAll, defaultFlag and defaultFlagNotAll as side effects.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
	using com.brarozo.xbrl.validator.common;
	using java.lang;
	using java.util;
	using org.apache.log4j;

	using com.brarozo.xbrl.validator.dao;
	using HyperCube = com.brarozo.xbrl.validator.common.HyperCube;

	/// <summary>
	/// Class to validate 'xsi:nil' attribute in the Ins Element.
	/// </summary>
	public partial class InsElementValidator : java.lang.Object
	{
		/// <summary>
		/// Check dimension type.
		/// </summary>
		/// <param name="name"> </param>
		/// <returns> 0,1 or 2 </returns>
		public virtual int chkDimensionType(string name)
		{
			logger.log(Level.INFO, "Entering chkDimensionType method which takes String as parameter,of InsElementValidator");
			// Each entry of this list is cast to SchemaDocument and searched through its
			// XsdElement list.
			List arrSchemaDocument = localDAO.getArrSchemaDocument();
			string containerName;
			// Only the text after the first ':' or, failing that, the first '_' is kept:
			// "ns:My_Axis" gives "My_Axis", and "ns_My_Axis" also gives "My_Axis".
			if (name.Contains(":"))
			{
				containerName = name.Substring(name.IndexOf(':') + 1);
			}
			else if (name.Contains("_"))
			{
				containerName = name.Substring(name.IndexOf('_') + 1);
			}
			else
			{
				containerName = name;
			}
			// This probe carries only the name; finding it depends on how XsdElement equality
			// behaves for contains and indexOf.
			com.brarozo.xbrl.validator.dao.XsdElement xet = new com.brarozo.xbrl.validator.dao.XsdElement();
			xet.setName(containerName);
			// The first matching element whose substitution group contains "dimensionItem" decides
			// the result; matching elements outside that group are passed over.
			for (int intSchDoc = 0; intSchDoc < arrSchemaDocument.size(); intSchDoc++)
			{
				for (int intQsElemCtr = 0; intQsElemCtr < ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(intSchDoc)).getArrXsdElement().size(); intQsElemCtr++)
				{
					if (((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(intSchDoc)).getArrXsdElement().contains(xet))
					{
						com.brarozo.xbrl.validator.dao.XsdElement ysi = (com.brarozo.xbrl.validator.dao.XsdElement) ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(intSchDoc)).getArrXsdElement().get(((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(intSchDoc)).getArrXsdElement().indexOf(xet));
						if (ysi.getSubstitutionGroup().Contains("dimensionItem"))
						{
							logger.log(Level.INFO, "Exiting chkDimensionType method which returns true,of InsElementValidator");
							// A non-empty typedDomainRef marks a typed dimension (1); an empty one
							// marks an explicit dimension (0).
							if (!ysi.getTypedDomainRef().Equals(""))
							{
								return 1;
							}
							else
							{
								return 0;
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkDimensionType method which returns false,of InsElementValidator");
			// 2 means no schema document defines the name as a dimension item; chkHyperCubeUpdated
			// treats 2 as failure.
			return 2;
		}
		/// <summary>
		/// Check domain.
		/// </summary>
		/// <param name="domainList"> [Set of domain names] </param>
		/// <param name="domain"> [Name of the domain] </param>
		/// <returns> [true, if successful] </returns>
		public virtual bool chkDomain(HashSet domainList, string domain)
		{
			logger.log(Level.INFO, "Entering chkDimension method whch takes ArrayList and String as parameters,of InsElementValidator");
			// Domain sets hold '_'-joined names, so "ns:Member" is looked up as "ns_Member".
			string containerName = domain.Contains(":") ? domain.Replace(":", "_") : domain;
			if (domainList.contains(containerName))
			{
				return true;
			}
			logger.log(Level.INFO, "Exiting chkDimension method which returns false,of InsElementValidator");
			return false;
		}

		/// <summary>
		/// Builds one HashSet per child of the cube, filled by getDomainSet with unusableList
		/// passed through, and keys it by the child's value.
		/// </summary>
		public virtual HashMap getCubeDimensionDomain(com.brarozo.xbrl.validator.common.HyperCube cube, List unusableList)
		{
			
			
			HashMap cubeDimensionDomainMap = new HashMap();
			
			for (Iterator iterator = cube.getChild().iterator(); iterator.hasNext();)
			{
				HyperCube child = (HyperCube) iterator.next();
				
				HashSet dimDomainSet = new HashSet();
				
				getDomainSet(child,dimDomainSet,unusableList);
				
				// Children with equal values overwrite one another, and a null value becomes a
				// null key, which chkHyperCubeUpdated removes.
				cubeDimensionDomainMap.put(child.getValue(), dimDomainSet);
				
			}
			
			return cubeDimensionDomainMap;
		}

		/// <summary>
		/// Check hypercube closed.
		/// </summary>
		/// <param name="hyperCube"> [Name of the Hypercube] </param>
		/// <param name="dimDomainMap"> [Instance of HashMap object] </param>
		/// <param name="contextTypedDimList"> [Instance of HashSet object] </param>
		/// <param name="closed"> [Hypercube closed] </param>
		/// <param name="cube"> [Instance of HyperCube object] </param>
		/// <returns> [true or false] </returns>
		public virtual bool chkHyperCubeUpdated(string hyperCube, HashMap dimDomainMap, HashSet contextTypedDimList, string closed, HyperCube cube, string hyperCubeType, List unusableList, HashMap cubeDimensionDomainMap)
		{
			logger.log(Level.INFO, "Entering chkHyperCube method which takes Two Strings and Segment as paramter of InsElementValidator");
			int falg = 0;
			Locator loc = new Locator();
			loc.setLabel(hyperCube);
			
			// This changes the caller's map, so all size comparisons below count only named
			// dimensions.
			cubeDimensionDomainMap.remove(null);

			// For an empty "notAll" cube, this only records dimensionNotAll; checking continues.
			if (cubeDimensionDomainMap.size() == 0)
			{
				if (hyperCubeType.Equals("notAll"))
				{
					dimensionNotAll = true;
				}
			}
			

			if (cubeDimensionDomainMap.size() > 0)
			{
				// falg ends as 1 only if getDefaultFlag holds for every cube dimension; the first
				// dimension without a default resets it to 0 and stops the loop. An empty map
				// leaves it 0.
				for (Iterator iterator = cubeDimensionDomainMap.keySet().iterator(); iterator.hasNext();)
				{
					string nextDim = (string) iterator.next();
					if (getDefaultFlag(nextDim))
					{
						falg = 1;
					}
					else 
					{
						falg = 0;
						break;
					}
				}
			}

			// When every cube dimension has a default and the context has no explicit dimensions,
			// an "all" cube passes here, before any closed check, even if typed dimensions are
			// present.
			if (falg == 1 && dimDomainMap.size() == 0)
			{
				if (hyperCubeType.Equals("all"))
				{
					defaultFlag = true;
					return true;
				}
			}
			if (falg == 1 && hyperCubeType.Equals("notAll"))
			{
				defaultFlagNotAll = true;
			}

			// Only the exact string "true" takes the strict branch; any other value takes the
			// lenient one.
			if (closed.Equals("true"))
			{
				// An empty closed cube rejects any context dimension; a context without dimensions
				// falls through to the final true.
				if (cubeDimensionDomainMap.size() == 0)
				{
					if (dimDomainMap.size() > 0 || contextTypedDimList.size() > 0)
					{
						logger.log(Level.INFO, "Exiting chkHyperCube method which returns true, of InsElementValidator");
						return false;
					}
				}
				if (cubeDimensionDomainMap.size() > 0 && dimDomainMap.size() == 0 && contextTypedDimList.size() == 0)
				{
					return false;
				}

				// Explicit dimensions must match both the dimension and the domain member; typed
				// ones must each be a dimension of the cube.
				if (cubeDimensionDomainMap.size() == dimDomainMap.size())
				{
					Iterator it = dimDomainMap.keySet().iterator();
					while (it.hasNext())
					{
						string d = (string) it.next();
						string dme = (string) dimDomainMap.get(d);
						// Context names are converted before lookup, e.g. "ns:Axis" is looked up
						// as "ns_Axis".
						if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
						{
							return false;
						}
						else if (!chkDomain((HashSet) cubeDimensionDomainMap.get(d.Replace(":", "_")), dme))
						{
							return false;
						}
					}
					if (contextTypedDimList.size() > 0)
					{
						it = contextTypedDimList.iterator();
						while (it.hasNext())
						{
							string d = (string) it.next();
							if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
							{
								return false;
							}
						}
					}
				}
				else if (cubeDimensionDomainMap.size() == contextTypedDimList.size())
				{
					// Reached when the cube's size equals the typed count instead; then only typed
					// names are checked.
					Iterator it = contextTypedDimList.iterator();
					while (it.hasNext())
					{
						string d = (string) it.next();
						if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
						{
							return false;
						}
					}

				}
				else
				{
					// The cube has more dimensions than the context's explicit ones. Here explicit
					// dimensions are checked only for membership, not for their members, and
					// absent cube dimensions are allowed.
					if (cubeDimensionDomainMap.size() > dimDomainMap.size())
					{
						Iterator it = dimDomainMap.keySet().iterator();
						while (it.hasNext())
						{
							string d = (string) it.next();

							if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
							{
								return false;
							}
						}
						if (cubeDimensionDomainMap.size() > contextTypedDimList.size())
						{
							it = contextTypedDimList.iterator();
							while (it.hasNext())
							{
								string d = (string) it.next();
								if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
								{
									return false;
								}
							}
							logger.log(Level.INFO, "Exiting chkHyperCube method which method which returns false, of InsElementValidator");
						}
						logger.log(Level.INFO, "Exiting chkHyperCube method which method which returns false, of InsElementValidator");
						return true;
					}
					else if (contextTypedDimList.size() > 0 && cubeDimensionDomainMap.size() > contextTypedDimList.size())
					{
						// Reached when the context has more explicit dimensions than the cube, but
						// fewer typed ones than the cube.
						Iterator it = contextTypedDimList.iterator();
						while (it.hasNext())
						{
							string d = (string) it.next();
							if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
							{
								return false;
							}
						}
						logger.log(Level.INFO, "Exiting chkHyperCube method which method which returns false, of InsElementValidator");
						return true;

					}
					else
					{
						// For example, a closed cube of 2 dimensions against 3 explicit and 0
						// typed context dimensions fails here.
						return false;
					}
				}
			}
			else
			{
				// In the lenient branch a cube without dimensions accepts any context.
				if (cubeDimensionDomainMap.size() == 0)
				{
					logger.log(Level.INFO, "Exiting chkHyperCube method which returns true, of InsElementValidator");
					return true;
				}

				if (cubeDimensionDomainMap.size() > 0 && dimDomainMap.size() == 0 && contextTypedDimList.size() == 0)
				{
					return false;
				}

				if (cubeDimensionDomainMap.size() == dimDomainMap.size())
				{
					// This is the same dimension-and-member check as in the closed branch; typed
					// names are checked only when their count also equals the cube's size.
					Iterator it = dimDomainMap.keySet().iterator();
					while (it.hasNext())
					{
						string d = (string) it.next();
						string dme = (string) dimDomainMap.get(d);
						if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
						{
							return false;
						}
						else if (!chkDomain((HashSet) cubeDimensionDomainMap.get(d.Replace(":", "_")), dme))
						{
							return false;
						}
					}
					if (cubeDimensionDomainMap.size() == contextTypedDimList.size())
					{
						it = contextTypedDimList.iterator();
						while (it.hasNext())
						{
							string d = (string) it.next();
							if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
							{
								return false;
							}
						}
					}
				}
				else if (cubeDimensionDomainMap.size() == contextTypedDimList.size())
				{
					Iterator it = contextTypedDimList.iterator();
					while (it.hasNext())
					{
						string d = (string) it.next();
						if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
						{
							return false;
						}
					}

				}
				else if (cubeDimensionDomainMap.size() < dimDomainMap.size())
				{
					// The context has extra explicit dimensions, which are allowed here. For each
					// cube dimension, its match is searched among them, and c counts the matches.
					// For example, with cube {A,B} and context {A,B,C}, c reaches 2.
					Iterator it = cubeDimensionDomainMap.keySet().iterator();
					int c = 0;
					while (it.hasNext())
					{
						string s1 = (string) it.next();
						Iterator it1 = dimDomainMap.keySet().iterator();
						while (it1.hasNext())
						{
							string d = (string) it1.next();
							string dme = (string) dimDomainMap.get(d);

							if (s1.Equals(d.Replace(":", "_")))
							{
								c++;
								// On a match, a typed dimension (1) accepts at once, an unknown
								// one (2) rejects, and an explicit one (0) must have its member in
								// the cube's domain set.
								int typeFound = chkDimensionType(d);
								if (typeFound == 1)
								{
									return true;
								}
								else if (typeFound == 2)
								{
									return false;
								}
								else if (!chkDomain((HashSet) cubeDimensionDomainMap.get(d.Replace(":", "_")), dme))
								{
									return false;
								}
							}
							// Once every cube dimension has been matched, the inner scan stops.
							if (c == cubeDimensionDomainMap.size())
							{
								break;
							}
						}
					}
					// A cube dimension the context lacks fails, as it does with fewer context
					// dimensions, unless every cube dimension has a default or the context has typed ones.
					if (c < cubeDimensionDomainMap.size() && falg == 0 && contextTypedDimList.size() == 0)
					{
						return false;
					}
					// Only when typed dimensions outnumber the cube's are they scanned the same
					// way, with codes 1 and 2 deciding at once.
					if (cubeDimensionDomainMap.size() < contextTypedDimList.size())
					{
						it = cubeDimensionDomainMap.keySet().iterator();
						c = 0;
						while (it.hasNext())
						{
							string s1 = (string) it.next();
							Iterator it1 = contextTypedDimList.iterator();
							while (it1.hasNext())
							{
								string d = (string) it1.next();

								if (s1.Equals(d.Replace(":", "_")))
								{
									c++;
									int result = chkDimensionType(d);
									if (result == 1)
									{
										return true;
									}
									else if (result == 2)
									{
										return false;
									}
								}
								if (c == cubeDimensionDomainMap.size())
								{
									break;
								}
							}
						}
					}
				}
				else if (cubeDimensionDomainMap.size() > dimDomainMap.size() && falg == 1)
				{
					// Fewer explicit context dimensions are allowed only when every cube dimension
					// has a default (falg 1). Membership is checked, but members are not.
					Iterator it = dimDomainMap.keySet().iterator();
					while (it.hasNext())
					{
						string d = (string) it.next();
						 string dme = (string) dimDomainMap.get(d);

						if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
						{
							return false;
						}
					}
					if (cubeDimensionDomainMap.size() > contextTypedDimList.size())
					{
						it = contextTypedDimList.iterator();
						while (it.hasNext())
						{
							string d = (string) it.next();
							if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
							{
								return false;
							}
						}
					}
					logger.log(Level.INFO, "Exiting chkHyperCube method which method which returns false, of InsElementValidator");
					return true;
				}
				else if (contextTypedDimList.size() > 0 && cubeDimensionDomainMap.size() > contextTypedDimList.size())
				{
					// Here typed dimensions must belong to the cube, and missing cube dimensions
					// are tolerated.
					Iterator it = contextTypedDimList.iterator();
					while (it.hasNext())
					{
						string d = (string) it.next();
						if (!cubeDimensionDomainMap.keySet().contains(d.Replace(":", "_")))
						{
							return false;
						}
					}
					logger.log(Level.INFO, "Exiting chkHyperCube method which method which returns false, of InsElementValidator");
					return true;

				}
				else
				{
					// For example, 3 cube dimensions without defaults against 1 explicit and 0
					// typed context dimensions fail here.
					return false;
				}
			}
			// Reached after any size branch whose checks all passed, or after an empty closed cube
			// met a context without dimensions.
			logger.log(Level.INFO, "Exiting chkHyperCube method which returns true,of InsElementValidator");
			return true;
		}
		/// <summary>
		/// Check xsinil.
		/// </summary>
		/// <param name="xsiNill"> [Value of the xsi:nil attribute] </param>
		/// <returns> 0,1 or 2 </returns>
		public virtual int chkxsinil(string xsiNill)
		{
			logger.log(Level.INFO, "Entering chkxsinil method,which takes InsElement as parameter, of InsElementValidator");
			// "" gives 0, "true" gives 2, and any other value, such as "false", gives 1; a null
			// argument throws on the Equals call.
			if (!xsiNill.Equals(""))
			{
				if (!xsiNill.Equals("true"))
				{
					logger.log(Level.INFO, "Exiting chkxsinil method of InsElementValidator,returns 1");
					return 1;
				}
				else
				{
					return 2;
				}
			}
			else
			{
				logger.log(Level.INFO, "Exiting chkxsinil method of InsElementValidator,returns 0");
				return 0;
			}
		}

	}
}
