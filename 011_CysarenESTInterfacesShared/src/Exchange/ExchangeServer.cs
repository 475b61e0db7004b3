/*
 * Detects which Exchange Server generation is installed, and its full version, from the uninstall
 * keys under HKEY_LOCAL_MACHINE. DetermineGeneralVersion checks the newest key first and maps the
 * minor part of DisplayVersion to a generation. It caches the result in a static field shared by
 * every instance. DetermineFullVersion takes that generation, or one passed in, and parses the
 * DisplayVersion of the matching key into a Version.
 */
using System;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Utils;
using Microsoft.Win32;


namespace Cysaren.EST.Interfaces.Shared.Exchange
{
    public class ExchangeServer : IExchangeServer
    {
        private const string cExchange2007UninstRegKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Microsoft Exchange";
        private const string cExchange2010UninstRegKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Microsoft Exchange v14";
        private const string cExchange2013_2019UninstRegKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Microsoft Exchange v15";
        private const string cRegValueDisplayVersion = "DisplayVersion";

        /// <summary>
        /// Lazy's default mode creates the single shared instance once, even if several threads ask
        /// for it at the same time.
        /// </summary>
        private static readonly Lazy<ExchangeServer> cDefaultInstance = new Lazy<ExchangeServer>(() => new ExchangeServer());
        /// <summary>
        /// Unknown counts as "nothing cached", so an Unknown outcome makes the next call read the
        /// registry again.
        /// </summary>
        private static ExchangeVersion m_CachedExchangeVersion;

        public static ExchangeServer DefaultInstance => cDefaultInstance.Value;

        /// <summary>
        /// Determines the installed Exchange version and caches the result
        /// </summary>
        /// <param name="pForceRefresh">If set to <c>true</c>, ignores a previously cached result and reads the registry again.</param>
        /// <returns>
        /// ExchangeVersion as enum
        /// </returns>
        public ExchangeVersion DetermineGeneralVersion(bool pForceRefresh = false)
        {
            if (m_CachedExchangeVersion != ExchangeVersion.Unknown && !pForceRefresh)
            {
                return m_CachedExchangeVersion;
            }

            try
            {
                // The 64-bit view is opened explicitly, so a 32-bit process sees the same keys as
                // a 64-bit one.
                using (RegistryKey lRegLocalMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    // Check Exchange 2013 installed
                    using (RegistryKey lRegInstallExchangeVersion = lRegLocalMachine.OpenSubKey(cExchange2013_2019UninstRegKey))
                    {
                        if (lRegInstallExchangeVersion != null)
                        {
                            Version lExchangeVersion;
                            // A missing value reads as an empty string, which fails to parse. The
                            // result is Unknown, and the older keys are not checked.
                            if (!Version.TryParse(lRegInstallExchangeVersion.GetValue(cRegValueDisplayVersion, string.Empty).ToString(), out lExchangeVersion))
                            {
                                return m_CachedExchangeVersion = ExchangeVersion.Unknown;
                            }
                            // For a DisplayVersion of "15.2.x" the minor part is 2, which gives
                            // Exchange2019. Minor parts above 2 give Unknown.
                            switch (lExchangeVersion.Minor)
                            {
                                case 0:
                                    return m_CachedExchangeVersion = ExchangeVersion.Exchange2013;
                                case 1:
                                    return m_CachedExchangeVersion = ExchangeVersion.Exchange2016;
                                case 2:
                                    return m_CachedExchangeVersion = ExchangeVersion.Exchange2019;
                                default:
                                    return m_CachedExchangeVersion = ExchangeVersion.Unknown;
                            }
                        }
                    }

                    // Check Exchange 2010 installed
                    using (RegistryKey lRegInstallExchangeVersion = lRegLocalMachine.OpenSubKey(cExchange2010UninstRegKey))
                    {
                        if (lRegInstallExchangeVersion != null)
                        {
                            return m_CachedExchangeVersion = ExchangeVersion.Exchange2010;
                        }
                    }

                    // Check Exchange 2007 installed
                    using (RegistryKey lRegInstallExchangeVersion = lRegLocalMachine.OpenSubKey(cExchange2007UninstRegKey))
                    {
                        if (lRegInstallExchangeVersion != null)
                        {
                            return m_CachedExchangeVersion = ExchangeVersion.Exchange2007;
                        }
                    }

                    return m_CachedExchangeVersion = ExchangeVersion.Unknown;
                }
            }
            catch (Exception exception) when (exception is ArgumentException
                                           || exception is System.Security.SecurityException
                                           || exception is FormatException)
            {
                return m_CachedExchangeVersion = ExchangeVersion.Unknown;
            }
        }

        public Version DetermineFullVersion(bool pForceRefresh = false)
        {
            ExchangeVersion lExchangeVersion = DetermineGeneralVersion(pForceRefresh);
            return DetermineFullVersion(lExchangeVersion);
        }

        public Version DetermineFullVersion(ExchangeVersion pExchangeVersion)
        {
            switch (pExchangeVersion)
            {
                case ExchangeVersion.Exchange2007:
                    // Unlike DetermineGeneralVersion, this reads through Registry.LocalMachine,
                    // which uses the registry view of the current process.
                    using (RegistryKey lRegLocalMachine = Registry.LocalMachine.OpenSubKey(cExchange2007UninstRegKey))
                    {
                        if (lRegLocalMachine != null)
                        {
                            // new Version needs two to four numeric parts. An empty or malformed
                            // DisplayVersion throws to the caller, because nothing here catches
                            // it.
                            return new Version(lRegLocalMachine.GetValue(cRegValueDisplayVersion, string.Empty).ToString());
                        }
                    }
                    break;
                case ExchangeVersion.Exchange2010:
                    using (RegistryKey lRegLocalMachine = Registry.LocalMachine.OpenSubKey(cExchange2010UninstRegKey))
                    {
                        if (lRegLocalMachine != null)
                        {
                            return new Version(lRegLocalMachine.GetValue(cRegValueDisplayVersion, string.Empty).ToString());
                        }
                    }
                    break;
                case ExchangeVersion.Exchange2013:
                case ExchangeVersion.Exchange2016:
                case ExchangeVersion.Exchange2019:
                    using (RegistryKey lRegLocalMachine = Registry.LocalMachine.OpenSubKey(cExchange2013_2019UninstRegKey))
                    {
                        if (lRegLocalMachine != null)
                        {
                            return new Version(lRegLocalMachine.GetValue(cRegValueDisplayVersion, string.Empty).ToString());
                        }
                    }
                    break;
            }
            // Version 0.0 is returned for Unknown, or when the key is missing.
            return new Version();
        }
    }
}
