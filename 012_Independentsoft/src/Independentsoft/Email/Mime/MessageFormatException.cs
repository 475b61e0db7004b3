/*
 * Defines an exception type for message format errors, with the usual three constructors, plus an
 * internal helper that maps a few integer codes to other integers.
 */
namespace Independentsoft.Email.Mime
{
    public class MessageFormatException : System.Exception
    {
        public MessageFormatException()
        {
        }

        public MessageFormatException(string message) : base(message)
        {
        }

        public MessageFormatException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        internal static int MapStatusCode(int code)
        {
            switch (code)
            {
                case 76:
                    return -16;
                case 77:
                    return 13;
                case 79:
                    return 27;
                case 85:
                    return 10;
                // Any code other than the four listed yields -1, a result that none of the listed
                // cases returns.
                default:
                    return -1;
            }
        }
    }
}
