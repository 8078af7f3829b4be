
/*
 * Administrator account entity; the context's model setup makes Name its key.
 */
namespace EAD_Pro1.Models
{
    public partial class Admin
    {
        public string Name { get; set; }
        public string Password { get; set; }
    }
}
