/*
 * Abstract base for chart kinds; each subclass must implement CloneCore.
 */
namespace Independentsoft.Office.Charts
{
    public abstract class Chart
    {
        internal abstract Chart CloneCore();

        protected Chart()
        {
        }
    }
}
