/*
 * Holds one validation message and an optional location, both set only at construction, and
 * formats them as "location: message", or as the bare message when no location is given.
 */
namespace Independentsoft.Office;

public class ValidationError
{
    private string message;
    private string location;

    internal ValidationError(string message, string location)
    {
        this.message = message;
        this.location = location;
    }

    public string Message
    {
        get
        {
            return message;
        }
    }

    public string Location
    {
        get
        {
            return location;
        }
    }

    public override string ToString()
    {
        // A null or empty location drops the prefix, so message "Bad value" with location ""
        // prints just "Bad value".
        if (location != null && location.Length != 0)
        {
            return (location + ": " + message);
        }
        return message;
    }
}
