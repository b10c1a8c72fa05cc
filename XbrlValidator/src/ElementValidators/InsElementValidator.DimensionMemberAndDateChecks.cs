/*
 * Checks the dimensional data of an XBRL instance against shared definition maps and hypercubes,
 * and records each failure in the caller's localErrorHash through ErrorModel.addErrorCode.
 * chkGenericDimentionMember first groups contexts that share dimension content, then reports each
 * dimension and member pair from the shared final map that matches a context but has no matching
 * fact in the grouped contexts. chkPrimaryItemUpdated runs each fact through its "all" hypercubes
 * and then its "notAll" hypercubes, using findelement and chkHyperCubeUpdated, and decides from
 * both outcomes whether to record an error. chkInsEleDate compares a date string with a fixed
 * cutoff.
 */
using System;
namespace com.brarozo.xbrl.validator.ElementValidators
{
	using org.apache.log4j;
	public partial class InsElementValidator 
	{
		/// <summary>
		/// Works in two passes: it first builds concMap from every context, then tests each
		/// dimensional context against finalMap, so the first pass must finish before the second
		/// starts.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void  chkGenericDimentionMember(java.util.List insElements, java.util.List contexts, java.util.TreeMap localErrorHash)
		{
			// As used below, each finalMap key is compared with fact local names, and its value is
			// a set of maps from a dimension to the set of members allowed for it.
			java.util.HashMap finalMap = com.brarozo.xbrl.validator.dao.SharedDAO.getFinalMap();
			java.util.HashMap dimensionKeyMap = com.brarozo.xbrl.validator.dao.SharedDAO.getDimensionKeyMap();
			System.String defMem = null;
			// memNotFound becomes 1 when a supporting fact is found, and flag becomes 1 when a
			// pair from finalMap matches the context. Both are reset for each pair, so the check
			// after the set loop sees the values left by the last pair examined.
			int memNotFound = 0;
			int flag = 0;
			java.util.HashMap concMap = new java.util.HashMap();
			java.util.HashSet concSet = new java.util.HashSet();
			// Example: context A has [x] and context B has [x, y]. Pass A gives x->{A, B}. Pass B
			// then gives x->{A, B} and y->{A, B}, replacing A's entry. A later context sharing a
			// text replaces that text's entry with its own set.
			for (int m = 0; m < contexts.size(); m++)
			{
				// A fresh set for each outer context, shared by all of that context's texts, so
				// every matching text maps to the same set object.
				concSet = new java.util.HashSet();
				java.util.List conTem = ((com.brarozo.xbrl.validator.dao.Context) contexts.get(m)).getDimensiontextContent(((com.brarozo.xbrl.validator.dao.Context) contexts.get(m)).getEntity());
				if (conTem.size() != 0)
				{
					// m2 also covers m itself, so a context always adds its own id for each of its
					// texts.
					for (int m2 = 0; m2 < contexts.size(); m2++)
					{
						java.util.List conTem1 = ((com.brarozo.xbrl.validator.dao.Context) contexts.get(m2)).getDimensiontextContent(((com.brarozo.xbrl.validator.dao.Context) contexts.get(m2)).getEntity());
						if (conTem1.size() != 0)
						{
							for (int j = 0; j < conTem.size(); j++)
							{
								for (int j1 = 0; j1 < conTem1.size(); j1++)
								{
									if (((System.String) conTem.get(j)).Equals(conTem1.get(j1)))
									{
										concSet.add(((com.brarozo.xbrl.validator.dao.Context) contexts.get(m2)).getId());
										concMap.put(conTem.get(j), concSet);
										// One match per text and partner is enough, because the id
										// is already in the set.
										break;
									}
								}
							}
						}
					}
				}
			}
			// Index into dimnType of the first member that is a concMap key. It stays -1 when no
			// member qualifies.
			int pos = - 1;
			for (int l = 0; l < contexts.size(); l++)
			{
				// getDimension fills these parallel lists, so the same index pairs a dimension in
				// dimns with its member in dimnType.
				java.util.ArrayList dimns = new java.util.ArrayList();
				java.util.ArrayList dimnType = new java.util.ArrayList();
				java.util.ArrayList mamType = new java.util.ArrayList();
				((com.brarozo.xbrl.validator.dao.Context) contexts.get(l)).getDimension(((com.brarozo.xbrl.validator.dao.Context) contexts.get(l)).getEntity(), dimns, dimnType, mamType);
				if (dimns.size() > 0)
				{
					java.util.Iterator keyItr = finalMap.keySet().iterator();
					while (keyItr.hasNext())
					{
						System.String key = (System.String) keyItr.next();
						java.util.HashSet list = (java.util.HashSet) finalMap.get(key);
						java.util.Iterator itr = list.iterator();
						while (itr.hasNext())
						{
							java.util.HashMap tmap1 = (java.util.HashMap) itr.next();
							java.util.Iterator tmap1tr = tmap1.keySet().iterator();
							while (tmap1tr.hasNext())
							{
								memNotFound = 0;
								defMem = (System.String) tmap1tr.next();
								flag = 0;
								// Go on only when the context uses this dimension and the member
								// paired with it is one the map allows.
								if (dimns.contains(defMem))
								{
									if (((java.util.HashSet) tmap1.get(defMem)).contains(dimnType.get(dimns.indexOf(defMem))))
									{
										pos = - 1;
										for (int p = 0; p < dimnType.size(); p++)
										{
											if (concMap.keySet().contains(dimnType.get(p)))
											{
												pos = p;
												break;
											}
										}
										flag = 1;
										memNotFound = 0;
										// When dimensionKeyMap lists fact names for this
										// dimension, those names are searched for. Otherwise the
										// finalMap key itself is the fact name searched for.
										if (dimensionKeyMap.containsKey(defMem))
										{
											// Walking the keys until one equals defMem gives the
											// same set as a direct lookup of defMem.
											java.util.Iterator dimItr = dimensionKeyMap.keySet().iterator();
											while (dimItr.hasNext())
											{
												System.String local = (System.String) dimItr.next();
												if (local.Equals(defMem))
												{
													for (int k = 0; k < insElements.size(); k++)
													{
														// A fact counts only if its name is listed and its
														// contextRef is among the contexts grouped under the
														// member at pos.
														if (((java.util.HashSet) dimensionKeyMap.get(local)).contains(((com.brarozo.xbrl.validator.dao.InsElement) insElements.get(k)).getLocalName()) && ((java.util.HashSet) concMap.get(dimnType.get(pos))).contains(((com.brarozo.xbrl.validator.dao.InsElement) insElements.get(k)).getContextRef()))
														{
															memNotFound = 1;
															break;
														}
													}
												}
											}
										}
										else
										{
											for (int k = 0; k < insElements.size(); k++)
											{
												if (((com.brarozo.xbrl.validator.dao.InsElement) insElements.get(k)).getLocalName().Equals(key) && ((java.util.HashSet) concMap.get(dimnType.get(pos))).contains(((com.brarozo.xbrl.validator.dao.InsElement) insElements.get(k)).getContextRef()))
												{
													memNotFound = 1;
													break;
												}
											}
										}
										// A pair that matched but had no supporting fact records
										// the error and stops scanning the remaining dimensions of
										// this map.
										if (flag != 0 && memNotFound == 0)
										{
											com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("3315", localErrorHash, defMem + " fact: " + key + " Domain Member: " + dimnType.get(pos));
											break;
										}
									}
								}
							}
						}
						// The same test after the set loop ends the scan of further finalMap keys
						// for this context once a pair has failed.
						if (flag != 0 && memNotFound == 0)
						{
							com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("3315", localErrorHash, defMem + " fact: " + key + " Domain Member: " + dimnType.get(pos));
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns 1 when the date is earlier than the coded cutoff year, month and day, and 0 when
		/// it is on or after the cutoff.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int chkInsEleDate(System.String tempDate)
		{
			// Reads the year from characters 0-3, the month from 5-6 and the day from character 8
			// to the end, and never checks the separators. A string shorter than 8 characters, or
			// one with any text after the day digits, makes Substring or Parse throw.
			int tempYear = System.Int32.Parse(tempDate.Substring(0, (4) - (0)));
			int tempMonth = System.Int32.Parse(tempDate.Substring(5, (7) - (5)));
			int tempDay = System.Int32.Parse(tempDate.Substring(8));
			// Compares year, then month, then day, so any earlier year returns 1 whatever its
			// month and day.
			if (tempYear <= 2008)
			{
				if (tempYear == 2008)
				{
					if (tempMonth <= 4)
					{
						if (tempMonth == 4)
						{
							if (tempDay < 6)
							{
								return 1;
							}
						}
						else
						{
							return 1;
						}
					}
				}
				else
				{
					return 1;
				}
			}
			return 0;
		}
		/// <summary>
		/// For each fact, tries the "all" hypercubes that list it until one validates (count 1),
		/// then the "notAll" hypercubes until one validates (countNotAll 1). The final branches
		/// turn those results, flag and the context's dimensions into at most one error per fact.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void  chkPrimaryItemUpdated(java.util.List arrInsElement, com.brarozo.xbrl.validator.dao.InstanceDocument inobj, java.util.TreeMap localErrorHash, java.util.List hyperCubesAll, java.util.List hyperCubesnotAll, java.util.List unusableList)
		{
			logger.log(Level.INFO, "Entering chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator");
			com.google.common.collect.ArrayListMultimap typedMultimap = com.google.common.collect.ArrayListMultimap.create();
			com.google.common.collect.ArrayListMultimap notTypedMultimap = com.google.common.collect.ArrayListMultimap.create();
			for (int insindex = 0; insindex < arrInsElement.size(); insindex++)
			{
				com.brarozo.xbrl.validator.dao.InsElement ins = (com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex);
				// The name with ':' turned into '_' is lowercased below before the
				// getChildElementSet lookup.
				System.String reportedPrimaryItem = ins.getLocalName().Replace(":", "_");
				com.brarozo.xbrl.validator.dao.Arcs dim = new com.brarozo.xbrl.validator.dao.Arcs();
				com.brarozo.xbrl.validator.dao.Arcs dimNot = new com.brarozo.xbrl.validator.dao.Arcs();
				// These instance fields are reset for each fact, before the checks that the final
				// branches read them after.
				defaultFlag = false;
				int count = 0;
				int countNotAll = 0;
				dimensionNotAll = false;
				com.brarozo.xbrl.validator.common.HyperCube dimArc = new com.brarozo.xbrl.validator.common.HyperCube();
				dimArc.setValue(reportedPrimaryItem);
				java.util.ArrayList arcFin = new java.util.ArrayList();
				java.util.HashSet hyperCubeDom = new java.util.HashSet();
				// A single locator, reused as a lookup key: each arc sets its href and label
				// before the locators are searched.
				com.brarozo.xbrl.validator.dao.Locator dimLoc = new com.brarozo.xbrl.validator.dao.Locator();
				//checking with default members
				java.util.ArrayList tempMemberdef = new java.util.ArrayList();
				java.util.HashMap icMapdef = new java.util.HashMap();
				// validateIns copies the dimension members reported by the context, and the null
				// key is removed from icMapdef so that it does not count in the size checks.
				java.util.HashSet validateIns = new java.util.HashSet();
				((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex)).getContext().getDimensionMap(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex)).getContext().getSegm(), ((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex)).getContext().getEntity(), icMapdef, tempMemberdef);
				validateIns.addAll(tempMemberdef);
				icMapdef.remove(null);
				// flag stays 0 unless some "all" arc has a domain to check. The final branch
				// treats flag 0 with no context dimensions as a pass.
				int flag = 0;
				defaultFlagNotAll = false;
				try
				{
					for (int y = 0; y < hyperCubesAll.size(); y++)
					{
						int k = 0;
						hyperCubeDom.clear();
						arcFin.clear();
						//Finding whether the reported primary item is a cube and taking proper actions
						if (((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesAll.get(y)).getChildElementSet().contains(reportedPrimaryItem.ToLower()))
							k = 1;
						if (k == 1)
						{
							// findelement refills the shared arcFin and hyperCubeDom, which is why
							// both are cleared before each hypercube.
							findelement((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesAll.get(y), arcFin, hyperCubeDom, "http://xbrl.org/int/dim/arcrole/all");
							java.util.Iterator arcitr = arcFin.iterator();
							while (arcitr.hasNext())
							{
								dim = (com.brarozo.xbrl.validator.dao.Arcs) arcitr.next();
								// A hypercube with no domains, for a context with no dimensions,
								// passes at once.
								if (hyperCubeDom.size() == 0 && icMapdef.size() == 0)
								{
									count = 1;
									break;
								}
								if (count == 1)
									break;
								java.util.Iterator subArc = hyperCubeDom.iterator();
								while (subArc.hasNext())
								{
									flag = 1;
									com.brarozo.xbrl.validator.common.HyperCube arc = (com.brarozo.xbrl.validator.common.HyperCube) subArc.next();
									dimLoc.setHref(dim.getTo());
									dimLoc.setLabel(dim.getTo());
									for (int i = 0; i < ((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesAll.get(y)).getExtendedLinks().size(); i++)
									{
										// The arc target is accepted only in an extended link
										// whose matching locator href ends with the domain's
										// value.
										if (((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesAll.get(y)).getExtendedLinks().get(i)).getArrLocators().contains(dimLoc) && (((com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesAll.get(y)).getExtendedLinks().get(i)).getArrLocators().get(((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesAll.get(y)).getExtendedLinks().get(i)).getArrLocators().indexOf(dimLoc))).getHref().EndsWith(arc.getValue())))
										{
											java.util.HashMap dimensionsExpMem = getCubeDimensionDomain(arc, unusableList);
											dimensionsExpMem.remove(null);
											// A passing result is then turned back to 0 when the
											// context's segment or scenario placement does not
											// match the arc's context element, or when the
											// required container has no explicit members and
											// defaultFlag is false.
											count = chkHyperCubeUpdated(dim.getTo(), icMapdef, validateIns, dim.getClosed(), arc, "all", unusableList, dimensionsExpMem) ? 1 : 0;
											if (count == 1)
											{
												if (((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex)).getContext().getSegm().getType().EndsWith("scenario") && !((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex)).getContext().getEntity().getSegment().getType().EndsWith("segment") && dim.getContextElement().EndsWith("segment"))
												{
													count = 0;
												}
												else if (!((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex)).getContext().getSegm().getType().EndsWith("scenario") && ((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex)).getContext().getEntity().getSegment().getType().EndsWith("segment") && dim.getContextElement().EndsWith("scenario"))
												{
													count = 0;
												}
												else if (dim.getContextElement().Equals("segment") && ((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex)).getContext().getEntity().getSegment().getArrExplicitMember().size() == 0 && !defaultFlag)
												{
													count = 0;
												}
												else if (dim.getContextElement().Equals("scenario") && ((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex)).getContext().getSegm().getArrExplicitMember().size() == 0 && !defaultFlag)
												{
													count = 0;
												}
											}
											dim.setValidHypercube(count == 1);
											// Each tried arc is filed under its target role, or
											// under the hypercube's extended link role when it has
											// no target role.
											java.util.HashMap map = new java.util.HashMap();
											map.put(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex)).getContext(), dim);
											if (!dim.getTargetRole().Equals(""))
											{
												typedMultimap.put(dim.getTargetRole(), map);
											}
											else
											{
												// if no target role then hypercube role is the same as extended link role
												typedMultimap.put(((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesAll.get(y)).getExtendedLinkRole(), map);
											}
											if (count == 1)
												break;
										}
									}
									// if primary line item is found to satisfy the rules of hypercube then no need to check with other hypercubes
									if (count == 1)
									{
										break;
									}
								}
								if (count == 1)
									break;
							}
						}
						if (count == 1)
							break;
					}
				}
				catch (System.Exception e)
				{
					// An exception ends the "all" search for this fact. The decision below still
					// runs with the count and dim values reached so far.
					System.Console.Error.WriteLine(e);
				}
				// Sequential Searching for Not ALL Dimensions
				try
				{
					for (int y = 0; y < hyperCubesnotAll.size(); y++)
					{
						int k = 0;
						if (((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesnotAll.get(y)).getChildElementSet().contains(reportedPrimaryItem.ToLower()))
							k = 1;
						if (k == 1)
						{
							hyperCubeDom.clear();
							arcFin.clear();
							// Same search for "notAll" arcs, using the same shared collections.
							findelement((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesnotAll.get(y), arcFin, hyperCubeDom, "http://xbrl.org/int/dim/arcrole/notAll");
							java.util.Iterator arcitr = arcFin.iterator();
							while (arcitr.hasNext())
							{
								dimNot = (com.brarozo.xbrl.validator.dao.Arcs) arcitr.next();
								// A "notAll" hypercube with no domains matches at once unless its
								// closed attribute is the string "true".
								if (hyperCubeDom.size() == 0 && !dimNot.getClosed().Equals("true"))
								{
									countNotAll = 1;
									break;
								}
								if (countNotAll == 1)
									break;
								java.util.Iterator subArc = hyperCubeDom.iterator();
								while (subArc.hasNext())
								{
									com.brarozo.xbrl.validator.common.HyperCube arc = (com.brarozo.xbrl.validator.common.HyperCube) subArc.next();
									dimLoc.setHref(dimNot.getTo());
									dimLoc.setLabel(dimNot.getTo());
									for (int i = 0; i < ((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesnotAll.get(y)).getExtendedLinks().size(); i++)
									{
										// Here the locator href fragment after '#' must equal the
										// domain value, ignoring case. An href with no '#' throws,
										// and the catch below handles it.
										if (((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesnotAll.get(y)).getExtendedLinks().get(i)).getArrLocators().contains(dimLoc) && System.String.Equals(((com.brarozo.xbrl.validator.dao.Locator) ((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesnotAll.get(y)).getExtendedLinks().get(i)).getArrLocators().get(((com.brarozo.xbrl.validator.dao.ExtendedLink) ((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesnotAll.get(y)).getExtendedLinks().get(i)).getArrLocators().indexOf(dimLoc))).getHref().Split('#')[1], arc.getValue(), System.StringComparison.OrdinalIgnoreCase))
										{
											java.util.HashMap dimensionsExpMem = getCubeDimensionDomain(arc, unusableList);
											dimensionsExpMem.remove(null);
											countNotAll = chkHyperCubeUpdated(dimNot.getTo(), icMapdef, validateIns, dimNot.getClosed(), arc, "notAll", unusableList, dimensionsExpMem) ? 1 : 0;
											java.util.HashMap map = new java.util.HashMap();
											map.put(((com.brarozo.xbrl.validator.dao.InsElement) arrInsElement.get(insindex)).getContext(), dimNot);
											if (!dimNot.getTargetRole().Equals(""))
											{
												notTypedMultimap.put(dimNot.getTargetRole(), map);
											}
											else
											{
												// if no target role then hypercube role is the same as extended link role
												notTypedMultimap.put(((com.brarozo.xbrl.validator.common.HyperCube) hyperCubesnotAll.get(y)).getExtendedLinkRole(), map);
											}
										}
										if (countNotAll == 1)
											break;
									}
								}
								if (countNotAll == 1)
									break;
							}
						}
						if (countNotAll == 1)
							break;
					}
				}
				catch (System.Exception e)
				{
					System.Console.Error.WriteLine(e);
				}
				// && binds tighter than ||, so validateIns being non-empty after the checks
				// records the error by itself, and so does having no "all" or "notAll" arc name
				// while the context has dimensions.
				if (dim.getLocalName().Equals("") && dimNot.getLocalName().Equals("") && icMapdef.size() > 0 || validateIns.size() > 0)
				{
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("dim_ins_element_1", localErrorHash, ins.getLocalName() + " contextRef : " + ins.getContextRef() + "!!" + ins.getLinenumber());
				}
				else if (dim != null && dimNot != null && !dim.getContextElement().Equals("") && !dimNot.getContextElement().Equals(""))
				{
					// When arcs of both kinds were tried, an error follows if both validated and
					// dimensionNotAll is false, or if only the "notAll" check validated.
					if (count == 1 && countNotAll == 1 && !dimensionNotAll)
					{
						logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 3");
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("dim_ins_element_1", localErrorHash, ins.getLocalName() + " contextRef : " + ins.getContextRef() + "!!" + ins.getLinenumber());
					}
					if (count == 0 && countNotAll == 1)
					{
						logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 3");
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("dim_ins_element_1", localErrorHash, ins.getLocalName() + " contextRef : " + ins.getContextRef() + "!!" + ins.getLinenumber());
					}
				}
				else if (!dim.getContextElement().Equals(""))
				{
					// With only "all" arcs, the fact passes if a hypercube validated, or if no
					// domain was checked and the context has no dimensions.
					if (count == 1 || (flag == 0 && icMapdef.size() == 0))
					{
						logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 0");
					}
					else
					{
						logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 1");
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("dim_ins_element_1", localErrorHash, ins.getLocalName() + " contextRef : " + ins.getContextRef() + "!!" + ins.getLinenumber());
					}
				}
				else if (!dimNot.getContextElement().Equals(""))
				{
					// With only "notAll" arcs, a match is an error. So is no match when
					// defaultFlagNotAll is set and the context has no dimensions.
					if (countNotAll == 1)
					{
						logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 2");
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("dim_ins_element_1", localErrorHash, ins.getLocalName() + " contextRef : " + ins.getContextRef() + "!!" + ins.getLinenumber());
					}
					else if (countNotAll == 0 && defaultFlagNotAll && icMapdef.size() == 0)
					{
						logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator,return 2");
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("dim_ins_element_1", localErrorHash, ins.getLocalName() + " contextRef : " + ins.getContextRef() + "!!" + ins.getLinenumber());
					}
				}
				logger.log(Level.INFO, "Exiting chkPrimaryItem method,which takes InsElement and InstanceDocument as parameter, of InsElementValidator");
			}
		}
	}
}
