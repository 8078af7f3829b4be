
/*
 * User account entity, keyed by Name in the context's model setup.
 */
namespace EAD_Pro1.Models
{
    public partial class User
    {
        public string Name { get; set; }
        public string Password { get; set; }
    }
}
