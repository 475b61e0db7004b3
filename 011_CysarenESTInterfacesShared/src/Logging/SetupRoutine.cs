/*
 * Identifies each setup step that ISetupRoutineLogger records, numbered 0 to 19 without gaps.
 * Because ReadFailedRoutines returns a dictionary keyed by these members, each routine maps to at
 * most one failure message.
 */
namespace Cysaren.EST.Interfaces.Shared.Logging {
    public enum SetupRoutine {
        ActiveDirectoryEvaluation = 0,
        MailServerEvaluation = 1,
        SettingsBackupEvaluation = 2,
        SettingsBackup = 3,
        SettingsBackupRestore = 4,
        InstallService =  5,
        InstallAgents = 6,
        RemoveClamAvSaneSecurityTask = 7,
        NetTcpPortSharingServiceStart = 8,
        EmailRelayServiceConfiguration = 9,
        EmailRelayServiceStart = 10,
        InstallSignCertificates = 11,
        InstallDistributedInstallationServiceCertificate = 12,
        InstallArchiveSearchCertificate = 13,
        InstallSpamAssassinServiceCertificate = 14,
        ConvertSettingsToTenantSettings = 15,
        ConvertAntivirusConditionsSettings = 16,
        ConvertSpamConditionsSettings = 17,
        ConvertIncomingRulesToReceiveRules = 18,
        CleanupLocalMailGateways = 19,
    }
}
