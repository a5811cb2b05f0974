using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using testweb.Models;

namespace testweb.Controllers
{
    public class HomeController : Controller
    {
        Database1Entities6 db = new Database1Entities6();
        public ActionResult Index()
        {
            return View();
        }

        public JsonResult CheckEmail()
        {
            string userName = Request["Email"];
            var cn = from usr in db.Users where usr.Email.Equals(userName) select usr;
            try
            {
                if(cn.First() != null)
                {
                    return Json(true, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception)
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
            return Json(false, JsonRequestBehavior.AllowGet);
        }
    }
}
