/*
 * Base for identifiers: Id can be set only by subclasses, and each subclass must supply Path.
 */
namespace Independentsoft.Graph
{
    public abstract class ResourceId
    {
        private string id;
        public string Id
        {
            get
            {
                return id;
            }
            protected set
            {
                id = value;
            }
        }

        protected ResourceId()
        {
        }

        public abstract string Path
        {
            get;
        }
    }
}
