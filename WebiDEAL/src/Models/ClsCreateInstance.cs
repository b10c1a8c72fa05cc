/*
 * Builds an XBRL instance document as one XML string for the return in PropPubStrReturnId.
 * FunPubCreateInstanceDoc loads the presentation rows and, for each row, reads either column
 * mappings with staged table rows or element mappings with staged code/value pairs. Each non-empty
 * value becomes a fact: FunPriGetDate derives its period from PropPubDTAsOfDate,
 * FunPriCreateContext writes its context once per id and returns that id, and numeric facts also
 * get a unit from FunPriCreateUnitTag and a decimals value from GetDecimals. Contexts are written
 * straight into PropPubStrXBRLtags after the header, while units and facts collect in their own
 * builders and are appended at the end. PropPubStrXBRLtags and the two id lists are never cleared
 * here, so a second run on the same object appends to the first one's output.
 */
#region Imports
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;
#endregion

namespace WebiDEAL.Models
{
    /// <summary>
    /// State for one instance document; the two id lists let every fact in a run share contexts and
    /// units that have already been written.
    /// </summary>
    public class ClsCreateInstance
    {
        #region Properties
        /// <summary>
        /// Unit definitions gathered apart from contexts so that all units can be written after all
        /// contexts; reset at the start of FunPubCreateInstanceDoc.
        /// </summary>
        private StringBuilder PropPubStrUnitTags = new StringBuilder();
        /// <summary>
        /// Fact elements gathered during the run and appended after the units at the very end;
        /// reset at the start of FunPubCreateInstanceDoc.
        /// </summary>
        private StringBuilder PropPubStrElementTags = new StringBuilder();
        /// <summary>
        /// Holds the header and every context as they are created, then units, facts and the
        /// closing root tag; the caller reads the finished document from here.
        /// </summary>
        public StringBuilder PropPubStrXBRLtags = new StringBuilder();
        /// <summary>
        /// Context ids already written; FunPriCreateContext checks this list so each distinct id
        /// produces exactly one xbrli:context element.
        /// </summary>
        public List<string> PropPubLstStrContextIds = new List<string>();
        /// <summary>
        /// Unit ids already written; both FunPriCreateUnitTag overloads check it so each unit is
        /// defined once.
        /// </summary>
        public List<string> PropPubLstStrUnitIds = new List<string>();

        public String PropPubStrBankName { get; set; }

        /// <summary>
        /// Written as the identifier text of every context and also as a path segment of its
        /// identifier scheme.
        /// </summary>
        public String PropPubStrBankCode { get; set; }


        public String PropPubStrVersion { get; set; }


        /// <summary>
        /// Key used to load the presentation rows, the column and element mappings, and the staged
        /// values.
        /// </summary>
        public Int32 PropPubStrReturnId { get; set; }

        /// <summary>
        /// Base date for every period: FunPriGetDate adds the mapping's year, month and day offsets
        /// to it.
        /// </summary>
        public DateTime PropPubDTAsOfDate { get; set; }
        /// <summary>
        /// Inserted as-is inside the xbrli:xbrl start tag, so it must hold complete attribute text
        /// such as namespace declarations; the taxonomy value below is placed right after it.
        /// </summary>
        public String PropPubStrInstanceNameSpace { get; set; }
        public String PropPubStrTaxonomyNameSpace { get; set; }
        /// <summary>
        /// Written as the xlink:href of the link:schemaRef element in the header.
        /// </summary>
        public String PropPubStrSchemaRef { get; set; }

        #endregion
        #region xbrl Context Generator

        /// <summary>
        /// Builds the context id for a fact from its period and dimensions, writes the context
        /// element only the first time that id appears, and returns the id for the fact's
        /// contextRef. Dimension members are strings of the form "dimension~member" for explicit
        /// members or "dimension~element@value" for typed members.
        /// </summary>
        private string FunPriCreateContext(ref ClsTagDetails ObjClsTagDetailRef, ClsColumnMapping ObjXmlNode)
        {
            var StrContextID = new StringBuilder();
            var StrBuilderContext = new StringBuilder();
            var StrPeriod = new StringBuilder();
            string StrDim;

            // Both dates are yyyyMMdd strings set by FunPriGetDate. Insert(4, "-") then Insert(7,
            // "-") turns "20240331" into "2024-03-31"; the second index already counts the first
            // dash. Dates "20230401" and "20240331" give the id "fromto_20230401_20240331".
            if (ObjClsTagDetailRef.PropPubDTDateFrom != "" && ObjClsTagDetailRef.PropPubDTDateTo != "")
            {
                StrContextID.Append("fromto_" + ObjClsTagDetailRef.PropPubDTDateFrom + "_" + ObjClsTagDetailRef.PropPubDTDateTo);
                StrPeriod.Append("<xbrli:period>" + Environment.NewLine +
                                        "<xbrli:startDate>" + ObjClsTagDetailRef.PropPubDTDateFrom.Insert(4, "-").Insert(7, "-")
                                             + "</xbrli:startDate>" + Environment.NewLine + "<xbrli:endDate>" + ObjClsTagDetailRef.PropPubDTDateTo.Insert(4, "-").Insert(7, "-") +
                                             "</xbrli:endDate>" + Environment.NewLine + "</xbrli:period>" + Environment.NewLine);
            }
            else if (ObjClsTagDetailRef.PropPubDTDateFrom == "" && ObjClsTagDetailRef.PropPubDTDateTo != "")
            {
                // An empty from date marks an instant period, which FunPriGetDate sets for INSTANT
                // items; the id then looks like "asof_20240331".
                StrContextID.Append("asof_" + ObjClsTagDetailRef.PropPubDTDateTo);
                StrPeriod.Append("<xbrli:period>" + Environment.NewLine +
                                 "<xbrli:instant>" + ObjClsTagDetailRef.PropPubDTDateTo.Insert(4, "-").Insert(7, "-") +
                                 "</xbrli:instant>" + Environment.NewLine + "</xbrli:period>" + Environment.NewLine);
            }
            // Both callers run FunPriGetDate first, which always sets the to date, so one of the
            // two branches above has always started the id.
            if (StrContextID.ToString() != string.Empty)
            {
                if (ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension != null)
                {
                    foreach (var Member in ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension)
                    {
                        StrDim = Member;
                        // A typed member adds the text after '@' with spaces removed, so
                        // "dim~el@Branch 01" adds "_Branch01". An explicit member adds the local
                        // name after the colon, so "dim~ns:MemberA" adds "_MemberA"; an explicit
                        // member without a prefix colon makes Split(':')[1] throw.
                        if (StrDim.Contains('@'))
                        {
                            // Typed members with a blank value add nothing to the id, matching the
                            // way the segment or scenario below leaves them out.
                            if (StrDim.Split('@')[1].Trim() != string.Empty)
                            {
                                StrContextID.Append("_" + StrDim.Split('@')[1].Replace(" ", ""));
                            }
                        }
                        else
                        {
                            if (StrDim.Split('~')[1].Trim() != string.Empty)
                            {
                                StrContextID.Append("_" + StrDim.Split('~')[1].Split(':')[1]);
                            }
                        }

                    }
                }

            }

            // A repeated id writes nothing and just returns the id, so facts with the same period
            // and members share one context. Ids are built from members in list order, so the same
            // members in another order give a different id.
            if (!PropPubLstStrContextIds.Contains(StrContextID.ToString()))
            {
                PropPubLstStrContextIds.Add(StrContextID.ToString());
                // The identifier scheme combines the bank code with the to date in yyyy-MM-dd
                // form, so it varies with the period end.
                StrBuilderContext.Append("<xbrli:context id='" + StrContextID + "'>" +
                                        Environment.NewLine +
                                              "<xbrli:entity>" + Environment.NewLine +
                                              "<xbrli:identifier scheme='http://www.veldalix.gov.in/" + PropPubStrBankCode + "/" + ObjClsTagDetailRef.PropPubDTDateTo.Insert(4, "-").Insert(7, "-")
                                              + "'>" + PropPubStrBankCode + "</xbrli:identifier>");

                // Without dimensions the entity closes right after the identifier and the period
                // follows.
                if (ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension == null)
                {
                    StrBuilderContext.Append(Environment.NewLine + "</xbrli:entity>" + Environment.NewLine +
                                               StrPeriod + "</xbrli:context>" + Environment.NewLine);

                }
                else
                {
                    // When the presentation row is not flagged as a scenario, the dimensions go in
                    // an xbrli:segment inside the entity; otherwise they go in an xbrli:scenario
                    // after the entity.
                    if (ObjClsTagDetailRef.PropPubBoolIsScenario == false)
                    {
                        StrBuilderContext.Append("<xbrli:segment>" + Environment.NewLine);

                        foreach (var Member in ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension)
                        {
                            StrDim = Member;
                            if (StrDim.Contains('@'))
                            {
                                // Splitting on '~' and then '@' gives the typed element name and
                                // its value: "dim~el@B01" writes a typedMember with dimension
                                // 'dim' that wraps <el>B01</el>.
                                if (StrDim.Split('~')[1].Split('@')[1] != string.Empty)
                                {
                                    StrBuilderContext.Append("<xbrldi:typedMember dimension='" + StrDim.Split('~')[0] +
                                                "'><" + StrDim.Split('~')[1].Split('@')[0] + ">" + StrDim.Split('~')[1].Split('@')[1] + "</" +
                                                 StrDim.Split('~')[1].Split('@')[0] + "></xbrldi:typedMember>" + Environment.NewLine);
                                }

                            }
                            else
                            {
                                // For an explicit member, the whole text after '~', prefix
                                // included, becomes the member QName.
                                if (StrDim.Split('~')[1] != string.Empty)
                                {
                                    StrBuilderContext.Append("<xbrldi:explicitMember dimension='" + StrDim.Split('~')[0] +
                                                        "'>" + StrDim.Split('~')[1] + "</xbrldi:explicitMember>" + Environment.NewLine);

                                }

                            }
                        }


                        StrBuilderContext.Append("</xbrli:segment>" + Environment.NewLine + "</xbrli:entity>" + Environment.NewLine +
                                                  StrPeriod + "</xbrli:context>" + Environment.NewLine);
                    }
                    else if (ObjClsTagDetailRef.PropPubBoolIsScenario == true)
                    {
                        // Here the entity is closed first and the scenario opens after it.
                        StrBuilderContext.Append(Environment.NewLine + "</xbrli:entity>" + Environment.NewLine + "<xbrli:scenario>" +
                                               Environment.NewLine);

                        foreach (var Member in ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension)
                        {
                            StrDim = Member;
                            if (StrDim.Contains('@'))
                            {
                                if (StrDim.Split('~')[1].Split('@')[1] != string.Empty)
                                {
                                    StrBuilderContext.Append("<xbrldi:typedMember dimension='" + StrDim.Split('~')[0] +
                                                "'><" + StrDim.Split('~')[1].Split('@')[0] + ">" + StrDim.Split('~')[1].Split('@')[1] + "</" +
                                                 StrDim.Split('~')[1].Split('@')[0] + "></xbrldi:typedMember>"
                                             + Environment.NewLine);
                                }

                            }
                            else
                            {
                                if (StrDim.Split('~')[1] != string.Empty)
                                {
                                    StrBuilderContext.Append("<xbrldi:explicitMember dimension='" + StrDim.Split('~')[0] +
                                                             "'>" + StrDim.Split('~')[1] + "</xbrldi:explicitMember>" + Environment.NewLine);

                                }

                            }
                        }
                        // The period is written after the closing scenario tag, just before the
                        // context closes.
                        StrBuilderContext.Append("</xbrli:scenario>" + Environment.NewLine + StrPeriod + "</xbrli:context>" + Environment.NewLine);
                    }
                }
            }
            // Appends the finished context, or nothing at all when the id had already been
            // written.
            PropPubStrXBRLtags.Append(StrBuilderContext);
            return StrContextID.ToString().Trim();
        }


        /// <summary>
        /// Does the same work as the ClsColumnMapping overload, step for step, for element-mapped
        /// facts. Both overloads share PropPubLstStrContextIds, so matching inputs on the two paths
        /// yield the same id and reuse one context; a change to how ids or members are written has
        /// to be made in both.
        /// </summary>
        private string FunPriCreateContext(ref ClsTagDetails ObjClsTagDetailRef, ClsMappingEle ObjXmlNode)
        {
            var StrContextID = new StringBuilder();
            var StrBuilderContext = new StringBuilder();
            var StrPeriod = new StringBuilder();
            string StrDim;

            if (ObjClsTagDetailRef.PropPubDTDateFrom != "" && ObjClsTagDetailRef.PropPubDTDateTo != "")
            {
                StrContextID.Append("fromto_" + ObjClsTagDetailRef.PropPubDTDateFrom + "_" + ObjClsTagDetailRef.PropPubDTDateTo);
                StrPeriod.Append("<xbrli:period>" + Environment.NewLine +
                                        "<xbrli:startDate>" + ObjClsTagDetailRef.PropPubDTDateFrom.Insert(4, "-").Insert(7, "-")
                                             + "</xbrli:startDate>" + Environment.NewLine + "<xbrli:endDate>" + ObjClsTagDetailRef.PropPubDTDateTo.Insert(4, "-").Insert(7, "-") +
                                             "</xbrli:endDate>" + Environment.NewLine + "</xbrli:period>" + Environment.NewLine);
            }
            else if (ObjClsTagDetailRef.PropPubDTDateFrom == "" && ObjClsTagDetailRef.PropPubDTDateTo != "")
            {
                StrContextID.Append("asof_" + ObjClsTagDetailRef.PropPubDTDateTo);
                StrPeriod.Append("<xbrli:period>" + Environment.NewLine +
                                 "<xbrli:instant>" + ObjClsTagDetailRef.PropPubDTDateTo.Insert(4, "-").Insert(7, "-") +
                                 "</xbrli:instant>" + Environment.NewLine + "</xbrli:period>" + Environment.NewLine);
            }
            if (StrContextID.ToString() != string.Empty)
            {
                if (ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension != null)
                {
                    foreach (var Member in ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension)
                    {
                        StrDim = Member;
                        if (StrDim.Contains('@'))
                        {
                            if (StrDim.Split('@')[1].Trim() != string.Empty)
                            {
                                StrContextID.Append("_" + StrDim.Split('@')[1].Replace(" ", ""));
                            }
                        }
                        else
                        {
                            if (StrDim.Split('~')[1].Trim() != string.Empty)
                            {
                                StrContextID.Append("_" + StrDim.Split('~')[1].Split(':')[1]);
                            }
                        }

                    }
                }

            }

            // The same duplicate check as the other overload, against the same shared list.
            if (!PropPubLstStrContextIds.Contains(StrContextID.ToString()))
            {
                PropPubLstStrContextIds.Add(StrContextID.ToString());
                StrBuilderContext.Append("<xbrli:context id='" + StrContextID + "'>" +
                                        Environment.NewLine +
                                              "<xbrli:entity>" + Environment.NewLine +
                                              "<xbrli:identifier scheme='http://www.veldalix.gov.in/" + PropPubStrBankCode + "/" + ObjClsTagDetailRef.PropPubDTDateTo.Insert(4, "-").Insert(7, "-")
                                              + "'>" + PropPubStrBankCode + "</xbrli:identifier>");

                if (ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension == null)
                {
                    StrBuilderContext.Append(Environment.NewLine + "</xbrli:entity>" + Environment.NewLine +
                                               StrPeriod + "</xbrli:context>" + Environment.NewLine);

                }
                else
                {
                    // The same segment/scenario choice as the other overload.
                    if (ObjClsTagDetailRef.PropPubBoolIsScenario == false)
                    {
                        StrBuilderContext.Append("<xbrli:segment>" + Environment.NewLine);

                        foreach (var Member in ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension)
                        {
                            StrDim = Member;
                            if (StrDim.Contains('@'))
                            {
                                if (StrDim.Split('~')[1].Split('@')[1] != string.Empty)
                                {
                                    StrBuilderContext.Append("<xbrldi:typedMember dimension='" + StrDim.Split('~')[0] +
                                                "'><" + StrDim.Split('~')[1].Split('@')[0] + ">" + StrDim.Split('~')[1].Split('@')[1] + "</" +
                                                 StrDim.Split('~')[1].Split('@')[0] + "></xbrldi:typedMember>" + Environment.NewLine);
                                }

                            }
                            else
                            {
                                if (StrDim.Split('~')[1] != string.Empty)
                                {
                                    StrBuilderContext.Append("<xbrldi:explicitMember dimension='" + StrDim.Split('~')[0] +
                                                        "'>" + StrDim.Split('~')[1] + "</xbrldi:explicitMember>" + Environment.NewLine);

                                }

                            }
                        }


                        StrBuilderContext.Append("</xbrli:segment>" + Environment.NewLine + "</xbrli:entity>" + Environment.NewLine +
                                                  StrPeriod + "</xbrli:context>" + Environment.NewLine);
                    }
                    else if (ObjClsTagDetailRef.PropPubBoolIsScenario == true)
                    {
                        StrBuilderContext.Append(Environment.NewLine + "</xbrli:entity>" + Environment.NewLine + "<xbrli:scenario>" +
                                               Environment.NewLine);

                        foreach (var Member in ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension)
                        {
                            StrDim = Member;
                            if (StrDim.Contains('@'))
                            {
                                if (StrDim.Split('~')[1].Split('@')[1] != string.Empty)
                                {
                                    StrBuilderContext.Append("<xbrldi:typedMember dimension='" + StrDim.Split('~')[0] +
                                                "'><" + StrDim.Split('~')[1].Split('@')[0] + ">" + StrDim.Split('~')[1].Split('@')[1] + "</" +
                                                 StrDim.Split('~')[1].Split('@')[0] + "></xbrldi:typedMember>"
                                             + Environment.NewLine);
                                }

                            }
                            else
                            {
                                if (StrDim.Split('~')[1] != string.Empty)
                                {
                                    StrBuilderContext.Append("<xbrldi:explicitMember dimension='" + StrDim.Split('~')[0] +
                                                             "'>" + StrDim.Split('~')[1] + "</xbrldi:explicitMember>" + Environment.NewLine);

                                }

                            }
                        }
                        StrBuilderContext.Append("</xbrli:scenario>" + Environment.NewLine + StrPeriod + "</xbrli:context>" + Environment.NewLine);
                    }
                }
            }
            PropPubStrXBRLtags.Append(StrBuilderContext);
            return StrContextID.ToString().Trim();
        }


        #endregion



        #region unit Generator
        /// <summary>
        /// Unit lookup for the element-mapping path. The unit id comes from the mapping and
        /// defaults to "INR" when null or empty. If no unit in the collection has that id, nothing
        /// is written and an empty string is returned, so the fact gets an empty unitRef.
        /// </summary>
        private string FunPriCreateUnitTag(ref ClsTagDetails ObjTagDetailsRef, ref ClsUnitScaleDetailsCollection ObjUnitScaleDetailCollRef,
                                            ClsMappingEle ObjXmlNodePrim)
        {
            string StrUnitId = string.Empty;
            var StrUnitRef = new StringBuilder();
            string StrUnitPrefix;

            if (ObjXmlNodePrim.PropPubStrUnitId == null || ObjXmlNodePrim.PropPubStrUnitId == "")
            {
                StrUnitPrefix = "INR";
            }
            else
            {
                StrUnitPrefix = ObjXmlNodePrim.PropPubStrUnitId;
            }
            // A linear search that stops at the first unit whose id matches exactly.
            foreach (var Unit in ObjUnitScaleDetailCollRef.PropPubLstUnitScaleDetails)
            {
                if (Unit.PropPubUnitsId == StrUnitPrefix)
                {
                    StrUnitId = Unit.PropPubUnitsId;
                    // Only the first request for a unit writes its definition; later requests just
                    // return the id.
                    if (!PropPubLstStrUnitIds.Contains(StrUnitId))
                    {
                        PropPubLstStrUnitIds.Add(StrUnitId);
                        StrUnitRef.Append(Environment.NewLine + "<xbrli:unit id='" + StrUnitId.Trim() + "'>" + Environment.NewLine);

                        // The unit type is compared in upper case: SINGLE writes one measure, and
                        // RATIO writes a divide with a numerator and a denominator measure.
                        if (Unit.PropPubUnitType.ToUpper() == "SINGLE")
                        {
                            StrUnitRef.Append("<xbrli:measure>" + Unit.PropPubUnitDetail + "</xbrli:measure>" + Environment.NewLine);
                            StrUnitRef.Append("</xbrli:unit>");
                        }
                        else if (Unit.PropPubUnitType.ToUpper() == "RATIO")
                        {
                            StrUnitRef.Append("<xbrli:divide> <xbrli:unitNumerator><xbrli:measure>" + Unit.PropPubNumerator + "</xbrli:measure></xbrli:unitNumerator>" + Environment.NewLine);
                            StrUnitRef.Append("<xbrli:unitDenominator><xbrli:measure>" + Unit.PropPubDenominator + "</xbrli:measure></xbrli:unitDenominator></xbrli:divide>" + Environment.NewLine);
                            StrUnitRef.Append("</xbrli:unit>");
                        }
                    }
                    break;
                }
            }
            // Adds to the unit buffer, not to PropPubStrXBRLtags, so units end up after all
            // contexts.
            PropPubStrUnitTags.Append(StrUnitRef);
            return StrUnitId;
        }

        /// <summary>
        /// Unit lookup for the sequential path, keyed by an id string. An empty id defaults to
        /// "INR". Unlike the other overload, an id missing from the collection throws, which ends
        /// FunPubCreateInstanceDoc because it does not catch.
        /// </summary>
        private string FunPriCreateUnitTag(ref ClsTagDetails ObjTagDetailsRef, ref ClsUnitScaleDetailsCollection ObjUnitScaleDetailCollRef,
                                            String StrUnitId)
        {
            string StrOutUnitId = string.Empty;
            var StrUnitRef = new StringBuilder();

            if (StrUnitId == "") { StrUnitId = "INR"; }
            // A deferred query, re-run by each Count and First call below.
            var UnitData = ObjUnitScaleDetailCollRef.PropPubLstUnitScaleDetails.Where(a => a.PropPubUnitsId == StrUnitId);

            if (UnitData.Count() > 0)
            {
                if (UnitData.First().PropPubUnitsId == StrUnitId)
                {
                    StrOutUnitId = UnitData.First().PropPubUnitsId;
                    // The same write-once rule as the other overload.
                    if (!PropPubLstStrUnitIds.Contains(StrOutUnitId))
                    {
                        PropPubLstStrUnitIds.Add(StrOutUnitId);
                        StrUnitRef.Append(Environment.NewLine + "<xbrli:unit id='" + StrOutUnitId.Trim() + "'>" + Environment.NewLine);

                        if (UnitData.First().PropPubUnitType.ToUpper() == "SINGLE")
                        {
                            StrUnitRef.Append("<xbrli:measure>" + UnitData.First().PropPubUnitDetail + "</xbrli:measure>" + Environment.NewLine);
                            StrUnitRef.Append("</xbrli:unit>");
                        }
                        else if (UnitData.First().PropPubUnitType.ToUpper() == "RATIO")
                        {
                            StrUnitRef.Append("<xbrli:divide> <xbrli:unitNumerator><xbrli:measure>" + UnitData.First().PropPubNumerator + "</xbrli:measure></xbrli:unitNumerator>" + Environment.NewLine);
                            StrUnitRef.Append("<xbrli:unitDenominator><xbrli:measure>" + UnitData.First().PropPubDenominator + "</xbrli:measure></xbrli:unitDenominator></xbrli:divide>" + Environment.NewLine);
                            StrUnitRef.Append("</xbrli:unit>");

                        }
                    }
                }
            }
            else
            {
                // The message includes the id that was looked up, so the missing unit can be found
                // in the unit list.
                throw new Exception("Unit Id: " + StrUnitId + " does not exists in available unit list.");
            }
            PropPubStrUnitTags.Append(StrUnitRef);
            return StrOutUnitId;
        }
        #endregion


        #region Date and Value choser
        /// <summary>
        /// Sets the fact's from and to dates as yyyyMMdd strings from PropPubDTAsOfDate and the
        /// column mapping's offsets. For an INSTANT period type, matched case-insensitively, the
        /// from date is left empty, which later makes FunPriCreateContext build an "asof_" context.
        /// </summary>
        private void FunPriGetDate(ref ClsTagDetails ObjClsTagDetailRef, ClsColumnMapping ObjXmlNodeRow)
        {
            DateTime DtFromDate, DtToDate;
            if (ObjClsTagDetailRef.PropPubStrPeriodType.ToUpper() == "INSTANT")
            {
                ObjClsTagDetailRef.PropPubDTDateFrom = "";
            }
            else
            {
                // Adds the offsets in order: years, then months, then days. With an as-of date of
                // 2024-03-31, FY 0, FM -11 and FD 0, AddMonths clamps the day to give 2023-04-30.
                DtFromDate = PropPubDTAsOfDate.AddYears(ObjXmlNodeRow.PropPubIntFY).AddMonths(ObjXmlNodeRow.PropPubIntFM).AddDays(ObjXmlNodeRow.PropPubIntFD);
                // The adjustment keys are matched case-sensitively; FIRSTDAYOFMONTH turns
                // 2023-04-30 into 20230401, LASTDAYOFMONTH moves to the month's last day, and any
                // other value keeps the computed date.
                switch (ObjXmlNodeRow.PropPubStrFID)
                {
                    case "FIRSTDAYOFMONTH":
                        ObjClsTagDetailRef.PropPubDTDateFrom = new DateTime(DtFromDate.Year, DtFromDate.Month, 1).ToString("yyyyMMdd");
                        break;
                    case "LASTDAYOFMONTH":
                        ObjClsTagDetailRef.PropPubDTDateFrom = new DateTime(DtFromDate.Year, DtFromDate.Month,
                                 DateTime.DaysInMonth(DtFromDate.Year, DtFromDate.Month)).ToString("yyyyMMdd");
                        break;
                    default:
                        ObjClsTagDetailRef.PropPubDTDateFrom = DtFromDate.ToString("yyyyMMdd");
                        break;
                }
            }
            // The to date is always computed, for instants too, and FunPriCreateContext relies on
            // it being set.
            DtToDate = PropPubDTAsOfDate.AddYears(ObjXmlNodeRow.PropPubIntTY).AddMonths(ObjXmlNodeRow.PropPubIntTM).AddDays(ObjXmlNodeRow.PropPubIntTD);
            switch (ObjXmlNodeRow.PropPubStrTID)
            {
                case "FIRSTDAYOFMONTH":
                    ObjClsTagDetailRef.PropPubDTDateTo = new DateTime(DtToDate.Year, DtToDate.Month, 1).ToString("yyyyMMdd");
                    break;
                case "LASTDAYOFMONTH":
                    ObjClsTagDetailRef.PropPubDTDateTo = new DateTime(DtToDate.Year, DtToDate.Month,
                             DateTime.DaysInMonth(DtToDate.Year, DtToDate.Month)).ToString("yyyyMMdd");
                    break;
                default:
                    ObjClsTagDetailRef.PropPubDTDateTo = DtToDate.ToString("yyyyMMdd");
                    break;
            }
        }
        /// <summary>
        /// Same date logic as the ClsColumnMapping overload, reading the offsets and adjustment
        /// keys from an element mapping.
        /// </summary>
        private void FunPriGetDate(ref ClsTagDetails ObjClsTagDetailRef, ClsMappingEle ObjXmlNodeRow)
        {
            DateTime DtFromDate, DtToDate;
            if (ObjClsTagDetailRef.PropPubStrPeriodType.ToUpper() == "INSTANT")
            {
                ObjClsTagDetailRef.PropPubDTDateFrom = "";
            }
            else
            {
                DtFromDate = PropPubDTAsOfDate.AddYears(ObjXmlNodeRow.PropPubIntFY).AddMonths(ObjXmlNodeRow.PropPubIntFM).AddDays(ObjXmlNodeRow.PropPubIntFD);
                switch (ObjXmlNodeRow.PropPubStrFID)
                {
                    case "FIRSTDAYOFMONTH":
                        ObjClsTagDetailRef.PropPubDTDateFrom = new DateTime(DtFromDate.Year, DtFromDate.Month, 1).ToString("yyyyMMdd");
                        break;
                    case "LASTDAYOFMONTH":
                        ObjClsTagDetailRef.PropPubDTDateFrom = new DateTime(DtFromDate.Year, DtFromDate.Month,
                                 DateTime.DaysInMonth(DtFromDate.Year, DtFromDate.Month)).ToString("yyyyMMdd");
                        break;
                    default:
                        ObjClsTagDetailRef.PropPubDTDateFrom = DtFromDate.ToString("yyyyMMdd");
                        break;
                }
            }
            DtToDate = PropPubDTAsOfDate.AddYears(ObjXmlNodeRow.PropPubIntTY).AddMonths(ObjXmlNodeRow.PropPubIntTM).AddDays(ObjXmlNodeRow.PropPubIntTD);
            switch (ObjXmlNodeRow.PropPubStrTID)
            {
                case "FIRSTDAYOFMONTH":
                    ObjClsTagDetailRef.PropPubDTDateTo = new DateTime(DtToDate.Year, DtToDate.Month, 1).ToString("yyyyMMdd");
                    break;
                case "LASTDAYOFMONTH":
                    ObjClsTagDetailRef.PropPubDTDateTo = new DateTime(DtToDate.Year, DtToDate.Month,
                             DateTime.DaysInMonth(DtToDate.Year, DtToDate.Month)).ToString("yyyyMMdd");
                    break;
                default:
                    ObjClsTagDetailRef.PropPubDTDateTo = DtToDate.ToString("yyyyMMdd");
                    break;
            }
        }

        /// <summary>
        /// Escapes XML special characters with SecurityElement.Escape before the value is written
        /// as element text. A null value leaves the previous value in place, so the sequential loop
        /// sets the value to null before each lookup.
        /// </summary>
        private void FunPriGetValue(ref ClsTagDetails ObjClsTagDetailRef, string StrValue)
        {
            if (StrValue != null)
            {
                ObjClsTagDetailRef.PropPubStrValue = SecurityElement.Escape(StrValue);
            }
        }

        /// <summary>
        /// Reads a fact value from a filled worksheet. The mapping's cell string is "column~row",
        /// so "3~10" reads Cells[10, 3], which is C10. The code and formula must be non-null for
        /// the Trim calls, and an empty cell leaves the value unchanged.
        /// </summary>
        private void FunPriGetValue(ref ClsTagDetails ObjClsTagDetailRef, ClsMappingEle ObjXmlNodeRow, Worksheet WsFilled)
        {
            // A cell is read only when the mapping has a code or a formula.
            if (ObjXmlNodeRow.PropPubStrCode.Trim() != string.Empty || ObjXmlNodeRow.PropPubStrFormula.Trim() != string.Empty)
            {
                string[] SplfString = ObjXmlNodeRow.PropPubStrCell.Split('~');

                Range CellRange = WsFilled.Cells[int.Parse(SplfString[1]), int.Parse(SplfString[0])];
                if (CellRange.Value2 != null)
                {
                    ObjClsTagDetailRef.PropPubStrValue = SecurityElement.Escape(CellRange.Value2.ToString());
                }
            }
        }

        #endregion

        #region Decimal Converter
        private String GetDecimals(String objDecimal)
        {
            if (objDecimal != "0")
            {
                for (int i = -10; i < 10; i++)
                {
                    if (Convert.ToDouble(objDecimal.ToString()) == Math.Pow(10, i))
                    {
                        return i.ToString();
                    }
                }
            }
            return "INF";


        }
        #endregion

        #region Excel Cell Value to Column and etc
        /// <summary>
        /// Converts a 1-based column number to Excel letters. For 28: (27 % 26) = 1 gives 'B' and
        /// the remainder becomes (28 - 1) / 26 = 1; then 0 gives 'A' and the remainder becomes 0,
        /// so the result is "AB". Zero or a negative number gives an empty string.
        /// </summary>
        private string GetColumnForExcel(int columnNumber)
        {
            var StrRefColumnName = columnNumber;
            var StrColumnName = string.Empty;
            while (StrRefColumnName > 0)
            {
                var modulo = (StrRefColumnName - 1) % 26;
                StrColumnName = Convert.ToChar(65 + modulo).ToString() + StrColumnName;
                StrRefColumnName = (StrRefColumnName - modulo) / 26;
            }

            return StrColumnName;
        }
        /// <summary>
        /// Rebuilds a formula whose column references are stored as numbers. Pieces are split on
        /// '~'; in each piece the text before '{' is kept with '}' removed, and the number after
        /// '{' becomes column letters. "=SUM({3~}10:{3~}20)" becomes "=SUM(C10:C20)". The text
        /// after '{' must be only digits, or int.Parse throws.
        /// </summary>
        private string GetExcelFormula(string StrFormula)
        {
            StringBuilder FormulaBuilder = new StringBuilder();

            string[] StrRow = StrFormula.Split('~');
            foreach (var item in StrRow)
            {
                string[] StrColumn = item.Split('{');

                if (StrColumn.Count() > 1)
                {
                    FormulaBuilder.Append(StrColumn[0].Replace("}", "") + GetColumnForExcel(int.Parse(StrColumn[1])));
                }
                else
                {
                    FormulaBuilder.Append(item.Replace("}", ""));
                }
            }
            return FormulaBuilder.ToString();
        }
        #endregion




        #region Instance Doc Creation
        /// <summary>
        /// Builds the complete document in PropPubStrXBRLtags. The public namespace, schema, bank
        /// code, return id and as-of date properties must be set before the call.
        /// </summary>
        public void FunPubCreateInstanceDoc()
        {
            IEnumerable<ClsPreLnkBase> Rows = new ClsPreLnkBase().FunPubSelectByReturnId(PropPubStrReturnId);
            Int32 ColEnd = 0;
            PropPubStrElementTags = new StringBuilder();
            PropPubStrUnitTags = new StringBuilder();
            ClsTagDetails ObjTagDetails;
            // Unit definitions are loaded once and reused by every fact of the document.
            ClsUnitScaleDetailsCollection ObjUnitScaleDetailCollection = new ClsUnitScaleDetailsCollection();
            ObjUnitScaleDetailCollection.FunPubFillUnitDetails();

            #region Context Creation
            // The header and root start tag go in first so that contexts, appended as facts are
            // processed, follow it directly.
            PropPubStrXBRLtags.Append("<?xml version='1.0' encoding='UTF-8' ?>" + Environment.NewLine +
                                 "<xbrli:xbrl " + PropPubStrInstanceNameSpace + Environment.NewLine + " "
                                + PropPubStrTaxonomyNameSpace + ">" + Environment.NewLine +
                                "<link:schemaRef xlink:type='simple' xlink:href='" + PropPubStrSchemaRef + "' />" + Environment.NewLine
                                    );
            #endregion

            foreach (var ObjPreLnkBase in Rows)
            {
                #region Filling Nodes

                // Sequential rows are tables: each staged row carries one attribute per mapped
                // column plus a CODE attribute, and each mapped column with a value in a row
                // becomes one fact.
                if (ObjPreLnkBase.PropPubBoolIsSequential == true)
                {
                    var FillingRowsDT = new ClsColumnMapping().FunPubSelectByPreLnkId(PropPubStrReturnId, ObjPreLnkBase.PropPubStrRoleURI);
                    var FilledRows = new ClsStaging().FunPubSelectByPreLnkBaseIdForColumnMapping(PropPubStrReturnId, ObjPreLnkBase.PropPubIntId);
                    // One tag-detail object is reused for every row and column of this
                    // presentation row; each field is overwritten per fact, and the value is reset
                    // below.
                    ObjTagDetails = new ClsTagDetails();

                    String StrElementRows = string.Empty;
                    String StrElementUnit = string.Empty;

                    if (FillingRowsDT != null)
                    {
                        StrElementRows = "";
                        int RowCount = 1;
                        ColEnd = 1;

                        foreach (var Row in FilledRows)
                        {
                            ColEnd = 1;
                            // The counter is advanced for every mapped column, whether or not a
                            // fact is written for it.
                            foreach (ClsColumnMapping ObjCellChanneling in FillingRowsDT)
                            {
                                ColEnd = ColEnd + 1;
                                // The reset is needed because FunPriGetValue leaves the value
                                // alone when no attribute matches or its value is null.
                                ObjTagDetails.PropPubStrValue = null;
                                foreach (XAttribute ObjRow in Row.Attributes())
                                {
                                    // Attribute names are compared with the mapping column in
                                    // upper case, so staged attributes must use upper-case names.
                                    if (ObjRow.Name == ObjCellChanneling.PropPubStrMappingColumn.ToUpper())
                                    {
                                        FunPriGetValue(ref ObjTagDetails, ObjRow.Value);
                                        break;
                                    }
                                }
                                // A missing or empty value produces no fact and no context for
                                // that cell.
                                if (ObjTagDetails.PropPubStrValue == null || ObjTagDetails.PropPubStrValue == string.Empty)
                                {
                                    continue;
                                }
                                else
                                {
                                    // When the column names a unit column, the unit id is read
                                    // from that attribute of the same row, which must exist;
                                    // otherwise the column's fixed unit id is used.
                                    StrElementUnit = ObjCellChanneling.PropPubStrClmnUnitId != string.Empty ? Row.Attribute(ObjCellChanneling.PropPubStrClmnUnitId).Value.ToString() : ObjCellChanneling.PropPubStrUnitId;
                                    ObjTagDetails.PropPubLstXmlNodeTagPrimary = ObjCellChanneling.PropPubPriEle;
                                    ObjTagDetails.PropPubIntMultiplier = ObjCellChanneling.PropPubIntMultiplier;
                                    ObjTagDetails.PropPubBoolIsScenario = ObjPreLnkBase.PropPubBoolIsScenario;
                                    // The row's escaped CODE is appended to the column's dimension
                                    // prefix to form the single member string FunPriCreateContext
                                    // parses; a prefix "dim~el@" with code "B01" gives a typed
                                    // member and adds "_B01" to the context id.
                                    ObjTagDetails.PropPubLstXmlNodeTagDimension = new List<string>()
                                                                                  {
                                                                                       ObjCellChanneling.PropPubStrDimDoms + SecurityElement.Escape(Row.Attribute("CODE").Value)
                                                                                  };

                                    ObjTagDetails.PropPubStrDataType = ObjCellChanneling.PropPubStrDataType;
                                    ObjTagDetails.PropPubStrPeriodType = ObjCellChanneling.PropPubStrPeriodType;
                                    // The dates must be set before the context is built, because
                                    // FunPriCreateContext reads them for the id and the period.
                                    FunPriGetDate(ref ObjTagDetails, ObjCellChanneling);
                                    ObjTagDetails.PropPubObjContextRef = FunPriCreateContext(ref ObjTagDetails, ObjCellChanneling);

                                    // These types are written without a unit or decimals; the
                                    // value is trimmed and the single ellipsis character is
                                    // replaced by three dots.
                                    if (ObjTagDetails.PropPubStrDataType == "stringItemType" || ObjTagDetails.PropPubStrDataType == "gYearMonthItemType"
                                            || ObjTagDetails.PropPubStrDataType == "dateTimeItemType")
                                    {
                                        ObjTagDetails.PropPubStrValue = ObjTagDetails.PropPubStrValue.Replace("…", "...");
                                        StrElementRows = "<" + ObjCellChanneling.PropPubPriEle + " contextRef='" + ObjTagDetails.PropPubObjContextRef + "'>" + ObjTagDetails.PropPubStrValue.Trim()
                                                        + "</" + ObjCellChanneling.PropPubPriEle + ">" + Environment.NewLine;
                                    }
                                    else if (ObjTagDetails.PropPubStrDataType == "dateItemType")
                                    {
                                        StrElementRows = "<" + ObjCellChanneling.PropPubPriEle + " contextRef='" + ObjTagDetails.PropPubObjContextRef + "'>" + ObjTagDetails.PropPubStrValue.Trim()
                                                        + "</" + ObjCellChanneling.PropPubPriEle + ">" + Environment.NewLine;
                                    }
                                    else
                                    {
                                        // Any type not listed above is written as numeric, with a
                                        // unit and decimals; the value is not trimmed. A unit id
                                        // missing from the collection throws here.
                                        ObjTagDetails.PropPubStrUnitref = FunPriCreateUnitTag(ref ObjTagDetails, ref ObjUnitScaleDetailCollection, StrElementUnit);
                                        StrElementRows = "<" + ObjCellChanneling.PropPubPriEle + " contextRef='" + ObjTagDetails.PropPubObjContextRef + "' unitRef='" + ObjTagDetails.PropPubStrUnitref + "" + "' decimals='" + GetDecimals(ObjTagDetails.PropPubIntMultiplier) + "'>" + ObjTagDetails.PropPubStrValue +
                                                          "</" + ObjCellChanneling.PropPubPriEle + ">" + Environment.NewLine;
                                    }


                                    PropPubStrElementTags.Append(StrElementRows);
                                }

                            }
                            RowCount = RowCount + 1;
                        }

                    }


                }
                else
                {
                    // Non-sequential rows pair element mappings with staged code/value records for
                    // this presentation row.
                    var FillingRows = new ClsMappingEle().FunPubSelectByPreLnkId(PropPubStrReturnId, ObjPreLnkBase.PropPubStrRoleURI);
                    var FilledRows = new ClsStaging().FunPubSelectByPreLnkBaseId(PropPubStrReturnId, ObjPreLnkBase.PropPubIntId);
                    String StrElementRows;
                    if (FillingRows != null)
                    {
                        // Mappings flagged as custom are left out.
                        foreach (var ObjXmlNodeRow in FillingRows.Where(a => a.PropPubIsCustom == false))
                        {
                            StrElementRows = string.Empty;
                            ObjTagDetails = new ClsTagDetails();
                            // Mappings with neither a code nor a formula never yield a fact.
                            if ((ObjXmlNodeRow.PropPubStrCode == null || ObjXmlNodeRow.PropPubStrCode == string.Empty)
                                && (ObjXmlNodeRow.PropPubStrFormula == null || ObjXmlNodeRow.PropPubStrFormula == string.Empty))
                            {
                                continue;
                            }
                            else
                            {
                                // The value is looked up by code; if several staged records share
                                // the code, the first one is used.
                                if (FilledRows.Where(dar => dar.PropPubStrCode == ObjXmlNodeRow.PropPubStrCode).Count() > 0)
                                {
                                    ObjTagDetails.PropPubStrValue = SecurityElement.Escape((from dar in FilledRows
                                                                     where dar.PropPubStrCode == ObjXmlNodeRow.PropPubStrCode
                                                                     select dar.PropPubStrValue).First());
                                }

                                // No value, or an empty one, means no fact and no context for this
                                // mapping.
                                if (ObjTagDetails.PropPubStrValue == null || ObjTagDetails.PropPubStrValue == string.Empty)
                                {
                                    continue;
                                }

                                #region Checks for Creating Element
                                ObjTagDetails.PropPubLstXmlNodeTagPrimary = ObjXmlNodeRow.PropPubPriEle;
                                ObjTagDetails.PropPubIntMultiplier = ObjXmlNodeRow.PropPubIntMultiplier;
                                ObjTagDetails.PropPubBoolIsScenario = ObjPreLnkBase.PropPubBoolIsScenario;
                                // A new tag-detail object is created for each mapping, so without
                                // members the dimension list stays null and the context has no
                                // segment or scenario.
                                if (ObjXmlNodeRow.PropPubLstDimDoms.Count() > 0)
                                {
                                    ObjTagDetails.PropPubLstXmlNodeTagDimension = ObjXmlNodeRow.PropPubLstDimDoms;
                                }

                                ObjTagDetails.PropPubStrDataType = ObjXmlNodeRow.PropPubStrDataType;
                                ObjTagDetails.PropPubStrPeriodType = ObjXmlNodeRow.PropPubStrPeriodType;
                                // The dates must come first, since context creation reads them.
                                FunPriGetDate(ref ObjTagDetails, ObjXmlNodeRow);
                                ObjTagDetails.PropPubObjContextRef = FunPriCreateContext(ref ObjTagDetails, ObjXmlNodeRow);
                                #endregion
                                #region Element and Unit Creation
                                // These three types are written as trimmed text, with the ellipsis
                                // character replaced; the two date types below are trimmed only.
                                if (ObjTagDetails.PropPubStrDataType == "stringItemType" || ObjTagDetails.PropPubStrDataType == "ValidationStatusItemType" || ObjTagDetails.PropPubStrDataType == "ReportStatusItemType")
                                {
                                    ObjTagDetails.PropPubStrValue = ObjTagDetails.PropPubStrValue.Replace("…", "...");
                                    StrElementRows = "<" + ObjXmlNodeRow.PropPubPriEle + " contextRef='" + ObjTagDetails.PropPubObjContextRef + "'>" + ObjTagDetails.PropPubStrValue.Trim()
                                                    + "</" + ObjXmlNodeRow.PropPubPriEle + ">" + Environment.NewLine;
                                }
                                else if (ObjTagDetails.PropPubStrDataType == "dateTimeItemType")
                                {
                                    StrElementRows = "<" + ObjXmlNodeRow.PropPubPriEle + " contextRef='" + ObjTagDetails.PropPubObjContextRef + "'>" + ObjTagDetails.PropPubStrValue.Trim()
                                                    + "</" + ObjXmlNodeRow.PropPubPriEle + ">" + Environment.NewLine;
                                }
                                else if (ObjTagDetails.PropPubStrDataType == "dateItemType")
                                {
                                    StrElementRows = "<" + ObjXmlNodeRow.PropPubPriEle + " contextRef='" + ObjTagDetails.PropPubObjContextRef + "'>" + ObjTagDetails.PropPubStrValue.Trim()
                                                    + "</" + ObjXmlNodeRow.PropPubPriEle + ">" + Environment.NewLine;
                                }

                                else
                                {
                                    // Every other type gets a unit and decimals; if the mapping's
                                    // unit id is not in the collection, the unitRef comes out
                                    // empty instead of throwing.
                                    ObjTagDetails.PropPubStrUnitref = FunPriCreateUnitTag(ref ObjTagDetails, ref ObjUnitScaleDetailCollection, ObjXmlNodeRow);
                                    StrElementRows = "<" + ObjXmlNodeRow.PropPubPriEle + " contextRef='" + ObjTagDetails.PropPubObjContextRef + "' unitRef='" + ObjTagDetails.PropPubStrUnitref + "" + "' decimals='" + GetDecimals(ObjTagDetails.PropPubIntMultiplier) + "'>" + ObjTagDetails.PropPubStrValue +
                                                      "</" + ObjXmlNodeRow.PropPubPriEle + ">" + Environment.NewLine;
                                }

                                #endregion

                                PropPubStrElementTags.Append(StrElementRows);
                            }
                        }

                    }
                }

                #endregion

            }


            #region Final Creation of instance Doc
            // Contexts are already in place after the header, so the final order is header,
            // contexts, units, facts, then the closing root tag.
            PropPubStrXBRLtags.Append(PropPubStrUnitTags.ToString()
                                                + PropPubStrElementTags.ToString() + "</xbrli:xbrl>");
            // Forces a full garbage collection after the build.
            GC.Collect();
            #endregion
        }
        #endregion

    }

}
