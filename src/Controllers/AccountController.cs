/*
 * Handles sign-up, login and security-question recovery against the Users table through one entity
 * context per controller instance. Sign-up saves the uploaded image under ~/Files, stores its
 * physical path and the posted security question, then adds the user. Login compares the posted
 * email and password with the stored rows and sets a forms-auth cookie on the first match.
 * Recovery returns the stored user to the view when the email, question and answer all agree.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using testweb.Models;

namespace testweb.Controllers
{
    public class AccountController : Controller
    {
        Database1Entities6 db = new Database1Entities6();
        // GET: Account
        public ActionResult Signup()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Signup(User u)
        {
            if (ModelState.IsValid)
            {
                HttpPostedFileBase fileToSave = Request.Files[0];
                string fileName = Path.GetFileName(fileToSave.FileName);
                // The extension check is case-insensitive through ToLower, so "Photo.JPG" passes
                // and "photo.bmp" sends the form back.
                if (!new[] { ".png", ".jpg", ".jpeg", ".gif" }.Contains(Path.GetExtension(fileName).ToLower()))
                    return View(u);
                try
                {
                    fileToSave.SaveAs(Server.MapPath("~/Files/" + fileName));
                }
                catch (Exception)
                {
                    return View(u);
                }
                // ImageLink holds the absolute server path from MapPath, unlike events, which
                // store a relative "Images/" link.
                u.ImageLink = Server.MapPath("~/Files/" + fileName);
                // The question comes from the separate "securityQuestion" form field, not from
                // model binding; the answer is taken from the bound User.
                u.SecurityQuestion = Request["securityQuestion"];
                db.Users.Add(u);
                db.SaveChanges();
                return RedirectPermanent("~/");
            }
            return View(u);
        }
        public ActionResult Login()
        {
            return View();
        }
        
        [HttpPost]
        public ActionResult Login(User u)
        {
          
            // Credentials come from the raw "email" and "password" fields, so the bound User
            // parameter is never read.
            string email = Request["email"];
            string pw = Request["password"];

            var users = from usr in db.Users where email.Equals(usr.Email) select usr;
                      
            foreach(User user in users)
            {
                // Every user row with this email is checked in memory with case-sensitive string
                // Equals, and the first row whose password matches wins.
                if (user.Password.Equals(pw))
                {
                    // The cookie is non-persistent and carries the posted email as the user name.
                    FormsAuthentication.SetAuthCookie(email, false);
                    return RedirectPermanent("~/");
                }
            }
            return View();
        }

        public ActionResult ForgotPassword()
        {
            return View();
        }

        [HttpPost]
        public ActionResult ForgotPassword(User u)
        {
            u.SecurityQuestion = Request["securityQuestion"];

            var users = from usr in db.Users where u.Email.Equals(usr.Email) select usr;

            foreach(User user in users)
            {
                // Question and answer must both equal the stored values exactly before that stored
                // user is returned.
                if(user.SecurityQuestion.Equals(u.SecurityQuestion) && user.SecurityAnswer.Equals(u.SecurityAnswer))
                {
                   return View(user);
                }
            }

            return View();
        }
    }
}
