using System;
using Independentsoft.Office.Odf;
using Xunit;

namespace IndependentsoftOfficeOdf.Tests
{
    public class LicenseTests
    {
        // The check's build date (2026-08-14) plus its 90 evaluation days.
        private static readonly DateTime Expiry = new DateTime(2026, 11, 12);

        [Fact]
        public void PublicConstructorsRefuseOnceTheEvaluationHasExpired()
        {
            if (DateTime.Now.Date > Expiry)
            {
                Assert.Throws<LicenseExpiredException>(() => new TextDocument());
                Assert.Throws<LicenseExpiredException>(() => new Spreadsheet());
            }
            else
            {
                Assert.NotNull(new TextDocument());
                Assert.NotNull(new Spreadsheet());
            }
        }
    }
}
