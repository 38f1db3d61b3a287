/*
 * The states a license can be in, from Unlicensed to Permanent.
 */
namespace Zaltenor.LP
{
    public enum LicenseType
    {
        Unlicensed,
        Evaluation,
        Expired,
        Personal,
        Permanent
    }
}
