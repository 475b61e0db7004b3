using System;
using System.Windows.Forms;

namespace Cysaren.ErrorReporting.Wpf
{
    /// <summary>
    /// Tells the user where the error report was written.
    /// </summary>
    public class WpfWindowAdapter : IWindowAdapter
    {
        public void ShowErrorReport(string pReportPath, Exception pException)
        {
            MessageBox.Show(pException.Message + Environment.NewLine + Environment.NewLine + "Error report: " + pReportPath,
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

namespace Cysaren.ErrorReporting.Wpf.ExceptionHandlers
{
    /// <summary>
    /// Reports the unhandled exceptions of the WPF application's dispatcher.
    /// </summary>
    public class WpfExceptionHandler : IExceptionHandler
    {
        public void Register(ErrorReporting pErrorReporting)
        {
            var application = System.Windows.Application.Current
                ?? throw new InvalidOperationException("There is no WPF application.");
            application.DispatcherUnhandledException += (_, args) => pErrorReporting.Report(args.Exception);
        }
    }
}
