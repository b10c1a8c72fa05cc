/*
 * Stores categories as Row elements in an XML file under the repository's XML data folder, each
 * with Id, Name, IsActive and a '|'-joined list of form ids. Every method loads the file afresh,
 * and the writers save it straight back, so no state is kept between calls. The insert and update
 * methods read the model's own properties, and new ids come from maxId, which reads the file again
 * before the row is added.
 */
namespace WebiDEAL.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Configuration;
    using System.Web.Mvc;
    using System.Web.UI.WebControls;
    using System.Xml.Linq;

    public class ClsCategoryModel : ClsMasterModel
    {
        [DisplayName("Category Id")]
        public int PropPubIntId { get; set; }

        [Required(ErrorMessage = "* Required")]
        [DisplayName("Category Name")]
        public string PropPubStrName { get; set; }

        [DisplayName("Forms")]
        public IEnumerable<ClsReturn> PropPubIEForms { get; set; }

        public IEnumerable<ClsReturn> PropPubIESelForms { get; set; }

        /// <summary>
        /// Not read or written by the methods here.
        /// </summary>
        public string[] AvailableSelected { get; set; }

        /// <summary>
        /// Form ids as strings, read from and written to a row's Forms attribute.
        /// </summary>
        public string[] RequestedSelected { get; set; }

        public bool PropPubBoolIsActive { get; set; }

        /// <summary>
        /// Returns every category, active or not; a missing attribute or an unparsable value
        /// throws.
        /// </summary>
        public IEnumerable<ClsCategoryModel> GetIECategoryModel()
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Category.xml");
            IEnumerable<XElement> xCategories = from xCategory in xDoc.Descendants("Row") select xCategory;
            List<ClsCategoryModel> Categories = new List<ClsCategoryModel>();
            foreach (XElement item in xCategories)
            {
                ClsCategoryModel Category = new ClsCategoryModel();
                Category.PropPubIntId = Convert.ToInt32(item.Attribute("Id").Value);
                Category.PropPubStrName = item.Attribute("Name").Value;
                // Forms is split on '|', so a category with an empty Forms value gets one empty
                // string.
                Category.RequestedSelected = item.Attribute("Forms").Value.Split('|').ToArray();
                Category.PropPubBoolIsActive = Convert.ToBoolean(item.Attribute("IsActive").Value);
                Categories.Add(Category);
            }
            return Categories;
        }

        /// <summary>
        /// True when a row with a different id already has exactly this name. The argument is
        /// trimmed, but stored names are compared as they are. Excluding the id lets an update keep
        /// its own name; since maxId numbers from 1 on an empty file, a new category can pass 0.
        /// </summary>
        public bool FunPubIsCategoryAlreadyExists(String Name, int id)
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Category.xml");
            int xAttributes = xDoc.Descendants("Row").Where(xdoc => xdoc.Attribute("Name").Value == Name.Trim() && Convert.ToInt32(xdoc.Attribute("Id").Value) != id).Count();
            if (xAttributes > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// First throws InvalidOperationException when no row has the id.
        /// </summary>
        public ClsCategoryModel GetCategoryMode(int id)
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Category.xml");
            return (from xCategory in xDoc.Descendants("Row").Where(xCategory => Convert.ToInt32(xCategory.Attribute("Id").Value) == id)
                    select new ClsCategoryModel
                    {
                        PropPubIntId = Convert.ToInt32(xCategory.Attribute("Id").Value),
                        PropPubStrName = xCategory.Attribute("Name").Value,
                        RequestedSelected = xCategory.Attribute("Forms").Value.Split('|').ToArray(),
                        PropPubBoolIsActive = Convert.ToBoolean(xCategory.Attribute("IsActive").Value)
                    }).First();
        }

        public List<int> GetIntAllCategoryId()
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Category.xml");
            IEnumerable<XElement> xCategories = from xCategory in xDoc.Descendants("Row") select xCategory;
            List<int> lstCategoryIds = new List<int>();
            foreach (var id in xCategories)
            {
                lstCategoryIds.Add(Convert.ToInt32(id.Attribute("Id").Value));
            }
            return lstCategoryIds;
        }

        /// <summary>
        /// Throws when no row has the id; otherwise each entry of Forms is converted to an int.
        /// </summary>
        public List<int> GetIntAllFormIdByCategoryId(int id)
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Category.xml");
            XElement xCategory = (from xRow in xDoc.Descendants("Row") where Convert.ToInt32(xRow.Attribute("Id").Value) == id select xRow).First();
            List<int> lstFormIds = new List<int>();
            foreach (var Id in xCategory.Attribute("Forms").Value.Split('|'))
            {
                lstFormIds.Add(Convert.ToInt32(Id));
            }
            return lstFormIds;
        }

        /// <summary>
        /// Returns one more than the largest id, or 1 for a file with no rows. Ids 1, 2 and 5 give
        /// 6, so gaps left by missing ids are never reused.
        /// </summary>
        public int maxId()
        {
            XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Category.xml");
            int num = doc.Descendants("Row").Select(emp => int.Parse(emp.Attribute("Id").Value)).DefaultIfEmpty(0).Max();
            return num = num + 1;

        }

        /// <summary>
        /// Appends a row built from the current properties; string.Join throws if RequestedSelected
        /// is null.
        /// </summary>
        public void FunPubVoidInsertCategory()
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Category.xml");
            xDoc.Element("Document").Add(new XElement("Row",
                        new XAttribute("Id",maxId()),
                        new XAttribute("Name", PropPubStrName),
                        new XAttribute("IsActive", PropPubBoolIsActive),
                        new XAttribute("Forms", string.Join("|", RequestedSelected))
                        ));
            xDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Category.xml");
        }

        /// <summary>
        /// Overwrites the name, forms and active flag of the row with this id, and throws if there
        /// is none.
        /// </summary>
        public void FunPubVoidUpdateCategory(int id)
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Category.xml");
            XElement xCategory = (from xRow in xDoc.Descendants("Row") where Convert.ToInt32(xRow.Attribute("Id").Value) == id select xRow).First();
            xCategory.SetAttributeValue("Name", PropPubStrName);
            xCategory.SetAttributeValue("Forms", string.Join("|", RequestedSelected));
            xCategory.SetAttributeValue("IsActive", PropPubBoolIsActive);
            xDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Category.xml");
        }

        public string FunPubStrGetCategoryName(int Id)
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Category.xml");
            return (from xCategory in xDoc.Descendants("Row")
                                   where int.Parse(xCategory.Attribute("Id").Value) == Id
                                   select xCategory.Attribute("Name").Value).First();
        }

        /// <summary>
        /// Id 0 means all active forms, joined with '|' in the same format as a category's Forms
        /// attribute; any other id returns that category's Forms value.
        /// </summary>
        public string FunPubStrGetFormsByCategoryId(int Id)
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Category.xml");
            string Forms = "";
            if (Id != 0)
                Forms = (from xCategory in xDoc.Descendants("Row")
                                   where int.Parse(xCategory.Attribute("Id").Value) == Id
                                   select xCategory.Attribute("Forms").Value).First();
            else
                Forms = string.Join("|", new ClsReturn().FunPubSelectAllActiveForms().Select(s => s.PropPubIntId.ToString()).ToArray());

            return Forms;
        }
    }
}
