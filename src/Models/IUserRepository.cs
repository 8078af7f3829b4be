/*
 * Data-access contract injected into the three controllers, covering sign-up and login checks,
 * product listing and editing by category or id, and per-user cart rows and billing.
 */
using System.Collections.Generic;

namespace EAD_Pro1.Models
{
    public interface IUserRepository
    {
        void Save(User u);
        bool checkName(string u);
        /// <summary>
        /// Returns 0, 1 or 2; the login action treats 1 as a customer and 2 as an admin.
        /// </summary>
        int verify(string n, string p);
        List<Product> diningRoom1();
        List<Product> kidsBedRoom1();

        List<Product> livingRoom1();

        List<Product> tonedBedRoom1();

        List<Product> getProduct1();

        List<Product> searchProduct2(int n);

        void addProduct2(int i, string p, string c, string f);

        void updateProduct2(int i, string p, string c, string f);

        void addtoCart2(int i, string n);

        int checkBill(string n);

        void deleteProduct2(int i);

        void deleteCart(string i);

    }
}
