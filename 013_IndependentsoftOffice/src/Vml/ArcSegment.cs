/*
 * Holds no state, so Clone simply returns a fresh, empty ArcSegment instance.
 */
namespace Independentsoft.Office.Vml
{
    public class ArcSegment
    {
        public ArcSegment Clone()
        {
            ArcSegment newArcSegment = new ArcSegment();
            
            return newArcSegment;
        }
    }
}
