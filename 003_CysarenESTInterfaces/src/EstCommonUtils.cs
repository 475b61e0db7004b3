using System;
using Cysaren.EST.Interfaces.License;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using Cysaren.ActiveDirectory;
using Cysaren.Data;
using Cysaren.Diagnostics;
using Cysaren.EST.Interfaces.Shared.Exchange;
using Cysaren.ExtensionMethods;
using Cysaren.IO;
using Cysaren.Logging;
using Cysaren.Net;
using Cysaren.Shell;
using Cysaren.Utils;
using Microsoft.Win32;
using System.Linq;
using Cysaren.EST.Interfaces.Shared;
using Cysaren.EST.Interfaces.Logging;
using Cysaren.EST.Interfaces.Properties;
using Cysaren.ErrorReporting;
using Cysaren.ErrorReporting.Wpf.ExceptionHandlers;
using Cysaren.ErrorReporting.Wpf;
using IFormatProvider = System.IFormatProvider;
using Cysaren.Net.Mail;
using System.Windows.Forms;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// Class containing static methods and properties which are common to ESTAgent and ExchangeServerToolbox.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "This is a inherited class from legacy code.")]
    public static class EstCommonUtils
    {
        // -------------------------------------------------------------------
        // EST product data
        // -------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the service name.
        /// </summary>
        /// <value>The service name.</value>
        public static string EstServiceName { get; set; } = "ExchangeServerToolboxService";
        /// <summary>
        /// Gets or sets the DMZ command line option.
        /// </summary>
        /// <value>The DMZ command line option.</value>
        public static string DmzCommandLineOption { get; set; } = "/DMZ";

        /// <summary>
        /// Gets or sets the service user.
        /// </summary>
        /// <value>The service user.</value>
        public static string EstServiceUserName { get; set; } = "ESTServiceUser";

        /// <summary>
        /// Gets the article number.
        /// </summary>
        /// <value>The article number.</value>
        public static int ArticleNumber { get; } = 450;
        
        /// <summary>
        /// Holds the default license instance until Initialize replaces it with the adapter passed
        /// there.
        /// </summary>
        public static ICysarenLicenseAdapter LicenseAdapter { get; private set; } = CysarenLicenseAdapter.Instance;

        /// <summary>
        /// Gets or sets the service point manager default connection limit.
        /// </summary>
        /// <value>The service point manager default connection limit.</value>
        public static int ServicePointManagerDefaultConnectionLimit { get; set; } = 100;
        /// <summary>
        /// Gets or sets the name of the log alternative.
        /// For using the windows event log an alternative name can be used,
        /// if a default event name can't be used.
        /// </summary>
        /// <value>The name of the log alternative.</value>
        public static string LogAlternativeName { get; set; } = GeneralConstants.LogAlternativeName;

        // EST settings registry key

        /// <summary>
        /// Gets or sets the debug mode reg key.
        /// </summary>
        /// <value>The debug mode reg key.</value>
        public static string DebugModeRegKey { get; set; } = "DebugMode";

        /// <summary>
        /// Gets or sets the EST settings reg key.
        /// </summary>
        /// <value>The EST settings reg key.</value>
        
        public static string EstSettingsRegKey { get; set; } = @"SOFTWARE\{0}CYSAREN Software\ExchangeServerToolbox";
        /// <summary>
        /// Gets or sets the Wow6432 node.
        /// </summary>
        /// <value>The Wow6432 node.</value>
        public static string Wow6432Node { get; set; } = @"Wow6432Node\";
        // Registry settings

        /// <summary>
        /// The c registry settings read
        /// </summary>
        private static readonly Dictionary<string, object> cRegistrySettingsRead = new Dictionary<string, object>();

        /// <summary>
        /// Gets or sets the WCF archive message logging reg key.
        /// </summary>
        /// <value>The WCF archive message logging reg key.</value>
        public static string WcfArchiveMessageLoggingKey { get; set; } = "WcfArchiveMessageLogging";

        /// <summary>
        /// Gets or sets the use system code page string.
        /// </summary>
        /// <value>The use system code page string.</value>
        public static string UseSystemCodePageString { get; set; } = "UseSystemCodePage";

        /// <summary>
        /// The c assembly folder
        /// </summary>
        private static readonly string cAssemblyFolder = Path.GetDirectoryName((Assembly.GetExecutingAssembly().Location));

        /// <summary>
        /// Gets the assembly folder.
        /// </summary>
        /// <value>The assembly folder.</value>
        public static string AssemblyFolder
        {
            // Folder of the executing assembly, resolved once when the type is first used.
            get { return cAssemblyFolder; }
        }

        /// <summary>
        /// The c eml viewer path
        /// </summary>
        private static readonly string cEmlViewerPath = Path.Combine(cAssemblyFolder, @"..\EMLViewer.exe");

        /// <summary>
        /// Gets the eml viewer path.
        /// </summary>
        /// <value>The eml viewer path.</value>
        public static string EmlViewerPath
        {
            // Checked on every read, so a viewer installed later is found. It returns an empty
            // string when the file is absent, and ExecMailFile takes an empty string to mean no
            // viewer.
            get { return File.Exists(cEmlViewerPath) ? cEmlViewerPath : string.Empty; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the debug mode is active.
        /// </summary>
        /// <value><c>true</c> if [debug mode]; otherwise, <c>false</c>.</value>
        public static bool DebugMode
        {
            get
            {
                // Read once, then served from the settings cache. It is false when the key or
                // value is missing.
                return GetRegistrySetting<bool>(DebugModeRegKey, false);
            }
            set
            {
                try
                {
                    // If access is denied, SetValue throws before the cache is updated, so the old
                    // value stays in effect for this process.
                    SetRegistrySetting(DebugModeRegKey, value);
                }
                catch (UnauthorizedAccessException)
                {
                    // Nothing to do, perhaps the caller has no admin privileges
                }
            }
        }

        // -------------
        // DMZ Mode
        // -------------

        /// <summary>
        /// Gets a value indicating whether the is in DMZ mode.
        /// </summary>
        /// <value><c>true</c> if this instance is in DMZ mode; otherwise, <c>false</c>.</value>
        public static bool IsInDmzMode
        {
            // Any machine not joined to a domain counts as DMZ. This is evaluated on every read,
            // not cached.
            get { return !ADUtils.IsMachinePartOfDomain; }
        }

        // --------
        // WCF
        // --------

        // Logging

        /// <summary>
        /// Gets or sets a value indicating whether this instance is WCF archive message logging active.
        /// </summary>
        /// <value><c>true</c> if this instance is WCF archive message logging active; otherwise, <c>false</c>.</value>
        public static bool IsWcfArchiveMessageLoggingActive
        {
            get
            {
                // Cached after the first read. It is false when the key or value is missing.
                return GetRegistrySetting<bool>(WcfArchiveMessageLoggingKey, false);
            }
            set
            {
                try
                {
                    // On access denial the cached value is left unchanged, because the cache
                    // update comes after the registry write.
                    SetRegistrySetting(WcfArchiveMessageLoggingKey, value);
                }
                catch (UnauthorizedAccessException)
                {
                    // Nothing to do, perhaps the caller has no admin privileges
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether EST/EA is the in exchange mode.
        /// </summary>
        /// <value><c>true</c> if this instance is in exchange mode; otherwise, <c>false</c>.</value>
        public static bool IsInExchangeMode { get; set; } = true;

        // ----------------
        // Registry access
        // ----------------

        /// <summary>
        /// Gets the settings reg key string.
        /// </summary>
        /// <value>The settings reg key string.</value>
        public static string SettingsRegKeyString
        {
            get
            {
                // A 64-bit process inserts the Wow6432Node segment, so both bitnesses address the
                // same key. 64-bit gives SOFTWARE\Wow6432Node\CYSAREN
                // Software\ExchangeServerToolbox; 32-bit gives SOFTWARE\CYSAREN
                // Software\ExchangeServerToolbox.
                string wow = string.Empty;
                if (Processes.Is64BitProcess)
                    wow = Wow6432Node;

                return EstSettingsRegKey.FormatString(wow);
            }
        }

        /// <summary>
        /// Gets the encoding which is used by ESTAgent, ExchangeServerToolbox and
        /// the message tracking helper.
        /// </summary>
        /// <value>The encoding.</value>
        public static Encoding Encoding
        {
            get
            {
                // Encoding.Default is the system ANSI code page. UseSystemCodePage defaults to
                // true, so UTF-8 is used only when the setting is explicitly false.
                var enc = Encoding.Default;
                if (!UseSystemCodePage)
                    enc = Encoding.UTF8;

                return enc;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the current system code page for
        /// the encoding which is used by ESTAgent, ExchangeServerToolbox and the message
        /// tracking helper..
        /// </summary>
        /// <value><c>true</c> if [use system code page]; otherwise, <c>false</c>.</value>
        public static bool UseSystemCodePage
        {
            get
            {
                return GetRegistrySetting<bool>(UseSystemCodePageString, true);
            }
            set
            {
                try
                {
                    SetRegistrySetting(UseSystemCodePageString, value);
                }
                catch (UnauthorizedAccessException)
                {
                    // Nothing to do, perhaps the caller has no admin privileges
                }
            }
        }

        /// <summary>
        /// Determines whether the exchange management libraries exists.
        /// </summary>
        /// <returns><c>true</c> if exchange management libraries exists; otherwise, <c>false</c>.</returns>
        public static bool ExchangeParserLibrariesExists()
        {
            StringCollectionEx libraryPaths = new StringCollectionEx();
            try
            {
                // If the working directory path is invalid, the ArgumentException leaves the list
                // empty and the method returns false.
                string publicPath = Path.Combine(ExchangeService.WorkingDirectory, @"..\Public");
                libraryPaths = new StringCollectionEx { ExchangeService.WorkingDirectory, publicPath };
            } catch (ArgumentException) { }

            foreach (string stringX in libraryPaths)
            {
                try
                {
                    // Both assemblies must sit in the same folder. One in the working directory
                    // and the other in Public does not count.
                    if (File.Exists(Path.Combine(stringX, "Microsoft.Exchange.Data.Common.dll"))
                        && File.Exists(Path.Combine(stringX, "Microsoft.Exchange.Data.Transport.dll")))
                    {
                        return true;
                    }
                }
                catch (UnauthorizedAccessException) { }
            }

            return false;
        }

        /// <summary>
        /// Gets the registry setting.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pSettingName">Name of the setting.</param>
        /// <param name="pDefaultValue">The default value.</param>
        /// <returns>
        /// The desired setting of type T.
        /// </returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static T GetRegistrySetting<T>(string pSettingName, object pDefaultValue)
        {
            object returnValue;
            // A cache hit never touches the registry, so registry changes made by other processes
            // stay unseen until ClearRegistrySettingsRead. The cast needs the cached object to be
            // a T. SetRegistrySetting caches the object as passed, so writing an int and reading
            // it as bool throws InvalidCastException.
            if (cRegistrySettingsRead.TryGetValue(pSettingName, out returnValue))
            {
                return (T)returnValue;
            }
            else
            {
                string key = SettingsRegKeyString;
                RegistryKey rkey = Registry.LocalMachine.OpenSubKey(key);
                string val;
                if (rkey != null)
                    val = rkey.GetValue(pSettingName, pDefaultValue.ToString()).ToString();
                else
                    return (T)pDefaultValue;

                Type t;
                t = typeof(T);

                if (t == typeof(bool))
                {
                    // bool.Parse accepts "True"/"False" in any case, which matches what
                    // SetRegistrySetting writes. Any other text throws FormatException.
                    returnValue = (T)(object)bool.Parse(val);
                }
                else if (t == typeof(int))
                {
                    // Parsed with the current culture, so the stored text must match that
                    // culture's number format.
                    returnValue = (T)(object)int.Parse(val, CultureInfo.CurrentCulture);
                }
                else if (t == typeof(string))
                {
                    returnValue = (T)(object)val;
                }

                cRegistrySettingsRead.Add(pSettingName, returnValue);
                return (T)returnValue;
            }
        }

        /// <summary>
        /// After this call, every setting is read again from the registry.
        /// </summary>
        public static void ClearRegistrySettingsRead()
        {
            cRegistrySettingsRead.Clear();
        }

        /// <summary>
        /// Sets the registry setting.
        /// </summary>
        /// <param name="pSettingName">Name of the setting.</param>
        /// <param name="pSettingsValue">The settings value.</param>
        public static void SetRegistrySetting(string pSettingName, object pSettingsValue)
        {
            string key = SettingsRegKeyString;
            // CreateSubKey creates the key when it is missing. Under HKLM this needs write rights,
            // otherwise UnauthorizedAccessException reaches the caller.
            RegistryKey rkey = Registry.LocalMachine.CreateSubKey(key);
            // Values are always stored as strings. GetRegistrySetting parses them back by type.
            rkey.SetValue(pSettingName, pSettingsValue.ToString(), RegistryValueKind.String);

            // Synchronize cRegistrySettingsRead

            if (cRegistrySettingsRead.ContainsKey(pSettingName))
                cRegistrySettingsRead[pSettingName] = pSettingsValue;
            else
                cRegistrySettingsRead.Add(pSettingName, pSettingsValue);
        }

        /// <summary>
        /// Opens the defined EML file using class Cysaren.IO.Files with the parameter "open".
        /// If that fails, the EML viewer or the shell's default command is used.
        /// </summary>
        /// <param name="pMailFilePath">Name of the eml file.</param>
        public static void ExecMailFile(string pMailFilePath)
        {
            try
            {
                // Fallback order: the open verb first; then, for .eml files, the EML viewer if
                // present; otherwise the shell's default command. Any exception from the first
                // step starts the fallback.
                Files.Exec(pMailFilePath, "open");
            }
            catch (Exception)
            {
                if (pMailFilePath.EndsWith(".eml", StringComparison.OrdinalIgnoreCase)
                    && !String.IsNullOrEmpty(EmlViewerPath))
                {
                    try
                    {
                        // The path is quoted so that a path with spaces reaches the viewer as one
                        // argument.
                        Files.Exec(EmlViewerPath, "\"" + pMailFilePath + "\"", false);
                    }
                    catch (Exception)
                    {
                        // Exceptions from this last fallback propagate to the caller.
                        using (var shell = new ShellBrowser(pMailFilePath))
                        {
                            shell.InvokeContextMenuCommand((ShellCommand)string.Empty);
                        }
                    }
                }
                else
                {
                    using (var shell = new ShellBrowser(pMailFilePath))
                    {
                        shell.InvokeContextMenuCommand((ShellCommand)string.Empty);
                    }
                }
            }
        }

        public static void Initialize(bool pIsService)
        {
            Initialize(pIsService, CysarenLicenseAdapter.Instance);
        }

        public static void Initialize(bool pIsService, ICysarenLicenseAdapter pCysarenLicenseAdapter)
        {
            // Only one initialization is allowed. The flag is set at the very end, so if a step
            // throws, a later call repeats the steps that already ran.
            if (m_IsInitialized)
            {
                throw new InvalidOperationException("The CommonUtils has already been initialized.");
            }

            // The event log names are set before any component below can write to the log.
            SimpleWindowsEventLog.Name = "ExchangeServerToolbox";
            SimpleWindowsEventLog.AlternativeName = LogAlternativeName;

            Cysaren.CysarenUtilsCore.CoreObject.ArticleGroupId = 13;
            Cysaren.CysarenUtilsCore.CoreObject.ArticleNumber = ArticleNumber;
            Cysaren.CysarenUtilsCore.CoreObject.ExtendedVersionInfo = "7.0.1.1447";
            Cysaren.CysarenUtilsCore.CoreObject.Product = "Exchange Server Toolbox";
            Cysaren.CysarenUtilsCore.CoreObject.ProductVarName = "ExchangeServerToolbox";
            Cysaren.CysarenUtilsCore.CoreObject.Version = new Version("7.0.1.1447");
            
            LicenseAdapter = pCysarenLicenseAdapter;

            // Only non add-in processes log to the event log, and then only Error entries.
            if (!ESTAssembly.IsAddIn)
            {
                LogManager.LoggerFactory = new EventLogLoggerFactory(new List<LogLevel> {LogLevel.Error}, Cysaren.CysarenUtilsCore.CoreObject.Product);
            }

            // IsService is set before the core is initialized.
            CysarenUtilsCore.IsService = pIsService;
            CysarenUtilsCore.Initialize();

            // Interactive processes get error reports written under LocalApplicationData with a
            // WPF window. Services only log unhandled exceptions to the event log.
            if (!CysarenUtilsCore.IsService)
            {
                var errorReportsDir = Path.Combine(
                    Paths.GetProductPath(Environment.SpecialFolder.LocalApplicationData), "ErrorReports");

                var windowAdapter = new Cysaren.ErrorReporting.Wpf.WpfWindowAdapter();

                var errorReportingService = Cysaren.ErrorReporting.ErrorReporting.Current;
                errorReportingService.Initialize(
                    CysarenUtilsCore.CoreObject.ProductMailAddress,
                    CysarenUtilsCore.CoreObject.Product,
                    ESTAssembly.BuildType.ToString(),
                    CysarenUtilsCore.CoreObject.VersionShort.ToString(),
                    errorReportsDir,
                    windowAdapter
                );

                // The WPF handler is registered only if a WPF Application already exists, so
                // create it before calling Initialize.
                if (System.Windows.Application.Current != null)
                {
                    errorReportingService.RegisterExceptionHandler(new WpfExceptionHandler());
                }
            }
            else
            {
                RegisterUnhandledExceptionLoggingHandler();
            }

            CysarenNetMailCore.Initialize();

            // The temp folder is cleaned on every start, not only on the first.
            TempFileService.Instance.CleanupTempFolder();

            // The license is initialized last, after logging and error reporting are in place.
            pCysarenLicenseAdapter.InitializeCysarenLicense();

            m_IsInitialized = true;
        }

        private static bool m_IsInitialized = false;

        private static void RegisterUnhandledExceptionLoggingHandler()
        {
            // WINFORMS
            System.Windows.Forms.Application.ThreadException += (_, args) => LogUnhandledException(args.Exception);

            // https://social.msdn.microsoft.com/Forums/vstudio/en-US/142a3629-87f6-4f52-91fa-0c7dddc6dc4b/c-windows-form-application-exit-via-unhandled-exception-without-notification?forum=csharpgeneral
            try
            {
                // Windows Forms throws if the mode is set after a window was created. That is
                // ignored, and the ThreadException handler above stays registered.
                System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            }
            catch (Exception) { }

            // WPF
            if (System.Windows.Application.Current != null)
            {
                System.Windows.Application.Current.DispatcherUnhandledException += (_, args) => LogUnhandledException(args.Exception);
            }

            // GENERIC
            AppDomain.CurrentDomain.UnhandledException += (_, args) => LogUnhandledException(args.ExceptionObject as Exception);

            // ASYNC TASKS
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += (_, args) => LogUnhandledException(args.Exception);
        }

        private static void LogUnhandledException(Exception pException)
        {
            if (pException == null)
            {
                return;
            }

            SimpleWindowsEventLog.Write(
                $"Unhandled Exception occurred in an Exchange Server Toolbox process: {pException}",
                EventLogEntryType.Error
            );
        }
    }
}
