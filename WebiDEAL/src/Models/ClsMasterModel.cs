using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Base of the page models: the menu the user may open and the New/Edit/View rights on the page.
    /// </summary>
    public class ClsMasterModel
    {
        public IEnumerable<ClsOptionsModel> PropPubEnOptions { get; set; }
        public bool PropPubHasNew { get; set; }
        public bool PropPubHasEdit { get; set; }
        public bool PropPubHasView { get; set; }
    }

    /// <summary>
    /// One option (menu entry) of XML_Option.xml; OptionId is the controller name that XML_RoleAccess.xml grants.
    /// Rows with a ParentId are the pages; rows without one head a menu group.
    /// </summary>
    public class ClsOptionsModel
    {
        public string OptionId { get; set; }
        public string OptionName { get; set; }
        public string ParentId { get; set; }

        public IEnumerable<ClsOptionsModel> FunPubSelectAllOptions()
        {
            return (from Opt in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Option.xml").Descendants("Row")
                    select new ClsOptionsModel
                    {
                        OptionId = Opt.Attribute("OptionId").Value,
                        OptionName = Opt.Attribute("OptionName").Value,
                        ParentId = (string)Opt.Attribute("ParentId") ?? ""
                    }).ToList();
        }

        public IEnumerable<ClsOptionsModel> FunPubSelectAllChildOptions()
        {
            return FunPubSelectAllOptions().Where(Opt => Opt.ParentId != "").ToList();
        }

        /// <summary>
        /// The menu of a user: the groups and the pages the user's role may view.
        /// </summary>
        public IEnumerable<ClsOptionsModel> FunPubGetMenus(string ParamLoginId)
        {
            ClsRoleAccess objRoleAccess = new ClsRoleAccess();
            List<ClsOptionsModel> lstAll = FunPubSelectAllOptions().ToList();
            List<ClsOptionsModel> lstPages = lstAll.Where(Opt => Opt.ParentId != "" && objRoleAccess.FunPubIsAccessible(ParamLoginId, Opt.OptionId).PropPubIntHasView).ToList();
            return lstAll.Where(Opt => (Opt.ParentId == "" && lstPages.Any(Page => Page.ParentId == Opt.OptionId)) || lstPages.Contains(Opt)).ToList();
        }
    }
}
