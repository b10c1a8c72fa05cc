using System.Web;
using System.Web.Mvc;
using TaxonomyLoader;
using WebiDEAL.Models;

using Excel = Microsoft.Office.Interop.Excel;


namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
    }
}
