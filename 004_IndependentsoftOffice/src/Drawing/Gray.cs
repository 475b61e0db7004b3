/*
 * Stateless color transform serialized as an empty gray element, so copies are just new instances.
 */
namespace Independentsoft.Office.Drawing
{
    public class Gray : ColorTransform
    {        
        public Gray()
        {
        }

        public Gray Clone()
        {
            return new Gray();
        }

        /// <summary>
        /// Gives base-typed copies the concrete type.
        /// </summary>
        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }
        
        public override string ToString()
        {            
            return "<a:gray/>";
        }
    }
}
