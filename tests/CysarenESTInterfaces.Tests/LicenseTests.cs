using System;
using Cysaren;
using Cysaren.EST.Interfaces.License;
using Cysaren.License;
using Cysaren.License.Server;
using Xunit;

namespace CysarenESTInterfaces.Tests
{
    public class LicenseTests : IDisposable
    {
        private readonly CysarenLicenseAdapter m_Adapter = (CysarenLicenseAdapter)CysarenLicenseAdapter.Instance;

        public LicenseTests()
        {
            TestEnvironment.Prepare();
            m_Adapter.InitializeCysarenLicense();
        }

        public void Dispose()
        {
            LicenseServerClient.SetRefusal(LicenseState.Invalid, LicenseType.None, null);
            m_Adapter.UpdateLicenseInformation();
        }

        [Fact]
        public void CorruptedLicense_Throws_AndIsNotRegistered()
        {
            LicenseServerClient.SetRefusal(LicenseState.Corrupted, LicenseType.Professional, null);

            Assert.Throws<LicenseCorruptedException>(() => m_Adapter.InitializeCysarenLicense());
            Assert.Equal(LicenseState.Invalid, CysarenUtilsCore.CoreObject.LicenseInformation.State);
        }

        [Fact]
        public void OnlyValidAndPartiallyValidCountAsValid_AndKeyChangedSeesTheNewState()
        {
            LicenseState? seen = null;
            EventHandler<LicenseChangedEventArgs> handler = (_, __) => seen = m_Adapter.LicenseState;
            m_Adapter.KeyChanged += handler;
            try
            {
                foreach (LicenseState state in Enum.GetValues(typeof(LicenseState)))
                {
                    m_Adapter.UpdateLicenseInformation(new DebugLicenseInformation { State = state });
                    Assert.Equal(state, seen);
                    Assert.Equal(state == LicenseState.Valid || state == LicenseState.PartiallyValid, m_Adapter.IsLicenseValid);
                }
            }
            finally
            {
                m_Adapter.KeyChanged -= handler;
            }
        }

        [Fact]
        public void TrialExpires_OnlyForATrialWhoseDateIsPast()
        {
            LicenseServerClient.SetRefusal(LicenseState.Invalid, LicenseType.Trial, DateTime.UtcNow.AddDays(-1));
            m_Adapter.UpdateLicenseInformation();
            Assert.True(m_Adapter.IsTrial);
            Assert.True(m_Adapter.IsTrialExpired);
            Assert.False(m_Adapter.IsLicenseValid);

            m_Adapter.UpdateLicenseInformation(new DebugLicenseInformation { Type = LicenseType.Trial, ExpirationDate = DateTime.UtcNow.AddDays(1) });
            Assert.False(m_Adapter.IsTrialExpired);
            m_Adapter.UpdateLicenseInformation(new DebugLicenseInformation { Type = LicenseType.Trial });
            Assert.False(m_Adapter.IsTrialExpired);
            m_Adapter.UpdateLicenseInformation(new DebugLicenseInformation { Type = LicenseType.Professional, ExpirationDate = DateTime.UtcNow.AddDays(-1) });
            Assert.False(m_Adapter.IsTrialExpired);
        }
    }
}
