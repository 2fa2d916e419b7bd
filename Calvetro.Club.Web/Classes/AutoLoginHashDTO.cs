/*
 * Holds one autologin_hash string, named in snake_case exactly as declared.
 */
namespace Calvetro.Club.Web.Classes
{
    public class AutoLoginHashDTO
    {
        public string autologin_hash { get; set; }
    }
}
