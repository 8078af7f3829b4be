
/*
 * Product entity whose Id the caller assigns, with Price kept as text.
 */
namespace EAD_Pro1.Models
{
    public partial class Product
    {
        public int Id { get; set; }
        public string Price { get; set; }
        public string Category { get; set; }
        public string Path { get; set; }
    }
}
