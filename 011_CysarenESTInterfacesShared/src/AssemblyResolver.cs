/*
 * Resolves assemblies the runtime could not find itself, and the method matches the
 * ResolveEventHandler signature used by AppDomain.AssemblyResolve. A request is first matched
 * against a file beside this library. Only when an Exchange server version is known and the
 * Exchange parser libraries exist does the search go on to the Exchange working directory and a
 * Public folder beside it. A per-thread depth counter, raised on entry and lowered in a finally
 * block, stops runaway nested resolves, and load failures are reported as text through
 * OnAssemblyResolveFailedAction.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Cysaren.EST.Interfaces.Shared.Exchange;


namespace Cysaren.EST.Interfaces.Shared
{
    public static class AssemblyResolver
    {
        /// <summary>
        /// Kept per thread because a load inside the handler can raise a nested resolve on the same
        /// thread. The check comes before the increment, so eleven nested calls get through and the
        /// twelfth returns null.
        /// </summary>
        [ThreadStatic] private static int m_RecursionDepth;
        private static readonly string cAssemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        public static Action<string> OnAssemblyResolveFailedAction { get; set; }


        public static Assembly OnCurrentDomainEstAssemblyResolve(object pSender, ResolveEventArgs pArgs)
        {
            // Don't handle resources
            if (pArgs.Name.Contains(".resources"))
                return null;

            // Prevent recursions
            if (m_RecursionDepth > 10)
                return null;

            m_RecursionDepth++;

            try
            {
                // Search in application assemblies
                try
                {
                    string assemblyFileName = pArgs.Name;

                    string fullPath;
                    if (assemblyFileName.Contains(","))
                    {
                        assemblyFileName = pArgs.Name.Substring(0, assemblyFileName.IndexOf(','));
                        fullPath = Path.Combine(cAssemblyFolder, assemblyFileName) + ".dll";
                    }
                    else
                    {
                        fullPath = Path.Combine(cAssemblyFolder, assemblyFileName);

                        if (File.Exists(fullPath))
                            return Assembly.LoadFile(fullPath);

                        fullPath += ".dll";
                    }

                    // Check existence
                    if (File.Exists(fullPath))
                        return Assembly.LoadFile(fullPath);
                }
                catch (Exception e)
                {
                    OnAssemblyResolveFailedAction?.Invoke(string.Format(CultureInfo.CurrentCulture,
                                                                        "Trying to load assembly '{0}' failed: {1}",
                                                                        pArgs.Name, e));
                    // Rethrown so that a failure in the local folder reaches the runtime, whereas
                    // errors in the Exchange folders below are only reported and the next folder
                    // is tried.
                    throw;
                }


                // Search in exchange runtime assemblies - but only if the server is specified
                if (
                    ExchangeServer.DefaultInstance.DetermineGeneralVersion(false) ==
                    ExchangeVersion.Unknown) return null;

                if (!ExchangeUtils.ExchangeParserLibrariesExists()) return null;

                // Resolves to a folder named Public beside the working directory, and it is
                // searched after the working directory itself.
                string publicFolder = Path.Combine(ExchangeService.WorkingDirectory, @"..\Public");

                var directoriesToSearch = new System.Collections.Specialized.StringCollection
                {
                    ExchangeService.WorkingDirectory,
                    publicFolder
                };

                foreach (string directory in directoriesToSearch)
                {
                    try
                    {
                        string assemblyFileName = pArgs.Name;

                        string fullPath;
                        if (assemblyFileName.Contains(","))
                        {
                            assemblyFileName = pArgs.Name.Substring(0, assemblyFileName.IndexOf(','));
                            fullPath = Path.Combine(directory, assemblyFileName) + ".dll";
                        }
                        else
                        {
                            // In this loop a name without a comma is tried only exactly as given.
                            fullPath = Path.Combine(directory, assemblyFileName);
                        }

                        // Check existence
                        if (File.Exists(fullPath))
                            return Assembly.LoadFile(fullPath);
                    }
                    catch (Exception e)
                    {
                        OnAssemblyResolveFailedAction?.Invoke(string.Format(CultureInfo.CurrentCulture,
                                                                            "Trying to load assembly '{0}' failed: {1}",
                                                                            pArgs.Name, e));
                    }
                }


                return null; // couldn't find a suitable assembly
            }
            finally
            {
                m_RecursionDepth--;
            }
        }
    }
}
