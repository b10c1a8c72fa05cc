using System.Collections.Generic;
using System.Linq;
using TaxonomyLoader;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Lookups in the taxonomy last loaded through TaxonomyLoading (TaxonomyManaging._DTS), by an element's id
    /// (the part of a locator's href after '#').
    /// </summary>
    public static class ClsCommon
    {
        const string StrStandardLabelRole = "http://www.xbrl.org/2003/role/label";

        /// <summary>
        /// Held by a request from its taxonomy load to its last lookup, so that another request's load cannot replace the taxonomy in between.
        /// </summary>
        public static readonly object ObjPubTaxonomyLock = new object();

        public static XsdElement GetXsdElebyHref(string ParamStrId)
        {
            return TaxonomyManaging._DTS.XsdSchemas.SelectMany(Sch => Sch.Elements).FirstOrDefault(Ele => Ele.Id == ParamStrId);
        }

        public static LabelArc GetLabelArcById(string ParamStrId)
        {
            return GetLabelArcById(ParamStrId, StrStandardLabelRole);
        }

        /// <summary>
        /// The element's label in the given role (the standard label when none is given); the id itself when it has none,
        /// as TaxonomyManaging.GetLabelValue answers.
        /// </summary>
        public static LabelArc GetLabelArcById(string ParamStrId, string ParamStrRole)
        {
            return new TaxonomyManaging().GetLabelArcs("", "", string.IsNullOrEmpty(ParamStrRole) ? StrStandardLabelRole : ParamStrRole).FirstOrDefault(Lbl => Lbl.FromHref.Split('#').Last() == ParamStrId)
                ?? new LabelArc { FromHref = ParamStrId, Role = ParamStrRole, LabelValue = ParamStrId };
        }

        /// <summary>
        /// The prefix of an element, which its id carries before the first '_' (prefix_Name).
        /// </summary>
        public static string GetPrefixByHref(string ParamStrId)
        {
            return ParamStrId.Split('_')[0];
        }

        /// <summary>
        /// True when the hypercube is bound to its primary items ("all" arc) in the scenario of the context.
        /// </summary>
        public static bool GetIsScenarioByHypercubeName(string ParamStrName)
        {
            return TaxonomyManaging._DTS.DefinitionLinkbases.SelectMany(Lnkb => Lnkb.DefinitionLinks).SelectMany(Lnk => FunPriAllArcs(Lnk.DefArcs))
                .Any(Arc => Arc.ArcRole == ArcRoleType.Hyc_All && Arc.ContextElement == "scenario" && Arc.ToHref != null && GetXsdElebyHref(Arc.ToHref.Split('#').Last())?.Name == ParamStrName);
        }

        static IEnumerable<DefinitionArc> FunPriAllArcs(IEnumerable<DefinitionArc> ParamArcs)
        {
            return (ParamArcs ?? new List<DefinitionArc>()).SelectMany(Arc => new[] { Arc }.Concat(FunPriAllArcs(Arc.Children)));
        }
    }
}
