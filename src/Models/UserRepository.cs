/*
 * Implements the repository over the Entity Framework context Database1Entities4. Most methods
 * open a fresh context in a using block, so each operation saves and disposes on its own.
 * Passwords are hashed with Crypto.HashPassword on save and checked with
 * Crypto.VerifyHashedPassword, first against Users, then against Admins. Products are read by
 * fixed category strings or by id. Cart rows hold a per-user copy of a product's price, which
 * checkBill totals and deleteCart clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Helpers;

namespace EAD_Pro1.Models
{
    public class UserRepository : IUserRepository
    {
        /// <summary>
        /// Context kept for the instance's lifetime; adLogin uses it, while the other methods open
        /// their own.
        /// </summary>
        Database1Entities4 db = new Database1Entities4();
        public void Save(User user)
        {
            using (var db = new Database1Entities4())
            {
                // A null password is stored as null rather than passed to HashPassword.
                if (user.Password != null)
                {
                    user.Password = Crypto.HashPassword(user.Password);
                }
                db.Users.Add(user);
                db.SaveChanges();
            }
        }
        public bool checkName(string user)
        {
            using (var db = new Database1Entities4())
            {
                // Find searches by primary key, so the name must be the Users key; true means the
                // name is already taken.
                User u = db.Users.Find(user);
                if (u != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Returns 1 when the name matches a user with that password, 2 when it matches an admin
        /// instead, and 0 otherwise; a user row with a wrong password still falls through to the
        /// admin check.
        /// </summary>
        public int verify(string n, string p)
        {


            using (var db = new Database1Entities4())
            {
                int val = 0;
                User u = db.Users.Find(n);
                if (u != null)
                {

                    if (Crypto.VerifyHashedPassword(u.Password, p))
                    {
                        return 1;
                    }

                }

                val = adLogin(n, p);
                if (val == 1)
                {
                    return 2;
                }

                return 0;
            }
            
        }

        /// <summary>
        /// Returns 1 if an Admins row keyed by this name has a matching hashed password, else 0.
        /// </summary>
        public int adLogin(string name, string pwd)
        {
            Admin a = db.Admins.Find(name);
            if (a != null)
            {
                if (Crypto.VerifyHashedPassword(a.Password, pwd))
                    return 1;
            }
            return 0;
        }

        public List<Product> diningRoom1()
        {
            using (var db = new Database1Entities4())
            {
                // Selects products whose Category is exactly "Clothes"; ToList materializes them
                // before the context is disposed.
                var p = (from x in db.Products where x.Category == "Clothes" select x).ToList();
                return p;
            }

        }

        public List<Product> kidsBedRoom1()
        {
            using (var db = new Database1Entities4())
            {
                // Same pattern for the "Handbag" category.
                var p = (from x in db.Products where x.Category == "Handbag" select x).ToList();
                return p;
            }

        }

        public List<Product> livingRoom1()
        {
            using (var db = new Database1Entities4())
            {
                var p = (from x in db.Products where x.Category == "Shoes" select x).ToList();
                return p;
            }


        }

        public List<Product> tonedBedRoom1()
        {
            using (var db = new Database1Entities4())
            {
                var p = (from x in db.Products where x.Category == "Jewellery" select x).ToList();
                return p;
            }


        }

        public List<Product> getProduct1()
        {
            using (var db = new Database1Entities4())
            {
                var p = (from x in db.Products select x).ToList();
                return p;
            }
           
        }

        public List<Product> searchProduct2(int id)
        {
            using (Database1Entities4 db = new Database1Entities4())
            {
                // An id with no product gives an empty list rather than an error.
                var p = (from x in db.Products where x.Id == id select x).ToList();
                return p;
            }
        }

        public void addProduct2(int id, string p1, string c, string f)
        {
            using (var db = new Database1Entities4())
            {
                Product p = new Product();
                p.Id = id;
                p.Price = p1;
                p.Category = c;
                // Path may be null when no image was uploaded.
                p.Path = f;
                db.Products.Add(p);
                db.SaveChanges();
            }
        }

        public void updateProduct2(int id, string p1, string c, string f)
        {
            using (var db = new Database1Entities4())
            {

                // An id with no product makes Find return null, and the next assignment throws.
                var p = db.Products.Find(id);

                p.Price = p1;
                p.Category = c;
                // A null path, meaning no new image was uploaded, keeps the stored image path.
                p.Path = f ?? p.Path;
                db.SaveChanges();
            }
        }

        public void addtoCart2(int id, string n)
        {
            using (var db = new Database1Entities4())
            {
                Product p = db.Products.Find(id);
                // The price is copied into the cart row, so later price updates leave existing
                // cart rows unchanged.
                string cost = p.Price;
                Cart c1 = new Cart();
                c1.Price = cost;
                c1.userName = n;
                c1.ProdId = id;
                db.Carts.Add(c1);
                db.SaveChanges();


            }
        }

        public int checkBill(string n)
        {
            int totalBill = 0;
            using (Database1Entities4 db = new Database1Entities4())
            {
                List<Cart> c = (from x in db.Carts where x.userName == n select x).ToList();

                foreach (var x in c)
                {

                    // The first character of each Price is dropped before parsing; for example,
                    // "x120" and "x80" total 200. A null or empty Price, or one that is
                    // non-numeric after its first character, throws.
                    string price = x.Price.Substring(1);
                    int i1 = int.Parse(price);
                    totalBill = totalBill + i1;
                }
            }
            return totalBill;

        }

        public void deleteProduct2(int id)
        {
            using (var db = new Database1Entities4())
            {

                // An unknown id leaves p null, which Remove rejects with an exception.
                var p = db.Products.Find(id);
                db.Products.Remove(p);

                db.SaveChanges();
            }
        }

        public void deleteCart(string n)
        {

            using (var db = new Database1Entities4())
            {
                List<Cart> list = (from x in db.Carts where x.userName == n select x).ToList();
                foreach (var x in list)
                {
                   
                    db.Carts.Remove(x);
                    
                    
                    // Changes are saved after each removed row, so each deletion commits on its
                    // own.
                    db.SaveChanges();
                   
                }
            }
        }
    }
}
