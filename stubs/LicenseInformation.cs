// Stand-in for the phone's app store licence, Microsoft.Phone.Marketplace.LicenseInformation:
// it answers trial (unpaid); only a test's own call may set paid.
namespace Microsoft.Phone.Marketplace
{
    public sealed class LicenseInformation
    {
        internal static bool paid;

        public bool IsTrial()
        {
            return !paid;
        }
    }
}
