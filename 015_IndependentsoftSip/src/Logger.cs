using System.IO;

namespace Independentsoft.Sip
{
    /// <summary>
    /// Used for clients for persistent logging session transactions. A session transaction comprises the events between the end user and the server that
    /// start with the transmission of a SIP message and finish just before the arrival of the next SIP message.
    /// </summary>
    public class Logger
    {
        private StreamWriter sw;
        private Stream stream;
        private string path;

        private bool append;

        /// <summary>
        /// Listeners receive every entry, even when no stream has been opened.
        /// </summary>
        public event WriteLogEventHandler WriteLog;

        /// <summary>
        /// One args instance is reused for every entry, so a handler must copy LogText if it keeps
        /// the text.
        /// </summary>
        private WriteLogEventArgs e = new WriteLogEventArgs();

        /// <summary>
        /// Constructs a new Logger.
        /// </summary>
        public Logger()
        {

        }

        /// <summary>
        /// Constructs a new Logger.
        /// </summary>
        /// <param name="path">The log file path</param>
        public Logger(string path) :this(path, false)
        {            
        }

        /// <summary>
        /// Constructs a new Logger.
        /// </summary>
        /// <param name="path">The log file path</param>
        /// <param name="append">Value that determines whether appends or overwrites existing file</param>
        public Logger(string path, bool append):this()
        {
            this.path = path;
            this.append = append;
        }

        /// <summary>
        /// Constructs a new Logger.
        /// </summary>
        /// <param name="stream">The log file stream</param>
        public Logger(Stream stream)
            : this()
        {
            this.stream = stream; 
        }

        /// <summary>
        /// Writes the specified string as is to file without any ending.
        /// </summary>
        /// <param name="value">The string to write</param>
        public void Write(string value)
        {
            if (WriteLog != null)
            {
                e.LogText = value;
                WriteLog(this, e);
            }

            // Nothing is written to a stream until Open has been called. After Close, CanWrite is
            // false, so only listeners are notified.
            if (sw != null)
            {
                if (stream.CanWrite)
                {
                    sw.Write(value);
                    // Each entry is flushed immediately, so the file holds every entry written so
                    // far.
                    sw.Flush();
                }
            }
        }

        /// <summary>
        /// Writes the specified string to file.
        /// </summary>
        /// <param name="line">The string line to write</param>
        public void WriteLine(string line)
        {
            if (WriteLog != null)
            {
                e.LogText = line;
                WriteLog(this, e);
            }

            if (sw != null)
            {
                if (stream.CanWrite)
                {
                    sw.WriteLine(line);
                    sw.Flush();
                }
            }
        }

        /// <summary>
        /// Opens a stream for writing in the specified path.
        /// </summary>
        public void Open()
        {
            // A path takes precedence over a stream given to the constructor or property. Append
            // mode keeps the existing content, while Create truncates it.
            if (path != null)
            {
                if (append)
                {
                    stream = new FileStream(path, FileMode.Append);
                }
                else
                {
                    stream = new FileStream(path, FileMode.Create);
                }
            }

            if (stream != null)
            {
                // The writer is bound to the stream at this point. Changing Stream or Path later
                // has no effect until Open is called again.
                sw = new StreamWriter(stream);
            }
        }

        public Stream Stream
        {
            get
            {
                return stream;
            }
            set
            {
                stream = value;
            }
        }

        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        public bool Append
        {
            get
            {
                return append;
            }
            set
            {
                append = value;
            }
        }

        /// <summary>
        /// Closes the log file stream opened from the path.
        /// </summary>
        public void Close()
        {
            // Only a stream this logger opened from a path is closed. A stream supplied by the
            // caller is left open for the caller to close.
            if (path != null)
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }
    }
}
