using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ObroVik.Extensions.Design;
using ObroVik.OL;
using VisualStudioDesignHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObroVikOLDesign.Tests
{
    /// <summary>
    /// Starts a private X server (Xvfb, Debian's xvfb) for the editors' windows and points Mono's
    /// machine registry at a temporary folder; stops the server by its own process.
    /// </summary>
    public class DesignFixture : IDisposable
    {
        private readonly Process xvfb;
        private readonly string registry = Path.Combine(Path.GetTempPath(), "obrovik-registry-" + Guid.NewGuid().ToString("N"));

        public DesignFixture()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            int display = 90;
            while (File.Exists("/tmp/.X" + display + "-lock") || File.Exists("/tmp/.X11-unix/X" + display))
            {
                display++;
            }
            xvfb = Process.Start(new ProcessStartInfo("Xvfb", ":" + display + " -screen 0 1024x768x24 -nolisten tcp") { UseShellExecute = false, RedirectStandardError = true });
            xvfb.ErrorDataReceived += delegate { };
            xvfb.BeginErrorReadLine();
            for (int i = 0; i < 100 && !File.Exists("/tmp/.X11-unix/X" + display); i++)
            {
                Thread.Sleep(100);
            }
            Environment.SetEnvironmentVariable("DISPLAY", ":" + display);
        }

        /// <summary>A solution with an add-in module (ProgId attribute), a form and a helper class.</summary>
        public static Solution OpenSolution()
        {
            Solution solution = new Solution();
            solution.AddClass("MyAddin.AddinModule", typeof(OBDELIXAddinModule).FullName).Attributes["ProgId"] = "\"Test.Addin\"";
            solution.AddClass("MyAddin.Form1", typeof(OBDELIXOlForm).FullName);
            solution.AddClass("MyAddin.Helper", "System.Object");
            solution.ItemWizards["OBDELIX Outlook Form"] = typeof(OBDELIXOlForm).FullName;
            OBDELIXSolutionUtilites.Dte = solution.CreateDte();
            return solution;
        }

        public void Dispose()
        {
            OBDELIXSolutionUtilites.Dte = null;
            xvfb.Kill();
            xvfb.WaitForExit();
            if (Directory.Exists(registry))
            {
                Directory.Delete(registry, true);
            }
        }
    }

    [CollectionDefinition("design")]
    public class DesignCollection : ICollectionFixture<DesignFixture>
    {
    }
}
