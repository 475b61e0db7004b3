/*
 * Checks whether the Exchange transport libraries can be found near the Exchange service's working
 * directory.
 */
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Utils;
using System;
using System.Collections.Specialized;
using System.IO;


namespace Cysaren.EST.Interfaces.Shared.Exchange
{
    public static class ExchangeUtils
    {
        public static bool ExchangeParserLibrariesExists()
        {
            //Check if all Exchange 2013 / 2016 DLLs exist
            string lPublicDirectory;
            StringCollection lDllPaths;
            try
            {
                // Looks in the working directory and in its sibling Public directory. An
                // ArgumentException while the paths are built counts as not found.
                lPublicDirectory = Path.Combine(ExchangeService.WorkingDirectory, @"..\Public");
                lDllPaths = new StringCollection { ExchangeService.WorkingDirectory, lPublicDirectory };
            }
            catch (ArgumentException)
            {
                return false;
            }

            foreach (string lDllPath in lDllPaths)
            {
                try
                {
                    // Both DLLs must be in the same directory; one in each directory gives false.
                    // If access to a directory is denied, the check moves on to the next one.
                    if (File.Exists(Path.Combine(lDllPath, @"Microsoft.Exchange.Data.Common.dll")) &&
                        File.Exists(Path.Combine(lDllPath, @"Microsoft.Exchange.Data.Transport.dll")))
                    {
                        return true;
                    }
                }
                catch (UnauthorizedAccessException)
                {
                }
            }

            return false;
        }
    }
}
