/*
 * Serves the home page and a GET-accessible JSON endpoint that answers true when a user with the
 * posted "Email" exists and false otherwise.
 */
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
            string email = Request["Email"];
            var users = from usr in db.Users where usr.Email.Equals(email) select usr;
            try
            {
                // First throws when nothing matches, and the catch turns that into false.
                if(users.First() != null)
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
