using System;
using System.IO;
using Independentsoft.Office.Word;
using Xunit;

// The check creates its marker file on first use, and the job tests set its licensed field while
// their collection runs, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IndependentsoftOffice.Word.Tests
{
    /// <summary>
    /// WordDocument() runs the evaluation check, which refuses after its fixed date and a month after
    /// its marker file in the user's profile was created (where it cannot create it, in a month's first
    /// week on Tuesdays). The test works out which applies today; it is outside the LicensedJobs collection.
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
                Assert.Throws<ApplicationException>(() => new WordDocument());
            }
            else
            {
                Assert.NotNull(new WordDocument());
            }
        }
    }
}
