/*
 * Holds the comments part of a Word package. The internal constructor parses the part's bytes,
 * keeping the root's mc:Ignorable value and turning every w:comment start element found anywhere
 * in the stream into a Comment. ToString writes a w:comments root with a fixed set of namespace
 * declarations, followed by each comment in list order. Clone copies the Ignorable string and
 * clones each comment.
 */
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

        internal DocumentComments(byte[] buffer, Relationship packageReader)
        {
            Parse(buffer, packageReader);
        }

        private void Parse(byte[] buffer, Relationship packageReader)
        {
            MemoryStream stream= new MemoryStream(buffer);

            try
            {
                InternalXmlReader reader=new InternalXmlReader(stream, packageReader);

                // Only the node the reader is on right after construction is checked for the root;
                // if it is not w:comments, Ignorable stays null and the comments are still
                // collected.
                if(reader.XmlReader.IsStartElement() && "comments"==reader.XmlReader.LocalName && Namespace.W==reader.XmlReader.NamespaceURI)
                {
                    ignorable=reader.XmlReader.GetAttribute("Ignorable", Namespace.MC);
                }

                // Scans every node to the end of the stream, so w:comment elements are picked up
                // at any depth, not only as direct children of the root.
                while (reader.XmlReader.Read())
                {
                    if(reader.XmlReader.IsStartElement() && "comment" == reader.XmlReader.LocalName && Namespace.W == reader.XmlReader.NamespaceURI)
                    {
                        Comment comment=new Comment(reader);
                        comments.Add(comment);
                    }
                }
            }
            finally
            {
                // The stream is disposed even when the XML reader or a Comment constructor throws.
                if(stream != null)
                {
                    stream.Dispose();
                }
            }
        }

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

			// mc:Ignorable is added only when Ignorable is non-null, after passing it through
			// Util.RemoveXmlns and escaping it.
			xml+="<w:comments xmlns:wpc=\""+Namespace.Wpc+"\" xmlns:cx=\""+Namespace.Cx+"\" xmlns:cx1=\""+Namespace.Cx1+"\" xmlns:mc=\""+Namespace.MC+"\" xmlns:o=\""+Namespace.O+"\" xmlns:r=\""+Namespace.R+"\" xmlns:m=\""+Namespace.M+"\" xmlns:v=\""+Namespace.V+"\" xmlns:wp14=\""+Namespace.WP14+"\" xmlns:wp=\""+Namespace.WP+"\" xmlns:w10=\""+Namespace.W10+"\" xmlns:w=\""+Namespace.W+"\" xmlns:w14=\""+Namespace.W14+"\" xmlns:w15=\""+Namespace.W15+"\" xmlns:wpg=\""+Namespace.Wpg+"\" xmlns:wpi=\""+Namespace.Wpi+"\" xmlns:wne=\""+Namespace.Wne+"\" xmlns:wps=\""+Namespace.Wps+"\""+(ignorable!=null ? " mc:Ignorable=\""+Util.EncodeEscapeCharacters(Util.RemoveXmlns(ignorable, true))+"\"" : "")+">";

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
