/*
 * Protector that reports a Permanent license, with DaysLeft returning -1 and SerialKey returning
 * "N/A"; the other members keep the base defaults.
 */
namespace Zaltenor.MessageViewer.License
{
	public class PermanentLicProtector : BaseLicProtector
	{
		public PermanentLicProtector()
		{
		}

		public override LicType License()
		{
			return LicType.Permanent;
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
