/*
 * Reads the xbrli:context and xbrli:unit elements of the document bound to the shared query
 * expression, turns each into a Context or Unit with its id and source line number, and reports
 * contexts that no fact refers to. While walking each element, it adds namespace prefixes (the
 * text before the first colon) of node names to the shared nameSpace_List; for units it also adds
 * prefixes of measure values. readContextData also appends one ContextDao per context to the
 * shared contextDao list, so calling it twice adds every context twice. Query failures print a
 * stack trace and return whatever was collected before the failure.
 */
using System;
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using javax.xml.xquery;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class XHTMLValidator : global::java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			175, 233, 128, 135, 98, 167, 223, 13, 98, 229, 
			56, 237, 77, 134, byte.MaxValue, 44, 46, 240, 86
		})]
		[Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Context;>;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/IxbrlFact;>;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		private void chk_UnUsedContext(ArrayList arrCntxt, List arrIxbrlFact, TreeMap checkDuplicate)
		{
			for (int i = 0; i < arrCntxt.size(); i++)
			{
				int contextUsed = 0;
				// contextUsed becomes 1 on the first matching fact; the break skips the remaining facts.
				for (int j = 0; j < arrIxbrlFact.size(); j++)
				{
					if (((Context)arrCntxt.get(i)).getId().Equals(((IxbrlFact)arrIxbrlFact.get(j)).getContextRef()))
					{
						contextUsed = 1;
						break;
					}
				}
				if (contextUsed == 0)
				{
					ErrorModel.addErrorCode("fris_2.4.2", checkDuplicate, ((Context)arrCntxt.get(i)).getId() + "!!" + ((Context)arrCntxt.get(i)).getLinenumber());
				}
			}
		}

		/// <summary>
		/// Runs one query and builds one Context per result item. An item that is not a node still
		/// adds a Context, but this method sets neither its id nor its line number.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Context;>;")]
		[LineNumberTable(new byte[]
		{
			176, 6, 134, 176, 96, 96, 96, 101, 102, 102, 
			109, 113, 110, 127, 9, 159, 11, 109, 106, 101, 
			110, 127, 9, 159, 11, 127, 9, 237, 58, 236, 
			73, 103, 106, 101, 110, 127, 9, 255, 11, 61, 
			233, 71, 167, 103, 108, 104, 237, 29, 235, 102, 
			159, 12, 98, 167
		})]
		public virtual ArrayList readContextData()
		{
			ArrayList contexts = new ArrayList();
			try
			{
				// The external variable $cdocs must already be bound on expr. The predicate
				// compares the qualified name literally, so an element that uses a prefix other
				// than xbrli is not selected.
				XQResultSequence xQResultSequence = expr.executeQuery("declare variable $cdocs external; \nlet $temp := $cdocs//*[name() = \'xbrli:context\' ] \nreturn $temp");
				while (xQResultSequence.next())
				{
					Context context = new Context();
					ContextDao contextDao = new ContextDao();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						// Only the text before the first colon is kept; for example,
						// "xbrli:context" adds "xbrli". Names without a colon add nothing.
						if (nodeInfo.getDisplayName().Contains(":"))
						{
							nameSpace_List.add(nodeInfo.getDisplayName().Substring(0, nodeInfo.getDisplayName().IndexOf(':')));
						}
						context.setLinenumber(nodeInfo.getLineNumber());
						// On axis 2, any node whose display name merely contains "id" sets the id.
						// If several such nodes exist, the last one visited wins.
						AxisIterator axisIterator = nodeInfo.iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains(":"))
							{
								nameSpace_List.add(nodeInfo2.getDisplayName().Substring(0, nodeInfo2.getDisplayName().IndexOf(':')));
							}
							if (nodeInfo2.getDisplayName().Contains("id"))
							{
								context.setId(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						// Axis 3 nodes only add their prefixes; they do not change the Context.
						axisIterator = nodeInfo.iterateAxis(3);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
							if (nodeInfo3.getDisplayName().Contains(":"))
							{
								nameSpace_List.add(nodeInfo3.getDisplayName().Substring(0, nodeInfo3.getDisplayName().IndexOf(':')));
							}
						}
						axisIterator.close();
					}
					// The same Context object goes into both the returned list and the shared
					// contextDao list, paired with its id at this moment.
					contextDao.setContext(context);
					contextDao.setContextId(context.getId());
					contexts.add(context);
					this.contextDao.add(contextDao);
				}
				// This is reached only when the loop finishes. After an XQException, the catch
				// below returns the partial list without closing the sequence.
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
			return contexts;
		}

		/// <summary>
		/// Runs one query for xbrli:unit and builds one Unit per item. A measure directly under the
		/// unit goes to measure list 1. Under a divide node, measures beneath the numerator go to
		/// list 1 and those beneath the denominator go to list 2. For example, a unit holding a
		/// single measure "iso4217:GBP" ends with list 1 = ["iso4217:GBP"], and "iso4217" is added
		/// to nameSpace_List.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			176, 66, 134, 176, 96, 96, 96, 101, 102, 108, 
			112, 141, 109, 127, 9, 191, 11, 106, 101, 110, 
			26, 233, 70, 138, 101, 142, 159, 9, 159, 11, 
			159, 9, 237, 55, 236, 79, 103, 106, 101, 110, 
			106, 101, 110, 26, 233, 70, 127, 9, 159, 11, 
			127, 9, 109, 106, 101, 110, 127, 9, 159, 11, 
			127, 9, 109, 106, 101, 110, 127, 9, 159, 11, 
			127, 9, 159, 11, 127, 9, 243, 55, 236, 76, 
			140, 127, 9, 109, 106, 101, 110, 127, 9, 159, 
			11, 127, 9, 159, 11, 127, 9, 243, 55, 236, 
			76, 231, 27, 236, 104, 140, 127, 9, 169, 127, 
			9, 191, 11, 243, 159, 191, 236, 160, 68, 167, 
			232, 159, 148, 235, 160, 111, 159, 12, 98, 167
		})]
		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Unit;>;")]
		private ArrayList readUnitData()
		{
			ArrayList units = new ArrayList();
			try
			{
				XQResultSequence xQResultSequence = expr.executeQuery("declare variable $cdocs external; \nlet $temp := $cdocs//*[name() = \'xbrli:unit\' ] \nreturn $temp");
				while (xQResultSequence.next())
				{
					Unit unit = new Unit();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						unit.setLinenumber(nodeInfo.getLineNumber());
						if (nodeInfo.getDisplayName().Contains(":"))
						{
							nameSpace_List.add(nodeInfo.getDisplayName().Substring(0, nodeInfo.getDisplayName().IndexOf(':')));
						}
						// Each axis 8 node is put into unitNameSpace, keyed by its string value,
						// with its display name as the value. A repeated key keeps the last
						// display name put.
						AxisIterator axisIterator = nodeInfo.iterateAxis(8);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							unitNameSpace.put(nodeInfo2.getStringValue(), nodeInfo2.getDisplayName());
						}
						axisIterator = nodeInfo.iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
							if (nodeInfo3.getDisplayName().Contains(":"))
							{
								nameSpace_List.add(nodeInfo3.getDisplayName().Substring(0, nodeInfo3.getDisplayName().IndexOf(':')));
							}
							if (nodeInfo3.getDisplayName().Contains("id"))
							{
								unit.setId(nodeInfo3.getStringValue());
							}
						}
						axisIterator.close();
						axisIterator = nodeInfo.iterateAxis(3);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo4 = (NodeInfo)axisIterator.current();
							// The same unitNameSpace filling repeats for every axis 3 node before
							// its name is inspected.
							AxisIterator axisIterator2 = nodeInfo4.iterateAxis(8);
							while (axisIterator2.moveNext())
							{
								NodeInfo nodeInfo5 = (NodeInfo)axisIterator2.current();
								unitNameSpace.put(nodeInfo5.getStringValue(), nodeInfo5.getDisplayName());
							}
							if (nodeInfo4.getDisplayName().Contains(":"))
							{
								nameSpace_List.add(nodeInfo4.getDisplayName().Substring(0, nodeInfo4.getDisplayName().IndexOf(':')));
							}
							// Matching is by substring, and "divide" is tested before "measure". A
							// node whose name contains both is therefore handled only as a divide.
							if (nodeInfo4.getDisplayName().Contains("divide"))
							{
								unit.setDivide(nodeInfo4.getDisplayName());
								AxisIterator axisIterator3 = nodeInfo4.iterateAxis(3);
								while (axisIterator3.moveNext())
								{
									NodeInfo nodeInfo6 = (NodeInfo)axisIterator3.current();
									if (nodeInfo6.getDisplayName().Contains(":"))
									{
										nameSpace_List.add(nodeInfo6.getDisplayName().Substring(0, nodeInfo6.getDisplayName().IndexOf(':')));
									}
									// A node whose name contains "unitNumerator" is handled first;
									// the denominator branch runs only when the numerator test
									// fails.
									if (nodeInfo6.getDisplayName().Contains("unitNumerator"))
									{
										unit.setUnitNumerator(nodeInfo6.getDisplayName());
										AxisIterator axisIterator4 = nodeInfo6.iterateAxis(3);
										while (axisIterator4.moveNext())
										{
											NodeInfo nodeInfo7 = (NodeInfo)axisIterator4.current();
											if (nodeInfo7.getDisplayName().Contains(":"))
											{
												nameSpace_List.add(nodeInfo7.getDisplayName().Substring(0, nodeInfo7.getDisplayName().IndexOf(':')));
											}
											// The measure's text is also mined for a prefix; for
											// example, the value "iso4217:USD" adds "iso4217".
											if (nodeInfo7.getStringValue().Contains(":"))
											{
												nameSpace_List.add(nodeInfo7.getStringValue().Substring(0, nodeInfo7.getStringValue().IndexOf(':')));
											}
											if (nodeInfo7.getDisplayName().Contains("measure"))
											{
												// getMeasureTxt1 must return the Unit's own list,
												// because the measure is added to it in place.
												unit.getMeasureTxt1().add(nodeInfo7.getStringValue());
											}
										}
										axisIterator4.close();
									}
									else if (nodeInfo6.getDisplayName().Contains("unitDenominator"))
									{
										unit.setUnitDenominator(nodeInfo6.getDisplayName());
										AxisIterator axisIterator5 = nodeInfo6.iterateAxis(3);
										while (axisIterator5.moveNext())
										{
											NodeInfo nodeInfo8 = (NodeInfo)axisIterator5.current();
											if (nodeInfo8.getDisplayName().Contains(":"))
											{
												nameSpace_List.add(nodeInfo8.getDisplayName().Substring(0, nodeInfo8.getDisplayName().IndexOf(':')));
											}
											if (nodeInfo8.getStringValue().Contains(":"))
											{
												nameSpace_List.add(nodeInfo8.getStringValue().Substring(0, nodeInfo8.getStringValue().IndexOf(':')));
											}
											if (nodeInfo8.getDisplayName().Contains("measure"))
											{
												unit.getMeasureTxt2().add(nodeInfo8.getStringValue());
											}
										}
										axisIterator5.close();
									}
								}
								axisIterator3.close();
							}
							else if (nodeInfo4.getDisplayName().Contains("measure"))
							{
								nodeInfo4.iterateAxis(8);
								if (nodeInfo4.getStringValue().Contains(":"))
								{
									nameSpace_List.add(nodeInfo4.getStringValue().Substring(0, nodeInfo4.getStringValue().IndexOf(':')));
								}
								// A measure placed directly under the unit counts as a numerator
								// measure and goes to list 1.
								unit.getMeasureTxt1().add(nodeInfo4.getStringValue());
							}
						}
						axisIterator.close();
					}
					// The Unit is added even when the item was not a node, in which case it has
					// none of its fields set here.
					units.add(unit);
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
			return units;
		}
	}
}
