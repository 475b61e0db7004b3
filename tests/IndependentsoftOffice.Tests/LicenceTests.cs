using System;
using Independentsoft.Office.Spreadsheet;
using Xunit;

namespace IndependentsoftOffice.Tests
{
    /// <summary>
    /// The spreadsheet licence check has no caller; it still refuses after its date. (The other
    /// evaluation check keeps a marker file in the user's profile, so it is not run here.)
    /// </summary>
    public class LicenceTests
    {
        [Fact]
        public void SpreadsheetLicenceRefusesOnceExpired()
        {
            DateTime expires = new DateTime(2026, 8, 14).AddDays(90);

            if (DateTime.Now.Date > expires)
            {
                Assert.Throws<LicenseExpiredException>(() => License.CheckLicense());
            }
            else
            {
                License.CheckLicense();
            }
        }
    }
}
