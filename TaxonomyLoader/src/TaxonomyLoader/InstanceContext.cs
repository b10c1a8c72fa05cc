/*
 * Holds one reporting context: an entity identifier and scheme, a period that is either one
 * instant date or a start/end pair (chosen by IsInstant), and a list of explicit members, each
 * flagged as segment or scenario. SetID derives Id from the dates and the member names. Both XML
 * writers put Id into the context's id attribute, so SetID, or a direct Id assignment, has to come
 * before serialization. GetXml writes one context and the static GetXML writes a list with the
 * same layout. Equals matches contexts regardless of member order, while CompareTo orders them by
 * period kind, then dates, then member position through ExplicitMemberCompare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TaxonomyLoader
{
    /// <summary>
    /// A reporting context: entity, period, and dimension members split between segment and
    /// scenario.
    /// </summary>
    public class InstanceContext : IComparable<InstanceContext>
    {
        private double re;
        private double im;

        /// <summary>
        /// Set by SetID or directly through the Id setter; it is read as-is by both XML writers and
        /// is not compared by Equals or CompareTo.
        /// </summary>
        private string _Id;

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
	
        /// <summary>
        /// Builds the id from the dates and members, for example an instant on 31 Mar 2024 with one
        /// member gives "asof_20240331_Dim_Dom". Each prefixed name must contain a colon, or
        /// Split(':')[1] throws. Member order changes the id.
        /// </summary>
        public void SetID()
        {
            // Only the dates of the chosen period kind are used, and the others are ignored; a
            // duration from 1 Jan 2024 to 31 Dec 2024 gives "fromto_20240101_20241231".
            if (IsInstant)
            {
                Id = "asof_" + InstanceDate.ToString("yyyyMMdd");
            }
            else
            {
                Id = "fromto_" + PeriodStartDate.ToString("yyyyMMdd") + "_" + PeriodEndDate.ToString("yyyyMMdd");
            }

            // explicitMembers must not be null here, because the loop reads it without a null
            // check; an empty list leaves the date-only id.
            foreach (ExplicitMember em in explicitMembers)
            {
                // Split(':')[1] takes the text between the first and second colon, so "us:Region"
                // and "us:West" append "_Region_West", and a name like "a:b:c" contributes only
                // "b".
                Id += "_" + em.prefixDimension.Split(':')[1] + "_" + em.prefixDomain.Split(':')[1];
            }
        }

        private string _EntityIdentifier;

        public string EntityIdentifier
        {
            get { return _EntityIdentifier; }
            set { _EntityIdentifier = value; }
        }

        private string _EntityScheme;

        public string EntityScheme
        {
            get { return _EntityScheme; }
            set { _EntityScheme = value; }
        }

        /// <summary>
        /// Used only when IsInstant is false, by SetID, both XML writers, Equals and CompareTo.
        /// </summary>
        private DateTime _PeriodStartDate;

        public DateTime PeriodStartDate
        {
            get { return _PeriodStartDate; }
            set { _PeriodStartDate = value; }
        }

        private DateTime _PeriodEndDate;

        public DateTime PeriodEndDate
        {
            get { return _PeriodEndDate; }
            set { _PeriodEndDate = value; }
        }

        /// <summary>
        /// Used only when IsInstant is true; the start and end dates are then ignored everywhere in
        /// this class.
        /// </summary>
        private DateTime _InstanceDate;

        public DateTime InstanceDate
        {
            get { return _InstanceDate; }
            set { _InstanceDate = value; }
        }


        /// <summary>
        /// Selects between the instant and duration forms in SetID, GetXml, GetXML, Equals and
        /// CompareTo.
        /// </summary>
        private bool _IsInstant;

        public bool IsInstant
        {
            get { return _IsInstant; }
            set { _IsInstant = value; }
        }

        public InstanceContext()
        {
            // Starts with an empty list so that SetID, Equals and ExplicitMemberCompare can read
            // it and its Count without a null check.
            explicitMembers = new List<ExplicitMember>();
        }

        private List<ExplicitMember> _explicitMembers;

        /// <summary>
        /// The setter accepts any list, including null; GetXml and GetXML test for null, but SetID,
        /// Equals and ExplicitMemberCompare read the list directly.
        /// </summary>
        public List<ExplicitMember> explicitMembers
        {
            get { return _explicitMembers; }
            set { _explicitMembers = value; }
        }


        /// <summary>
        /// Dates are written in the yyyy-MM-dd form the period elements expect; Id should be set
        /// first, for example through SetID.
        /// </summary>
        public string GetXml()
        {
            // Both stay null when there are no members, which the null checks below rely on.
            List<ExplicitMember> expMemScenarios = null;
            List<ExplicitMember> expMemSegments = null;


            // A null or empty list skips the split, so neither a segment nor a scenario element is
            // written.
            if (explicitMembers != null && explicitMembers.Count > 0)
            {
                // Scenario members go under scenario; all others go under segment, inside entity.
                expMemScenarios = explicitMembers.FindAll(p => p.isScenario == true);
                expMemSegments = explicitMembers.FindAll(p => p.isScenario == false);
            }

            string retValue = "";
            // Id, EntityScheme and EntityIdentifier are concatenated without escaping, and a null
            // value becomes an empty string in the output.
            retValue += "<xbrli:context id='" + Id + "'>" + Environment.NewLine;
            retValue += "<xbrli:entity>" + Environment.NewLine;
            retValue += "<xbrli:identifier scheme='" + EntityScheme + "'>" + EntityIdentifier + "</xbrli:identifier>" + Environment.NewLine;

            if (expMemSegments != null && expMemSegments.Count > 0)
            {
                retValue += "<xbrli:segment>" + Environment.NewLine;
                foreach (ExplicitMember em in expMemSegments)
                {
                    retValue += em.GetXml() + Environment.NewLine;
                }
                // Unlike the other closing tags, no newline is added here.
                retValue += "</xbrli:segment>";
            }
            // Entity is closed after the segment, so segment members nest inside entity while
            // scenario members sit outside it.
            retValue += "</xbrli:entity>" + Environment.NewLine;



            // Scenario is written as a sibling placed after entity and before period; it is
            // omitted when no member has isScenario set.
            if (expMemScenarios != null && expMemScenarios.Count > 0)
            {
                retValue += "<xbrli:scenario>" + Environment.NewLine;
                foreach (ExplicitMember em in expMemScenarios)
                {
                    retValue += em.GetXml() + Environment.NewLine;
                }
                retValue += "</xbrli:scenario>" + Environment.NewLine;
            }

            // Only one period form is written, chosen by IsInstant, with dates in yyyy-MM-dd form;
            // for example, 31 Mar 2024 gives 2024-03-31.
            if (IsInstant)
            {
                retValue += "<xbrli:period>" +
                        Environment.NewLine + "<xbrli:instant>" + InstanceDate.ToString("yyyy-MM-dd") + "</xbrli:instant>" +
                        Environment.NewLine + "</xbrli:period>" + Environment.NewLine;

            }
            else
            {
                retValue += "<xbrli:period>" +
                    Environment.NewLine + "<xbrli:startDate>" + PeriodStartDate.ToString("yyyy-MM-dd") + "</xbrli:startDate>" +
                        Environment.NewLine + "<xbrli:endDate>" + PeriodEndDate.ToString("yyyy-MM-dd") + "</xbrli:endDate>" +
                        Environment.NewLine + "</xbrli:period>" + Environment.NewLine;
            }
            // No trailing newline, so a caller joining several contexts has to add its own
            // separator, as GetXML does.
            retValue += "</xbrli:context>";
            return retValue;
        }

        /// <summary>
        /// Same layout as GetXml, with a newline after each context.
        /// </summary>
        public static string GetXML(List<InstanceContext> instCtxs)
        {
            // One builder serves the whole list, so an empty list returns an empty string and a
            // null list throws on the foreach.
            StringBuilder stb = new StringBuilder();

            foreach (InstanceContext instCtx in instCtxs)
            {
                List<ExplicitMember> expMemScenarios = null;
                List<ExplicitMember> expMemSegments = null;


                // This is the same null and empty guard and the same segment/scenario split as in
                // GetXml, applied to each context in turn.
                if (instCtx.explicitMembers != null && instCtx.explicitMembers.Count > 0)
                {
                    expMemScenarios = instCtx.explicitMembers.FindAll(p => p.isScenario == true);
                    expMemSegments = instCtx.explicitMembers.FindAll(p => p.isScenario == false);
                }

                stb.Append("<xbrli:context id='").Append(instCtx.Id).Append("'>").Append(Environment.NewLine);
                stb.Append("<xbrli:entity>").Append(Environment.NewLine);
                stb.Append("<xbrli:identifier scheme='").Append(instCtx.EntityScheme).Append("'>").Append(instCtx.EntityIdentifier).Append("</xbrli:identifier>").Append(Environment.NewLine);

                if (expMemSegments != null && expMemSegments.Count > 0)
                {
                    stb.Append("<xbrli:segment>").Append(Environment.NewLine);
                    foreach (ExplicitMember em in expMemSegments)
                    {
                        stb.Append(em.GetXml()).Append(Environment.NewLine);
                    }
                    stb.Append("</xbrli:segment>");
                }
                stb.Append("</xbrli:entity>").Append(Environment.NewLine);

                if (expMemScenarios != null && expMemScenarios.Count > 0)
                {
                    stb.Append("<xbrli:scenario>").Append(Environment.NewLine);
                    foreach (ExplicitMember em in expMemScenarios)
                    {
                        stb.Append(em.GetXml()).Append(Environment.NewLine);
                    }
                    stb.Append("</xbrli:scenario>").Append(Environment.NewLine);
                }

                if (instCtx.IsInstant)
                {
                    stb.Append("<xbrli:period>").
                            Append(Environment.NewLine).Append("<xbrli:instant>").Append(instCtx.InstanceDate.ToString("yyyy-MM-dd")).Append("</xbrli:instant>").
                            Append(Environment.NewLine).Append("</xbrli:period>").Append(Environment.NewLine);

                }
                else
                {
                    stb.Append("<xbrli:period>").
                        Append(Environment.NewLine).Append("<xbrli:startDate>").Append(instCtx.PeriodStartDate.ToString("yyyy-MM-dd")).Append("</xbrli:startDate>").
                            Append(Environment.NewLine).Append("<xbrli:endDate>").Append(instCtx.PeriodEndDate.ToString("yyyy-MM-dd")).Append("</xbrli:endDate>").
                            Append(Environment.NewLine).Append("</xbrli:period>").Append(Environment.NewLine);
                }
                stb.Append("</xbrli:context>");
                // Separates consecutive contexts; the last one also ends with a newline.
                stb.Append(Environment.NewLine);
            }
            return stb.ToString();
        }

        /// <summary>
        /// Matches on entity, dates and a set of members regardless of order. The period kind comes
        /// only from this object: an instant is compared by InstanceDate alone. Duplicate members
        /// on one side can still match a list of the same length holding different members.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Stays false unless the entity, dates and members all match.
            bool Equal = false;

            InstanceContext otherContext = obj as InstanceContext;
            if (otherContext == null)
                return false;
            else
            {

                // String == is an ordinal, case-sensitive comparison, and two null identifiers or
                // schemes count as equal.
                if (this.EntityIdentifier == otherContext.EntityIdentifier && this.EntityScheme == otherContext.EntityScheme)
                {
                    bool datesMatching = false;

                    if (this.IsInstant)
                    {
                        if (this.InstanceDate == otherContext.InstanceDate)
                        {
                            datesMatching = true;
                        }
                    }
                    else
                    {
                        if (this.PeriodStartDate == otherContext.PeriodStartDate && this.PeriodEndDate == otherContext.PeriodEndDate)
                        {
                            datesMatching = true;
                        }
                    }
                    if (datesMatching)
                    {
                        // Checking lengths first stops a shorter member list from matching a
                        // longer one; for example, {A,B} against {A} fails here, while {A,B}
                        // against {B,A} goes on and matches.
                        if (this.explicitMembers.Count == otherContext.explicitMembers.Count)
                        {
                            bool isExplMemDifferent = false;
                            foreach (ExplicitMember expM in this.explicitMembers)
                            {
                                bool matchFound = false;
                                // A linear scan per member, so the cost grows with the product of
                                // both list lengths.
                                foreach (ExplicitMember expM1 in otherContext.explicitMembers)
                                {
                                    // Only prefixDimension and prefixDomain are compared, so
                                    // isScenario and the order fields do not affect equality.
                                    if (expM.prefixDimension == expM1.prefixDimension && expM.prefixDomain == expM1.prefixDomain)
                                    {
                                        matchFound = true;
                                        break;
                                    }
                                }
                                if (!matchFound)
                                {
                                    isExplMemDifferent = true;
                                    break;
                                }
                            }
                            if (!isExplMemDifferent)
                                Equal = true;
                        }
                    }
                }
                return Equal;
            }
        }

        /// <summary>
        /// Always the same value, since re and im are never set; hashing relies on Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return re.GetHashCode() ^ im.GetHashCode();
        }



        #region IComparable<InstanceContext> Members

        /// <summary>
        /// Durations sort before instants; instants sort by date, durations by start then end, and
        /// ties go to member order. The identity check uses reference equality, so equal but
        /// distinct objects never return 0.
        /// </summary>
        public int CompareTo(InstanceContext other)
        {
            if (this == other)
            {
                return 0;
            }
            else
            {
                // other must not be null: the reference check above is false for null, and reading
                // other.IsInstant then throws.
                if (this.IsInstant && other.IsInstant)
                {
                    if (this.InstanceDate < other.InstanceDate) return -1;
                    if (this.InstanceDate > other.InstanceDate) return 1;
                    if (this.InstanceDate == other.InstanceDate)
                    {

                        // On equal instant dates, the tie is broken by the member lists.
                        return ExplicitMemberCompare(other.explicitMembers);

                    }
                }
                else
                {
                    if (this.IsInstant && !other.IsInstant)
                    {
                        return 1;
                    }
                    if (!this.IsInstant && other.IsInstant)
                    {
                        return -1;
                    }
                    if (!this.IsInstant && !other.IsInstant)
                    {
                        // Start dates decide first; for example, a duration starting 1 Jan sorts
                        // before one starting 1 Apr, whatever their end dates.
                        if (this.PeriodStartDate < other.PeriodStartDate) return -1;
                        if (this.PeriodStartDate > other.PeriodStartDate) return 1;

                        // With equal starts, the earlier end sorts first, so 1 Jan to 31 Mar sorts
                        // before 1 Jan to 30 Jun.
                        if (this.PeriodEndDate < other.PeriodEndDate) return -1;
                        if (this.PeriodEndDate > other.PeriodEndDate) return 1;

                        return this.ExplicitMemberCompare(other.explicitMembers);
                    }
                }
            }
            // Only reached when none of the checks above returns.
            return -1;
        }

        /// <summary>
        /// Compares members by position, so the same members in a different order compare unequal.
        /// A shorter list sorts first.
        /// </summary>
        private int ExplicitMemberCompare(List<ExplicitMember> otherExplMems)
        {
            // The loop runs to the longer length so that a missing position on either side decides
            // the result.
            int maxLengthExplMems = this.explicitMembers.Count > otherExplMems.Count ? this.explicitMembers.Count : otherExplMems.Count;

            for (int i = 0; i < maxLengthExplMems; i++)
            {
                // Runs out of members first: if this has one member and other has two with the
                // same first member, i reaches 1 and the result is -1.
                if (i >= this.explicitMembers.Count) return -1;
                if (i >= otherExplMems.Count) return 1;
                // Members are compared by DimensionOrder and then DomainOrder; their names are
                // never read, so different members with equal order values count as tied at that
                // position.
                if (this.explicitMembers[i].DimensionOrder < otherExplMems[i].DimensionOrder)
                    return -1;
                if (this.explicitMembers[i].DimensionOrder > otherExplMems[i].DimensionOrder)
                    return 1;

                if (this.explicitMembers[i].DomainOrder < otherExplMems[i].DomainOrder)
                    return -1;
                if (this.explicitMembers[i].DomainOrder > otherExplMems[i].DomainOrder)
                    return 1;
            }
            // Fully equal lists still return -1, so the result is not symmetric and a sort may see
            // inconsistent answers.
            return -1;
        }

        #endregion
    }
}
