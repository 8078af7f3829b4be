/*
 * Entity for one cart row: product id, user name, and the price copied when added.
 */
namespace EAD_Pro1.Models
{
    using System;
    
    public partial class Cart
    {
        public int Id { get; set; }
        public string Price { get; set; }
        public string userName { get; set; }
        public Nullable<int> ProdId { get; set; }
    }
}
