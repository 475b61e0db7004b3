namespace Independentsoft.Webdav
{
	/// <summary>
	/// A wrapper holding an array of properties. The array is null until it is set.
	/// </summary>
	public class Prop
    {
        public Prop()
        {

        }

        public Property[] Property
        {
            get
            {
                return this.property;
            }
            set
            {
                this.property = value;
            }
        }
		
		private Property[] property;
	}
}
