using System;
using System.IO;
using Cysaren.EST.Interfaces;
using Xunit;

// The tests share process-wide state (EstCommonUtils, the registered licence, the registry cache).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CysarenESTInterfaces.Tests
{
    /// <summary>
    /// Points Mono's file-backed registry and local event log at a fresh folder, and runs
    /// EstCommonUtils.Initialize once per process as the service does.
    /// </summary>
    internal static class TestEnvironment
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "est003-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);

        private static readonly Lazy<bool> cInitialized = new Lazy<bool>(() =>
        {
            EstCommonUtils.Initialize(true);
            return true;
        });

        static TestEnvironment()
        {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "registry"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Folder, "eventlog"));
        }

        public static void Prepare()
        {
        }

        public static void EnsureInitialized()
        {
            _ = cInitialized.Value;
        }
    }
}
