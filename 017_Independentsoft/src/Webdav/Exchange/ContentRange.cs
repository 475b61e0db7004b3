/*
 * Plain holder for a content-range result: a status string, an integer named Matching and the raw
 * range text in Value.
 */
namespace Independentsoft.Webdav.Exchange
{
    public class ContentRange
    {
        private string status;
        private int matching;
        private string value;
       
        public ContentRange()
        {
        }

        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public int Matching
        {
            get
            {
                return matching;
            }
            set
            {
                matching = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                // this.value names the field; the bare value is the setter's argument.
                this.value = value;
            }
        }
    }
}
