/*
 * Four license states with fixed values 0 to 3.
 */
namespace Zaltenor.MessageViewer.License
{
    public enum LicType
    {
        Permanent = 0,
        Evaluation = 1,
        Expired = 2,
        Missing = 3
    }
}
