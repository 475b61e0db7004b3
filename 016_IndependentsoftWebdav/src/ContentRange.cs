/*
 * Holds a byte range and a total size and formats them as a Content-Range value, with End treated
 * as exclusive.
 */
namespace Independentsoft.Webdav
{
    public class ContentRange
    {
        private int start;
        private int end;
        private int length;

        public ContentRange()
        {

        }

        public ContentRange(int start, int end)
        {
            this.start = start;
            this.end = end;
        }

        public ContentRange(int start, int end, int length)
        {
            this.start = start;
            this.end = end;
            this.length = length;
        }

        public override string ToString()
        {
            // A non-positive end means the range runs to the total length. This overwrites the
            // field, so End reads back as Length afterwards.
            if (this.end <= 0)
            {
                this.end = this.length;
            }

            // End is exclusive, so start 0, end 100 and length 500 give "bytes 0-99/500". A length
            // of zero or less prints "*" as the total.
            int realEnd = this.end -1;
            string realLength = "*";

            if(this.length > 0)
            {
                realLength = this.length.ToString();
            }

            return "bytes " + start + "-" + realEnd + "/" + realLength;
        }

        public int Start
        {
            set
            {
                start = value;
            }
            get
            {
                return start;
            }
        }

        public int End
        {
            set
            {
                end = value;
            }
            get
            {
                return end;
            }
        }

        public int Length
        {
            set
            {
                length = value;
            }
            get
            {
                return length;
            }
        }
    }
}
