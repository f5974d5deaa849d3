/*
 * Checks that the display texts of Subscription and Account follow the thread's UI culture, in
 * Polish and British English. The previous UI culture is put back in finally so later tests on the
 * same thread keep their language.
 */
using System.Globalization;
using System.Threading;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using Xunit;

namespace GarteRen.Tests.LicenseManager
{
    public class DisplayPropertiesTests
    {
        [Theory]
        [InlineData("pl-PL", "Pro (Pozostało dni: 5)", "Konto główne", "Subkonto")]
        [InlineData("en-GB", "Pro (Days remaining: 5)", "Root account", "Sub-account")]
        public void Texts_FollowTheLanguage(string culture, string nameAndRemainedDays, string root, string subAccount)
        {
            CultureInfo current = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            try
            {
                // The name Pro with 5 remaining days gives the name followed by the localized
                // remaining-days text in parentheses.
                Assert.Equal(nameAndRemainedDays, new Subscription { Name = "Pro", RemainedDays = 5 }.NameAndRemainedDays);
                // The account type text is chosen per type: root and sub-account each have their
                // own localized wording.
                Assert.Equal(root, new Account { AccountType = AccountTypes.Root }.AccountTypeText);
                Assert.Equal(subAccount, new Account { AccountType = AccountTypes.SubAccount }.AccountTypeText);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = current;
            }
        }
    }
}
