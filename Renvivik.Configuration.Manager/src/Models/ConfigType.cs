/*
 * Kind of a ConfigModel entry; the helpers tag secrets as Password and other values as String.
 */
namespace Renvivik.Configuration.Manager.Models
{
    public enum ConfigType
    {
        String,
        Password,
        Boolean,
        Comment
    }
}
