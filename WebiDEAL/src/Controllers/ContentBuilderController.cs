namespace WebiDEAL.Controllers
{
    using System.Web.Mvc;
    using WebiDEAL.Models;

    public partial class ContentBuilderController : Controller
    {
    }
}
