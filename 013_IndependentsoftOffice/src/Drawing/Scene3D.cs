/*
 * Parses a DrawingML scene3d element into optional backdrop, camera and light-rig objects plus the
 * raw XML of its extension list, and writes it back as markup. The reader constructor walks the
 * element one node at a time and hands each recognised child to that type's own reader
 * constructor. It stops on the scene3d end tag or on an empty scene3d element. Clone and ToString
 * work only from the four fields, so a parsed instance and a hand-built one behave the same.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
  public class Scene3D
  {
    private Backdrop backdrop;
    private Camera camera;
    private LightRig lightRig;
    private string extensionList;

    public Scene3D()
    {
    }

    /// <summary>
    /// Expects the reader on the scene3d start tag; on an empty &lt;a:scene3d/&gt; the end test
    /// below matches on the first pass and nothing is read.
    /// </summary>
    internal Scene3D(XmlReaderManager reader)
    {
      while (true)
      {
        if (reader.XmlReader.LocalName == "backdrop" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          backdrop = new Backdrop(reader);
        }
        else if (reader.XmlReader.LocalName == "camera" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          camera = new Camera(reader);
        }
        else if (reader.XmlReader.LocalName == "lightRig" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          lightRig = new LightRig(reader);
        }
        else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          // An empty extLst is skipped, which leaves extensionList null; Skip has already moved
          // past it, so the loop restarts without the Read at the bottom.
          if (reader.XmlReader.IsEmptyElement)
          {
            reader.XmlReader.Skip();
            continue;
          }

          // The node after the extLst end tag may itself be the scene3d end tag, so stepping past
          // it with the Read below would carry the loop beyond this element.
          extensionList = reader.XmlReader.ReadInnerXml();
          continue; // already at the next node, so can't .Read()
        }

        if (reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
        {
          break;
        }

        reader.XmlReader.Read();
      }
    }

    public Scene3D Clone()
    {
      Scene3D clone = new Scene3D();
      if (backdrop != null)
      {
        clone.backdrop = backdrop.Clone();
      }
      if (camera != null)
      {
        clone.camera = camera.Clone();
      }
      if (lightRig != null)
      {
        clone.lightRig = lightRig.Clone();
      }
      clone.extensionList = extensionList;

      return clone;
    }

    /// <summary>
    /// Children are written in the fixed order camera, light rig, backdrop, extension list,
    /// whatever order they were read in; with every field null the result is
    /// "&lt;a:scene3d&gt;&lt;/a:scene3d&gt;".
    /// </summary>
    public override string ToString()
    {
      string value = "<a:scene3d>";

      if (camera != null)
      {
        value += camera.ToString();
      }

      if (lightRig != null)
      {
        value += lightRig.ToString();
      }

      if (backdrop != null)
      {
        value += backdrop.ToString();
      }

      if (extensionList != null)
      {
        value += "<a:extLst>" + extensionList + "</a:extLst>";
      }

      return value + "</a:scene3d>";
    }

    public string ExtensionListXml
    {
      get
      {
        return extensionList;
      }
      set
      {
        extensionList = value;
      }
    }

    public Backdrop Backdrop
    {
      get
      {
        return backdrop;
      }
      set
      {
        backdrop = value;
      }
    }

    public Camera Camera
    {
      get
      {
        return camera;
      }
      set
      {
        camera = value;
      }
    }

    public LightRig LightRig
    {
      get
      {
        return lightRig;
      }
      set
      {
        lightRig = value;
      }
    }
  }
}
