/*
 * Holds the three offset components of a 3D up vector, each an optional Unit. The internal
 * constructor reads dx, dy and dz from an upVec element. ToString writes them back as a
 * self-closing a:upVec element, and Clone deep-copies whichever components are set.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{

	public class UpVector
	{
		private Unit distanceX=null;
		private Unit distanceY=null;
		private Unit distanceZ=null;

		public UpVector()
		{
			
		}

		internal UpVector(XmlReader reader)
		{			
			Parse(reader);		
		}

		public Unit DistanceX
		{
			get
			{
				return distanceX;
			}
			set
			{
				distanceX=value;
			}
		}

		public Unit DistanceY
		{
			get
			{
				return distanceY;
			}
			set
			{
				distanceY=value;
			}
		}

		public Unit DistanceZ
		{
			get 
			{
				return distanceZ;
			}
			set 
			{
				distanceZ=value;
			}
		}

		private void Parse(XmlReader reader)
		{	
			// A missing or empty attribute leaves its component null, and ToString then leaves it
			// out.
			string xName=reader.GetAttribute("dx");
			string yName=reader.GetAttribute("dy");
			string zName=reader.GetAttribute("dz");
			
			if(xName!=null && xName.Length>0)
			{
				distanceX=new Unit(xName);
			}

			if(yName!=null && yName.Length>0)
			{
				distanceY=new Unit(yName);
			}

			if(zName!=null && zName.Length>0)
			{
				distanceZ=new Unit(zName);
			}

			// No child elements are read. The loop only moves the reader to the upVec end tag, or
			// stops at once if upVec is self-closing.
			while(!(reader.LocalName=="upVec" && reader.NamespaceURI==OfficeDocument.DIAGRAM  && reader.NodeType==XmlNodeType.EndElement) && !(reader.LocalName=="upVec" && reader.NamespaceURI==OfficeDocument.DIAGRAM && reader.IsEmptyElement))
			{
				reader.Read();	
			}
		}

		public UpVector Clone()
		{			
			UpVector copy=new UpVector();
			
			if(distanceX!=null)
			{
				copy.distanceX=distanceX.Clone();			
			}

			if(distanceY!=null)
			{
				copy.distanceY=distanceY.Clone();
			}

			if(distanceZ!=null)
			{
				copy.distanceZ=distanceZ.Clone();
			}

			return copy;
		}

		public override string ToString()
		{
			string upVector="";
			
			if(distanceX!=null)
			{
				// Each component that is set is written in English Metric Units; with none set the
				// result is a bare <a:upVec/>.
				upVector=upVector +" dx=\""+ distanceX.ToEnglishMetricUnit().ToString() +"\"";
			}
			if(distanceY!=null)
			{
				upVector=upVector +" dy=\""+ distanceY.ToEnglishMetricUnit().ToString() +"\"";
			}
			if(distanceZ!=null)
			{
				upVector=upVector +" dz=\""+ distanceZ.ToEnglishMetricUnit().ToString()  +"\"";
			}

			return "<a:upVec"+ upVector +"/>";
		}


	}
}
