using System.Web;
using System.Web.Mvc;
using TaxonomyLoader;
using WebiDEAL.Models;



namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
    }
}
