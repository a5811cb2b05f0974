/*
 * Lists events with an optional text search, shows one event by id, and lets signed-in users
 * create an event with an image saved under ~/Images. All actions go through one entity context
 * created with the controller.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using testweb.Models;

namespace testweb.Controllers
{
    public class EventController : Controller
    {
        Database1Entities6 db = new Database1Entities6();

        public ActionResult AllEvents(string search)
        {
            try
            {
                // A null search throws on Length, and the empty catch falls through, so both null
                // and "" list every event.
                if (search.Length > 0)
                {
                    // An event matches when the term appears in either its Title or its
                    // Description.
                    var searchedEvents = from ev in db.Events where ev.Title.Contains(search) || ev.Description.Contains(search) select ev;
                    return View(searchedEvents.ToList());
                }
            }
            catch
            {

            }
             return View(db.Events.ToList());
        }

        public ActionResult AnEvent(int id)
        {
            // Find gives null for an unknown id, and that null goes to the view.
            return View(db.Events.Find(id));
        }

        /// <summary>
        /// Any failure in the upload or the save, including a request without a file, ends in the
        /// empty form view.
        /// </summary>
        [Authorize]
        public ActionResult CreateEvent(Event e)
        {
           
            try
            {
                HttpPostedFileBase fileToSave = Request.Files[0];
                string fileName = Path.GetFileName(fileToSave.FileName);
                if (!new[] { ".png", ".jpg", ".jpeg", ".gif" }.Contains(Path.GetExtension(fileName).ToLower()))
                    return View();
                try
                {
                    fileToSave.SaveAs(Server.MapPath("~/Images/" + fileName));
                }
                catch (Exception)
                {
                    return View();
                }
                // A relative link is stored here, so pages can reference the image from the site
                // root.
                e.ImageLink = "Images/" + fileName;
                db.Events.Add(e);
                db.SaveChanges();
            }
            catch(Exception)
            {
                return View();
            }
            return RedirectPermanent("~/");

        }
    }
}
