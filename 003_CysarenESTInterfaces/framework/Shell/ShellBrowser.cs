using System;
using System.IO;
using Cysaren.IO;

namespace Cysaren.Shell
{
    /// <summary>
    /// A context menu command by its verb; the empty command is the default one.
    /// </summary>
    public struct ShellCommand
    {
        public ShellCommand(string pVerb)
        {
            Verb = pVerb ?? string.Empty;
        }

        public string Verb { get; }

        public static explicit operator ShellCommand(string pVerb)
        {
            return new ShellCommand(pVerb);
        }
    }

    /// <summary>
    /// A file as the shell shows it, with its context menu commands.
    /// </summary>
    public sealed class ShellBrowser : IDisposable
    {
        private readonly string m_Path;

        public ShellBrowser(string pPath)
        {
            if (!File.Exists(pPath) && !Directory.Exists(pPath))
                throw new FileNotFoundException("The shell item does not exist.", pPath);

            m_Path = Path.GetFullPath(pPath);
        }

        public void InvokeContextMenuCommand(ShellCommand pCommand)
        {
            // The empty command is the item's default command, which opens it.
            Files.Exec(m_Path, string.IsNullOrEmpty(pCommand.Verb) ? "open" : pCommand.Verb);
        }

        public void Dispose()
        {
        }
    }
}
