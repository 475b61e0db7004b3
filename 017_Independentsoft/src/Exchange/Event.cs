/*
 * Base for notification events, holding the watermark text that subclasses set while reading.
 */
namespace Independentsoft.Exchange
{
	public abstract class Event
	{		
		internal string watermark;

		public string Watermark 
		{
			get {return watermark; }
		}
	}
}
