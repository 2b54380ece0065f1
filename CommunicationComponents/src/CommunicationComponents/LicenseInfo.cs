/*
 * Gathers license details by handing one empty record to the static event's subscribers to fill.
 */
namespace CommunicationComponents
{
	public class LicenseInfo
	{
		public delegate void LicenceInfoDelegate(LicenseInfoRecord LicenseRecord);

		public static event LicenceInfoDelegate LicenseInfoEvent;

		public static LicenseInfoRecord GetLicenseInfo()
		{
			// No subscriber yields null, not an empty record.
			if (LicenseInfoEvent == null)
			{
				return null;
			}
			LicenseInfoRecord licenseInfoRecord = new LicenseInfoRecord();
			LicenseInfoEvent(licenseInfoRecord);
			return licenseInfoRecord;
		}
	}
}
