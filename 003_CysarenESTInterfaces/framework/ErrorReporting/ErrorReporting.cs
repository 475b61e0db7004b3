using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Cysaren.ErrorReporting
{
    /// <summary>
    /// Shows a written error report to the user.
    /// </summary>
    public interface IWindowAdapter
    {
        void ShowErrorReport(string pReportPath, Exception pException);
    }

    /// <summary>
    /// Hooks a UI framework's unhandled exceptions to the error reporting.
    /// </summary>
    public interface IExceptionHandler
    {
        void Register(ErrorReporting pErrorReporting);
    }

    /// <summary>
    /// Writes a report file for every unhandled exception and shows it through the window adapter.
    /// </summary>
    public class ErrorReporting
    {
        private string m_MailAddress;
        private string m_Product;
        private string m_BuildType;
        private string m_Version;
        private IWindowAdapter m_WindowAdapter;

        public static ErrorReporting Current { get; } = new ErrorReporting();

        public string ReportsDirectory { get; private set; }

        public void Initialize(string pMailAddress, string pProduct, string pBuildType, string pVersion, string pReportsDirectory, IWindowAdapter pWindowAdapter)
        {
            if (ReportsDirectory != null)
                throw new InvalidOperationException("The error reporting has already been initialized.");

            m_MailAddress = pMailAddress;
            m_Product = pProduct;
            m_BuildType = pBuildType;
            m_Version = pVersion;
            m_WindowAdapter = pWindowAdapter;
            Directory.CreateDirectory(pReportsDirectory);
            ReportsDirectory = pReportsDirectory;

            AppDomain.CurrentDomain.UnhandledException += (_, args) => Report(args.ExceptionObject as Exception);
        }

        public void RegisterExceptionHandler(IExceptionHandler pHandler)
        {
            pHandler.Register(this);
        }

        /// <summary>
        /// Writes the report and returns its path; a window that cannot be shown leaves the file.
        /// </summary>
        public string Report(Exception pException)
        {
            if (pException == null || ReportsDirectory == null)
                return null;

            var text = new StringBuilder()
                .AppendLine("Product: " + m_Product)
                .AppendLine("Version: " + m_Version + " (" + m_BuildType + ")")
                .AppendLine("Time (UTC): " + DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture))
                .AppendLine("Send to: " + m_MailAddress)
                .AppendLine()
                .AppendLine(pException.ToString());

            string path = Path.Combine(ReportsDirectory,
                "ErrorReport_" + DateTime.UtcNow.ToString("yyyyMMdd_HHmmss_fff", CultureInfo.InvariantCulture) + ".txt");
            File.WriteAllText(path, text.ToString());

            try
            {
                m_WindowAdapter?.ShowErrorReport(path, pException);
            }
            catch (Exception) { }

            return path;
        }
    }
}
