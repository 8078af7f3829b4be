/*
 * Handles sign-up, a JSON check for an existing name, and login. Login calls verify and writes
 * Session["Uname"] and Session["Admin"], which the home and product controllers read to gate cart
 * and admin actions.
 */
using System.Web;
using System.Web.Mvc;
using EAD_Pro1.Models;

namespace EAD_Pro1.Controllers
{
    public class UserController : Controller
    {
        private IUserRepository repo;
        public UserController(IUserRepository u)
        {
            repo = u;
        }
        public ActionResult blog()
        {
            return View();
        }
        public ActionResult about(string message)
        {
            ViewBag.x= message;
            return View();
        }
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult signup(User user)
        {
            
            if (ModelState.IsValid)
            {
                // Save hashes the password; the redirect to about happens whether or not the model
                // was valid.
                repo.Save(user);
            }

            return RedirectToAction("about");
        }

        public JsonResult CheckUserName()
        {
            // The name is read from the form field email and answered as JSON true when it is
            // already taken.
            string name = Request["email"];


            bool chk = repo.checkName(name);

            if (chk)
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult login()
        {

            if (ModelState.IsValid)
            {
                string name = Request["Name"];
                string pwd = Request["Password"];
                int user = repo.verify(name, pwd);
                // A result of 1 is a customer: Admin is cleared so an earlier admin session does
                // not carry over.
                if(user == 1)
                {
                    Session["Uname"] = name;
                    Session["Admin"] = null;
                    return RedirectToAction("index", "Home");
                }
                else if(user == 2)
                {
                    Session["Uname"] = name;
                    Session["Admin"] = name;
                    return RedirectToAction("adminHome", "Product");
                }
                else
                {
                    return RedirectToAction("about", new { message = "Wrong username or password" });
                }
                
                
            }
            return RedirectToAction("index", "Home");
        }

    }
}
