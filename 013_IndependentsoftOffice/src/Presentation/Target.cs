/*
 * Abstract base for animation targets; each subclass implements CloneTarget to copy itself.
 */
namespace Independentsoft.Office.Presentation
{
    public abstract class Target
    {
        abstract internal Target CloneTarget();

        protected Target()
        { 
            
        }
    }
}
