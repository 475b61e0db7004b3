/*
 * Event data carrying one log text, which handlers read through the read-only Log property.
 */
using System;

namespace Independentsoft.Sip
{
	public class WriteLogEventArgs : EventArgs
    {
		internal string LogText;

        public WriteLogEventArgs()
        {
        }

        public string Log
        {
			get{ return LogText; }
        }
   }
}
