using System;
using System.IO;
using Xunit;

// The check creates its marker file on first use; two tests creating it at once would make one of
// them see a failed create, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IndependentsoftOffice.Presentation.Tests
{
    /// <summary>
    /// The evaluation check behind every Presentation constructor refuses after its fixed date,
    /// and a month after its marker file in the user's profile was created; before that it lets
    /// the call through (and creates the marker; where it cannot, it refuses in a month's first
    /// week on Tuesdays). The test works out which applies today.
    /// </summary>
    public class LicenceTests
    {
        [Fact]
        public void EvaluationCheckHoldsOnAnyDate()
        {
            string marker = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/softwareerror.log";
            bool expired = DateTime.Now > new DateTime(2026, 12, 30)
                || (File.Exists(marker) && DateTime.Now > File.GetCreationTime(marker).AddMonths(1))
                || (!Directory.Exists(Path.GetDirectoryName(marker)) && DateTime.Now.Day < 8 && DateTime.Now.DayOfWeek == DayOfWeek.Tuesday);

            if (expired)
            {
                Assert.Throws<ApplicationException>(() => new Independentsoft.Office.Presentation.Presentation());
            }
            else
            {
                Assert.NotNull(new Independentsoft.Office.Presentation.Presentation());
            }
        }
    }
}
