/*
 * Carries a server name, a Windows-authentication choice and a user name and password as plain
 * settable properties.
 */
namespace Renvivik.Configuration.Manager.Models
{
    public class DatabaseConnectionModel
    {
        public string Server {  get; set; }
        public bool WindowsAuth { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
