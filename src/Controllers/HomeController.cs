/*
 * Serves the home and contact pages and logs users out; logout deletes the user's cart rows before
 * clearing both session keys, and always redirects to index.
 */
using System.Web;
using System.Web.Mvc;
using EAD_Pro1.Models;

namespace EAD_Pro1.Controllers
{
    public class HomeController : Controller
    {
        private IUserRepository repo;
        public HomeController(IUserRepository u)
        {
            repo = u;
        }
        public ActionResult index()
        {
            return View();
        }
        public ActionResult contact()
        {
            return View();
        }
        public ActionResult logout()
        {
            if (Session["Uname"] != null)
            {
                string uname= Session["Uname"].ToString();
                // The cart is emptied on logout, so its rows do not carry over to the next login.
                repo.deleteCart(uname);
                Session["Uname"] = null;
                Session["Admin"] = null;
            }
            
            return RedirectToAction("index");
        }
        
        

    }
}
