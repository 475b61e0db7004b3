/*
 * Abstract class with no members, so any subclass inherits nothing from it.
 */
namespace Independentsoft.Exchange
{	
    public abstract class AttendeeConflict
	{
    }
}
