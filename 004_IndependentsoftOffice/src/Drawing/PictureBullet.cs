using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a picture bullet.
    /// </summary>
    public class PictureBullet : TextBullet
    {
        /// <summary>
        /// Created up front so the forwarding properties work on a bullet made with the default
        /// constructor. Parse replaces it only when a blip child is found.
        /// </summary>
        private Blip blip = new Blip();

        /// <summary>
        /// PictureBullet constructor.
        /// </summary>
        public PictureBullet()
        {

        }

        /// <summary>
        /// Expects the reader on the buBlip start element. Parse leaves it on the matching end
        /// node, or on buBlip itself when it is empty.
        /// </summary>
        internal PictureBullet(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks nodes until the end of buBlip in the main namespace. If buBlip is self-closing,
        /// the loop stops at once and the default Blip stays.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "buBlip";

            while (true)
            {
                // Each blip child replaces the current Blip, so when blip is repeated the last one
                // wins.
                if (reader.XmlReader.LocalName == "blip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    blip = new Blip(reader);
                }

                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // A Blip constructor leaves the reader on its own end node. This Read moves past
                // it before the next check.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the deep copy of this object.
        /// </summary>
        /// <returns>The new PictureBullet deep copy of this object. </returns> 
        public PictureBullet Clone()
        {
            PictureBullet copy = new PictureBullet();

            // The null check guards a Blip cleared from outside. A bullet copied with no Blip
            // keeps the fresh Blip from the field initializer.
            if (blip != null)
            {
                copy.blip = blip.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Routes the base-class copy to the same deep Clone.
        /// </summary>
        internal override TextBullet CloneTextBullet()
        {
            return Clone();
        }

        /// <summary>Returns a String that represents the current Object.</summary>
        /// <returns> A String.</returns>
        /// <remarks>For informational purposes only.</remarks>
        public override string ToString()
        {
            // The wrapper is always written, even when there is no image. An empty Blip gives
            // "<a:buBlip></a:buBlip>".
            string xml = "<a:buBlip>";

            string blipString = blip.ToString();
            // Blip markup is included only when Blip.IsEmpty rejects it as empty. An image with
            // nothing to write adds no empty blip element.
            if (!Blip.IsEmpty(blipString))
            {
                xml += blipString;
            }

            xml += "</a:buBlip>";
            return xml;
        }

        /// <summary>
        /// Specifies an alpha bi-level effect (chroma key).
        /// </summary>
        public AlphaBiLevelEffect AlphaBiLevelEffect
        {
            // Every property from here down reads and writes the bullet's current Blip.
            get { return blip.AlphaBiLevelEffect; }
            set { blip.AlphaBiLevelEffect = value; }
        }

        /// <summary>
        /// Alpha ceiling effect. Once an alpha value has reached a certain level of opacity it will appear as solid.
        /// </summary>
        public bool AlphaCeilingEffect
        {
            get { return blip.AlphaCeilingEffect; }
            set { blip.AlphaCeilingEffect = value; }
        }

        /// <summary>
        /// Alpha floor effect.
        /// </summary>
        public bool AlphaFloorEffect
        {
            get { return blip.AlphaFloorEffect; }
            set { blip.AlphaFloorEffect = value; }
        }

        /// <summary>
        /// Specifies an alpha inverse effect.
        /// </summary>
        public AlphaInverseEffect AlphaInverseEffect
        {
            get { return blip.AlphaInverseEffect; }
            set { blip.AlphaInverseEffect = value; }
        }

        /// <summary>
        /// Specifies an alpha modulate effect.
        /// </summary>
        public AlphaModulateEffect AlphaModulateEffect
        {
            get { return blip.AlphaModulateEffect; }
            set { blip.AlphaModulateEffect = value; }
        }

        /// <summary>
        /// Specifies an alpha modulate effect that is fixed to a certain percentage.
        /// </summary>
        public AlphaModulateFixedEffect AlphaModulateFixedEffect
        {
            get { return blip.AlphaModulateFixedEffect; }
            set { blip.AlphaModulateFixedEffect = value; }
        }

        /// <summary>
        /// Alpha replace effect.
        /// </summary>
        public AlphaReplaceEffect AlphaReplaceEffect
        {
            get { return blip.AlphaReplaceEffect; }
            set { blip.AlphaReplaceEffect = value; }
        }

        /// <summary>
        /// BiLevel (black / white) effect.
        /// </summary>
        public BiLevelEffect BiLevelEffect
        {
            get { return blip.BiLevelEffect; }
            set { blip.BiLevelEffect = value; }
        }

        /// <summary>
        /// Blur effect.
        /// </summary>
        public BlurEffect BlurEffect
        {
            get { return blip.BlurEffect; }
            set { blip.BlurEffect = value; }
        }

        /// <summary>
        /// Specifies a solid color change with a Click Color and To Color to be used to change the color of the picture in the object. The click color is the color in the picture to change and the to color is the color to change it to.
        /// </summary>
        public ColorChangeEffect ColorChangeEffect
        {
            get { return blip.ColorChangeEffect; }
            set { blip.ColorChangeEffect = value; }
        }

        /// <summary>
        /// Specifies solid color replacement.
        /// </summary>
        public SolidColorReplacement SolidColorReplacement
        {
            get { return blip.SolidColorReplacement; }
            set { blip.SolidColorReplacement = value; }
        }

        /// <summary>
        /// Specifies Duotone Effect.
        /// </summary>
        public DuotoneEffect DuotoneEffect
        {
            get { return blip.DuotoneEffect; }
            set { blip.DuotoneEffect = value; }
        }

        /// <summary>
        /// Specifies fill overlay effect.
        /// </summary>
        public FillOverlayEffect FillOverlayEffect
        {
            get { return blip.FillOverlayEffect; }
            set { blip.FillOverlayEffect = value; }
        }

        /// <summary>
        /// Specifies gray scale effect.
        /// </summary>
        public bool GrayScaleEffect
        {
            get { return blip.GrayScaleEffect; }
            set { blip.GrayScaleEffect = value; }
        }

        /// <summary>
        /// Specifies the luminance effect.
        /// </summary>
        public LuminanceEffect LuminanceEffect
        {
            get { return blip.LuminanceEffect; }
            set { blip.LuminanceEffect = value; }
        }

        /// <summary>
        /// Specifies tint effect.
        /// </summary>
        public TintEffect TintEffect
        {
            get { return blip.TintEffect; }
            set { blip.TintEffect = value; }
        }

        /// <summary>
        /// Specifies compression state.
        /// </summary>
        public BlipCompressionType CompressionState
        {
            get { return blip.CompressionState; }
            set { blip.CompressionState = value; }
        }

        /// <summary>
        /// The source file name. It can be an URI or a relative file path from the root of the .pptx file.
        /// </summary>
        public string FileName
        {
            get { return blip.FileName; }
            set { blip.FileName = value; }
        }

        /// <summary>
        /// Gets or sets a byte array to be saved as new media file. The FileName property specified the name of the file as it appears in the package.
        /// When retrieving the value, this property is always empty.
        /// If you need to get the content of the a media file, call the GetStream method.
        /// </summary>
        public byte[] Buffer
        {
            get { return blip.Buffer; }
            set { blip.Buffer = value; }
        }
    }
}
