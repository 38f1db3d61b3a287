/*
 * Load, Save and Erase keep an activator string and license credentials; the NoThrow forms return
 * a bool instead.
 */
namespace Zaltenor.LP
{
    public interface IKeySaver
    {
        string Activator { get; set; }
        LicenseCredentials Credentials { get; set; }
        void Load();
        void Save();
        void Erase();
        bool LoadNoThrow();
        bool SaveNoThrow();
    }
}
