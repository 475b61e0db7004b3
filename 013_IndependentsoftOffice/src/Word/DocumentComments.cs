using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Word
{
	public class DocumentComments
	{
        string ignorable;
        IList<Comment> comments = new List<Comment>();

        public DocumentComments()
		{
		}

        internal DocumentComments(byte[] buffer, PackageReader packageReader)
        {
            Parse(buffer, packageReader);
        }

        /// <summary>
        /// Reads every w:comment in the part in document order. The stream is disposed even if
        /// parsing throws.
        /// </summary>
        private void Parse(byte[] buffer, PackageReader packageReader)
        {
            MemoryStream stream= new MemoryStream(buffer);

            try
            {
                InternalXmlReader reader=new InternalXmlReader(stream, packageReader);

                // Ignorable is taken only from the root element, before the loop moves past it.
                if(reader.IsStartElement() && "comments"==reader.LocalName && XmlSchema.w==reader.NamespaceURI)
                {
                    ignorable=reader.GetAttribute("Ignorable", XmlSchema.mc);
                }

                while (reader.Read())
                {
                    // Each Comment reads its own subtree. Any element that is not a w:comment is
                    // skipped.
                    if(reader.IsStartElement() && "comment" == reader.LocalName && XmlSchema.w == reader.NamespaceURI)
                    {
                        Comment comment=new Comment(reader);
                        comments.Add(comment);
                    }
                }
            }
            finally
            {
                if(stream != null)
                {
                    stream.Dispose();
                }
            }
        }

		/// <summary>
		/// Deep copy. Each comment is cloned, so the two collections share no Comment objects.
		/// </summary>
		public DocumentComments Clone()
		{
			DocumentComments documentComments= new DocumentComments();

			documentComments.ignorable=this.ignorable;

			foreach(Comment item in comments)
			{
				documentComments.comments.Add(item.Clone());
			}
			
			return documentComments;
		}
	
		public override string ToString()
		{
			string xml="";

			// The root always declares the full fixed set of namespaces. The mc:Ignorable
			// attribute is written only when one was read or set, after RemoveXmlns and escaping.
			xml+="<w:comments xmlns:wpc=\""+XmlSchema.wpc+"\" xmlns:cx=\""+XmlSchema.cx+"\" xmlns:cx1=\""+XmlSchema.cx1+"\" xmlns:mc=\""+XmlSchema.mc+"\" xmlns:o=\""+XmlSchema.o+"\" xmlns:r=\""+XmlSchema.r+"\" xmlns:m=\""+XmlSchema.m+"\" xmlns:v=\""+XmlSchema.v+"\" xmlns:wp14=\""+XmlSchema.wp14+"\" xmlns:wp=\""+XmlSchema.wp+"\" xmlns:w10=\""+XmlSchema.w10+"\" xmlns:w=\""+XmlSchema.w+"\" xmlns:w14=\""+XmlSchema.w14+"\" xmlns:w15=\""+XmlSchema.w15+"\" xmlns:wpg=\""+XmlSchema.wpg+"\" xmlns:wpi=\""+XmlSchema.wpi+"\" xmlns:wne=\""+XmlSchema.wne+"\" xmlns:wps=\""+XmlSchema.wps+"\""+(ignorable!=null ? " mc:Ignorable=\""+StringHelper.Escape(StringHelper.RemoveXmlns(ignorable, true))+"\"" : "")+">";

			for(int i=0; i < comments.Count; i++)
			{
				xml+=comments[i].ToString();
			}

			xml+="</w:comments>";

			return xml;
		}

        public string Ignorable
        {
            get{return ignorable;}
            set{this.ignorable=value;}
        }

        public IList<Comment> Comments
        {
            get{return comments;}
        }
	}
}
