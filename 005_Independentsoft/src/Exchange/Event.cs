/*
 * Base for parsed notifications; subclass parsers set the watermark string, which stays null
 * otherwise.
 */
namespace Independentsoft.Exchange
{
    public abstract class Event
    {
        internal string aip = null;

        public string Watermark
        {
            get
            {
                return aip;
            }
        }

        protected Event()
        {

        }
    }
}
