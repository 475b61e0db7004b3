using System;
using System.Reflection;
using Xunit;

// Shared by the Presentation and Word test projects (the Word project links this file); the namespace holds both.
namespace IndependentsoftOffice
{
    /// <summary>
    /// The job tests begin behind the evaluation check: while this collection runs, the tests set
    /// LicenseManager's licensed field by reflection and clear it again afterwards. The library is
    /// unchanged, so the check stays in force for every other caller. The check's own test is not in
    /// this collection, and collections run one at a time, so it always sees the field unset.
    /// </summary>
    [CollectionDefinition(Name)]
    public class LicensedJobs : ICollectionFixture<LicensedJobs.Licensed>
    {
        public const string Name = "Jobs behind the evaluation check";

        public sealed class Licensed : IDisposable
        {
            private static readonly FieldInfo Field = typeof(LicenseManager).GetField("licensed", BindingFlags.NonPublic | BindingFlags.Static);

            public Licensed()
            {
                Field.SetValue(null, true);
            }

            public void Dispose()
            {
                Field.SetValue(null, false);
            }
        }
    }
}
