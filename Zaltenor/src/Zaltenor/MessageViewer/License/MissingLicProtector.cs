/*
 * Protector that reports a Missing license, -1 days left and "N/A" as the serial key, with every
 * other member left at the base class defaults.
 */
namespace Zaltenor.MessageViewer.License
{
    public class MissingLicProtector : BaseLicProtector
    {
        public MissingLicProtector()
        {
        }
        public override LicType License()
        {
            return LicType.Missing;
        }

        public override int DaysLeft()
        {
            return -1;
        }

        public override string SerialKey()
        {
            return "N/A";
        }
    }
}
