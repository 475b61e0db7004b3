using System;
using System.Diagnostics;
using System.IO;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Utils;

namespace Cysaren.IO
{
    public static class Files
    {
        /// <summary>
        /// Hands the file to the shell with the verb, e.g. "open": its associated program starts.
        /// On Unix the desktop's opener (xdg-open) stands for the shell. Throws when nothing can
        /// be started.
        /// </summary>
        public static void Exec(string pFileName, string pVerb)
        {
            if (!File.Exists(pFileName))
                throw new FileNotFoundException("The file does not exist.", pFileName);

            ProcessStartInfo startInfo;
            if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
                startInfo = new ProcessStartInfo("xdg-open", "\"" + Path.GetFullPath(pFileName) + "\"") { UseShellExecute = false };
            else
                startInfo = new ProcessStartInfo(pFileName) { UseShellExecute = true, Verb = pVerb };

            using (Process.Start(startInfo)) { }
        }

        /// <summary>
        /// Starts the program with the arguments, and waits for it to end if pWaitForExit is set.
        /// </summary>
        public static void Exec(string pFileName, string pArguments, bool pWaitForExit)
        {
            using (var process = Process.Start(new ProcessStartInfo(pFileName, pArguments) { UseShellExecute = false }))
            {
                if (pWaitForExit)
                    process.WaitForExit();
            }
        }
    }

    public static class Paths
    {
        /// <summary>
        /// The product's folder below the given special folder, e.g.
        /// LocalApplicationData\CYSAREN Software\ExchangeServerToolbox.
        /// </summary>
        public static string GetProductPath(Environment.SpecialFolder pFolder)
        {
            return Path.Combine(Environment.GetFolderPath(pFolder), Constants.cCompanyName, CysarenUtilsCore.CoreObject.ProductVarName);
        }
    }

    /// <summary>
    /// The product's folder for temporary files.
    /// </summary>
    public class TempFileService
    {
        public static TempFileService Instance { get; } = new TempFileService();

        private string TempFolder => Path.Combine(Path.GetTempPath(), CysarenUtilsCore.CoreObject.ProductVarName);

        /// <summary>
        /// Deletes what the temp folder holds; files still in use stay.
        /// </summary>
        public void CleanupTempFolder()
        {
            var folder = new DirectoryInfo(TempFolder);
            if (!folder.Exists)
                return;

            foreach (var entry in folder.GetFileSystemInfos())
            {
                try
                {
                    if (entry is DirectoryInfo directory)
                        directory.Delete(true);
                    else
                        entry.Delete();
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }
    }
}
