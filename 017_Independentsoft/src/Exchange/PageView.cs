#region Imports


#endregion

namespace Independentsoft.Exchange
{
    /// <summary>  
    /// The PageView element paginates the entries in a view of items returned by the FindItem operation.
    /// </summary>    
    public abstract class PageView : View
    {
        /// <summary>
        /// Protected so only derived views such as FractionalPageView can be created.
        /// </summary>
        protected PageView()
        {
        }
    }
}
