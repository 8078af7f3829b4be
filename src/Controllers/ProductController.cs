/*
 * Serves the product pages: four category listings and a full list read through the repository,
 * admin forms that add, update or delete products, a JSON lookup by id, and a session-based cart
 * and bill. Admin posts require Session["Admin"] and cart actions require Session["Uname"], both
 * set by the login action in UserController. Uploaded images are filtered by extension and saved
 * under ~/images, and only the path of the last saved file reaches the repository.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using EAD_Pro1.Models;

namespace EAD_Pro1.Controllers
{
    public class ProductController : Controller
    {
        /// <summary>
        /// Allowed upload extensions, compared against the lowercased extension, so "Photo.JPG"
        /// passes.
        /// </summary>
        private static readonly string[] pictures = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
        private IUserRepository repo;
        public ProductController(IUserRepository u)
        {
            repo = u;
        }

        public ActionResult projects()
        {
            return View();
        }

        public ActionResult diningRoom()
        {
            List<Product> p = repo.diningRoom1();
            return View(p);
        }

        public ActionResult kidsBedroom()
        {
            List<Product> p = repo.kidsBedRoom1();
            return View(p);
        }

        public ActionResult livingRoom()
        {
            List<Product> p = repo.livingRoom1();
            return View(p);
        }

        public ActionResult tonedBedroom()
        {
            List<Product> p = repo.tonedBedRoom1();
            return View(p);
        }
        public ActionResult adminHome()
        {
            return View();
        }
        public ActionResult addProduct()
        {
            return View();
        }
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult addProduct1()
        {
            // Only an admin login sets this key; anyone else is sent to User/about with a message.
            if (Session["Admin"] == null)
            {
                return RedirectToAction("about", "User", new { message = "Please Login as Admin to change Products" });
            }

            if (ModelState.IsValid)
            {
                // Form fields i, p and c carry id, price and category; a missing or non-numeric i
                // makes int.Parse throw.
                int id = int.Parse(Request["i"]);
                string p1 = Request["p"];
                string category = Request["c"];
                string path = null;

                for (int i = 0; i < Request.Files.Count; i++)
                {
                    HttpPostedFileBase file = Request.Files[i];
                    string fileName = Path.GetFileName(file.FileName);
                    // Empty file inputs are skipped, so a form posted with no image leaves path
                    // null.
                    if (file.ContentLength == 0)
                    {
                        continue;
                    }
                    // A single non-picture file ends the request with 400 before the repository is
                    // called.
                    if (!pictures.Contains(Path.GetExtension(fileName).ToLower()))
                    {
                        return new HttpStatusCodeResult(400, "Only pictures can be uploaded");
                    }
                    file.SaveAs(Server.MapPath("~/images/" + fileName));
                    // Each saved file replaces path, so with several uploads the last one is
                    // stored.
                    path = "~/images/" + fileName;
                }
                // The stored value is the app-relative ~/images/ path, not the physical path from
                // MapPath.
                repo.addProduct2(id, p1, category, path);

            }
            return RedirectToAction("adminHome");
        }

        public ActionResult updateProduct()
        {
            return View();
        }
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult updateProduct1()
        {
            if (Session["Admin"] == null)
            {
                return RedirectToAction("about", "User", new { message = "Please Login as Admin to change Products" });
            }
            if (ModelState.IsValid)
            {
                int id = int.Parse(Request["i"]);
                string p1 = Request["p"];
                string category = Request["c"];
                string path = null;
                // Same upload rules as addProduct1; a null path here makes updateProduct2 keep the
                // old image.
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    HttpPostedFileBase file = Request.Files[i];
                    string fileName = Path.GetFileName(file.FileName);
                    if (file.ContentLength == 0)
                    {
                        continue;
                    }
                    if (!pictures.Contains(Path.GetExtension(fileName).ToLower()))
                    {
                        return new HttpStatusCodeResult(400, "Only pictures can be uploaded");
                    }
                    file.SaveAs(Server.MapPath("~/images/" + fileName));
                    path = "~/images/" + fileName;
                }
                repo.updateProduct2(id, p1, category, path);

            }
            return RedirectToAction("adminHome");
        }

        public ActionResult getProduct()
        {
            List<Product> p = repo.getProduct1();
            return View(p);
        }

        public ActionResult searchProduct()
        {
            return View();
        }

        public JsonResult searchProduct1()
        {
            // The id comes from the field named email; a non-numeric value makes int.Parse throw.
            int id = int.Parse(Request["email"]);
            List<Product> p1 = repo.searchProduct2(id);

            // AllowGet lets a GET request receive the JSON list, which is empty for an unknown id.
            return Json(p1, JsonRequestBehavior.AllowGet);


        }

        public ActionResult addtoCart()
        {

            return View();
        }

        public ActionResult addtoCart1()
        {
            // Guests are sent to User/about with a login message instead of adding to a cart.
            if (Session["Uname"] != null)
            {
                string uname = Session["Uname"].ToString();
                int id = int.Parse(Request["id"]);
                repo.addtoCart2(id, uname);
                return RedirectToAction("projects");
            }

            return RedirectToAction("about", "User", new { message = "Please Login First to buy Products" });

        }


        public ActionResult getBill(string message)
        {
            // The message arrives as a query-string value from generateBill's redirect and is
            // shown through ViewBag.x.
            ViewBag.x = message;
            return View();
        }


        [HttpPost]
        public ActionResult generateBill()
        {
            // Stays 0 without a login, so the guest message reads "No Product In Your Cart: 0".
            int cost = 0;
            if (Session["Uname"] != null)
            {
                string uname = Session["Uname"].ToString();
                // Sums this user's cart rows; with no rows the total is 0, yet the first message
                // is still used.
                cost = repo.checkBill(uname);
                return RedirectToAction("getBill", new { message = "Your Total Bill Is: " + cost });
            }
            return RedirectToAction("getBill", new { message = "No Product In Your Cart: " + cost });

        }

        public ActionResult deleteProduct()
        {
            return View();
        }
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult deleteProduct1()
        {
            if (Session["Admin"] == null)
            {
                return RedirectToAction("about", "User", new { message = "Please Login as Admin to change Products" });
            }
            if (ModelState.IsValid)
            {
                // Deletes by id only; a missing or non-numeric i makes int.Parse throw.
                int id = int.Parse(Request["i"]);
                repo.deleteProduct2(id);

            }
            return RedirectToAction("adminHome");
        }




    }
}
