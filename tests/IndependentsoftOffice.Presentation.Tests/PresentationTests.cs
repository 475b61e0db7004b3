using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using Independentsoft.Office;
using Independentsoft.Office.Presentation;
using Independentsoft.Office.Presentation.Drawing;
using Xunit;
using TextParagraph = Independentsoft.Office.Drawing.TextParagraph;
using TextRun = Independentsoft.Office.Drawing.TextRun;

namespace IndependentsoftOffice.Presentation.Tests
{
    using Presentation = Independentsoft.Office.Presentation.Presentation;

    /// <summary>
    /// Every Presentation constructor runs the evaluation check first and no internal constructor
    /// skips it; the tests begin behind it (LicensedJobs sets its licensed field), so they run the
    /// jobs on any date (the check's own test covers the refusal).
    /// </summary>
    [Collection(LicensedJobs.Name)]
    public class PresentationTests
    {
        internal static Shape NewShape(string id, string name, string text)
        {
            Shape shape = new Shape();
            shape.ID = id;
            shape.Name = name;

            if (text != null)
            {
                shape.TextBody = new ShapeTextBody();
                TextParagraph paragraph = new TextParagraph();
                paragraph.Content.Add(new TextRun(text));
                shape.TextBody.Paragraphs.Add(paragraph);
            }

            return shape;
        }

        internal static Slide NewSlide(SlideLayout layout, Shape shape)
        {
            Slide slide = new Slide();
            slide.Layout = layout;
            slide.CommonSlideData = new CommonSlideData();
            slide.CommonSlideData.ShapeTree = new GroupShape();
            slide.CommonSlideData.ShapeTree.Elements.Add(shape);
            return slide;
        }

        private static Presentation Sample()
        {
            Presentation presentation = new Presentation();
            SlideMaster master = new SlideMaster();
            SlideLayout layout = new SlideLayout();
            master.Layouts.Add(layout);
            presentation.SlideMasters.Add(master);
            presentation.Slides.Add(NewSlide(layout, NewShape("2", "Title 1", "first slide")));
            presentation.Slides.Add(NewSlide(layout, NewShape("2", "Title 2", "second slide")));
            return presentation;
        }

        private static List<string> PartTexts(byte[] package)
        {
            List<string> texts = new List<string>();

            using (ZipArchive zip = new ZipArchive(new MemoryStream(package)))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    using (StreamReader reader = new StreamReader(entry.Open(), Encoding.UTF8))
                    {
                        texts.Add(reader.ReadToEnd());
                    }
                }
            }

            return texts;
        }

        private static int PartsContaining(byte[] package, string text)
        {
            return PartTexts(package).FindAll(part => part.Contains(text)).Count;
        }

        [Fact]
        public void NewPresentationIsSavedWithEachSlidesText()
        {
            byte[] package = Sample().GetBytes();

            Assert.Equal(1, PartsContaining(package, "<a:t>first slide</a:t>"));
            Assert.Equal(1, PartsContaining(package, "<a:t>second slide</a:t>"));
            Assert.Equal(2, PartsContaining(package, "<p:sld "));
            Assert.Equal(1, PartsContaining(package, "<p:sldMaster "));
        }

        [Fact]
        public void MasterRefersToItsLayoutByTheRelationshipWrittenForIt()
        {
            // The master part is written before its relationships; both derive the layout's id
            // from the same layout, so the reference in the saved master must resolve.
            byte[] package = Sample().GetBytes();
            string master = PartTexts(package).Find(text => text.Contains("<p:sldMaster "));
            string id = Regex.Match(master, "<p:sldLayoutId [^>]*r:id=\"([^\"]+)\"").Groups[1].Value;

            Assert.NotEqual("", id);
            Assert.Equal(1, PartsContaining(package, "Id=\"" + id + "\""));
        }

        [Fact]
        public void SavedSlidePartIsReadBackWithItsShapes()
        {
            // The package's own part names and main part come from the hidden string table, so
            // the whole package cannot be opened here; the slide part is read back on its own.
            Slide slide = NewSlide(new SlideLayout(), NewShape("7", "Picture frame", null));
            byte[] part = Encoding.UTF8.GetBytes(slide.ToString());

            Slide read = new Slide(part, new Relationship());

            Shape shape = Assert.IsType<Shape>(Assert.Single(read.CommonSlideData.ShapeTree.Elements));
            Assert.Equal("7", shape.ID);
            Assert.Equal("Picture frame", shape.Name);
        }

        [Fact]
        public void HiddenSlideStaysHiddenOnSave()
        {
            Slide slide = NewSlide(new SlideLayout(), NewShape("2", "Title 1", "hidden"));
            slide.Show = false;

            // The format's default is a shown slide, so a hidden one must say show="0".
            Assert.Contains(" show=\"0\"", slide.ToString());
        }

        [Fact]
        public void CloneCopiesSlidesWithoutSharingThem()
        {
            Presentation original = Sample();
            Presentation copy = original.Clone();

            Assert.Equal(2, copy.Slides.Count);
            Shape copied = (Shape)copy.Slides[1].CommonSlideData.ShapeTree.Elements[0];
            Assert.Equal("Title 2", copied.Name);
            Assert.Equal("second slide", ((TextRun)copied.TextBody.Paragraphs[0].Content[0]).Text);

            copied.Name = "changed";
            Assert.Equal("Title 2", ((Shape)original.Slides[1].CommonSlideData.ShapeTree.Elements[0]).Name);
        }

        [Fact]
        public void SaveWithoutOverwriteKeepsAnExistingFile()
        {
            string file = Path.GetTempFileName();

            try
            {
                Assert.Throws<IOException>(() => Sample().Save(file));
                Assert.Equal(0, new FileInfo(file).Length);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SecondSaveWritesTheSamePartsAsTheFirst()
        {
            Presentation presentation = Sample();
            List<string> first = PartTexts(presentation.GetBytes());

            Assert.NotEmpty(first);
            Assert.Equal(first, PartTexts(presentation.GetBytes()));
        }

        [Fact]
        public void SavedCloneLinksEachSlideToItsLayout()
        {
            string layoutType = "Type=\"" + StringTable.Get(103116) + "\"";

            // The master's relationships and each slide's link to the layout: three parts.
            Assert.Equal(3, PartsContaining(Sample().GetBytes(), layoutType));
            Assert.Equal(3, PartsContaining(Sample().Clone().GetBytes(), layoutType));
        }

        [Fact]
        public void GetContentElementsListsTheGraphicObjectsOfTheSlidesShapeTrees()
        {
            Presentation presentation = Sample();
            Independentsoft.Office.Drawing.Tables.Table table = new Independentsoft.Office.Drawing.Tables.Table();
            Independentsoft.Office.Drawing.Picture picture = new Independentsoft.Office.Drawing.Picture();
            GroupShape group = new GroupShape();
            group.Elements.Add(new GraphicFrame(picture));
            presentation.Slides[0].CommonSlideData.ShapeTree.Elements.Add(new GraphicFrame(table));
            presentation.Slides[1].CommonSlideData.ShapeTree.Elements.Add(group);

            Assert.Equal(new IContentElement[] { table, picture }, presentation.GetContentElements());
        }

        [Fact]
        public void ViewPropertiesWriteSlideViewPropertiesThatReadBack()
        {
            ViewProperties properties = new ViewProperties();
            properties.SlideViewProperties.CommonSlideViewProperties.SnapToGrid = true;

            ViewProperties read = new ViewProperties(Encoding.UTF8.GetBytes(properties.ToString()));

            Assert.True(read.SlideViewProperties.CommonSlideViewProperties.SnapToGrid);
            Assert.Contains(" snapToGrid=\"1\"", properties.ToString());
            string xml = "<p:cSldViewPr xmlns:p=\"" + Namespace.P + "\" snapToGrid=\"1\"/>";
            Assert.True(new CommonSlideViewProperties(new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml)))).SnapToGrid);
        }

        [Fact]
        public void PhotoAlbumKeepsShowCaptionsAndItsReaderStops()
        {
            string xml = new PhotoAlbum { ShowCaptions = true }.ToString().Replace("<p:photoAlbum", "<p:photoAlbum xmlns:p=\"" + Namespace.P + "\"");

            System.Threading.Tasks.Task<PhotoAlbum> read = System.Threading.Tasks.Task.Run(() => new PhotoAlbum(new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml)))));

            Assert.True(read.Wait(5000), "reading the photo album did not end");
            Assert.True(read.Result.ShowCaptions);
        }

        [Fact]
        public void ShowPropertiesWithAllSlidesReadBack()
        {
            ShowProperties properties = new ShowProperties();
            properties.SlideList = new AllSlides();
            string xml = properties.ToString().Replace("<p:showPr", "<p:showPr xmlns:p=\"" + Namespace.P + "\"");

            ShowProperties read = new ShowProperties(new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))));

            Assert.IsType<AllSlides>(read.SlideList);
        }

        [Fact]
        public void HexColorsOfThePenAndOfAnAnimationAreReadAsHexColors()
        {
            string declarations = " xmlns:p=\"" + Namespace.P + "\" xmlns:a=\"" + Namespace.A + "\"";
            string pen = "<p:showPr" + declarations + "><a:penClr><a:srgbClr val=\"FF0000\"/></a:penClr></p:showPr>";
            string animation = "<p:animClr" + declarations + "><p:to><a:srgbClr val=\"00FF00\"/></p:to></p:animClr>";

            System.Threading.Tasks.Task<ShowProperties> readPen = System.Threading.Tasks.Task.Run(() => new ShowProperties(new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(pen)))));
            System.Threading.Tasks.Task<AnimationColorBehavior> readAnimation = System.Threading.Tasks.Task.Run(() => new AnimationColorBehavior(new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(animation)))));

            Assert.True(readPen.Wait(10000) && readAnimation.Wait(10000), "reading the colours did not end");
            Assert.Equal("FF0000", Assert.IsType<Independentsoft.Office.Drawing.RgbHexColor>(readPen.Result.PenColor.ColorChoice).Value);
            Assert.Equal("00FF00", Assert.IsType<Independentsoft.Office.Drawing.RgbHexColor>(readAnimation.Result.To.ColorChoice).Value);
        }

        [Fact]
        public void SlideSizeIsReadBack()
        {
            string xml = new SlideSize(9144000, 6858000).ToString().Replace("<p:sldSz", "<p:sldSz xmlns:p=\"" + Namespace.P + "\"");

            System.Threading.Tasks.Task<SlideSize> read = System.Threading.Tasks.Task.Run(() => new SlideSize(new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml)))));

            Assert.True(read.Wait(10000), "reading the slide size did not end");
            Assert.Equal(9144000, read.Result.Width.ToEnglishMetricUnit());
        }

        [Fact]
        public void AnimationKeepsBothSkewMatrixTargetsOnSave()
        {
            CommonBehavior behavior = new CommonBehavior();
            behavior.Attributes = new[] { Independentsoft.Office.Presentation.Attribute.SkewMatrixXToY, Independentsoft.Office.Presentation.Attribute.SkewMatrixYToX };
            string xml = behavior.ToString().Replace("<p:cBhvr", "<p:cBhvr xmlns:p=\"" + Namespace.P + "\"");

            CommonBehavior read = new CommonBehavior(new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))));

            Assert.Equal(behavior.Attributes, read.Attributes);
        }

        [Fact]
        public void FloatAnimationValueReadsBack()
        {
            TimeAnimationValue value = new TimeAnimationValue();
            value.Value = new FloatValue { Value = 0.5 };
            string xml = value.ToString().Replace("<p:tav", "<p:tav xmlns:p=\"" + Namespace.P + "\"");

            TimeAnimationValue read = new TimeAnimationValue(new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml))));

            Assert.Equal(0.5, Assert.IsType<FloatValue>(read.Value).Value);
        }

        [Fact]
        public void SetAnimationKeepsItsStringValueOnSave()
        {
            SetTimeNodeBehavior set = new SetTimeNodeBehavior();
            set.To = new StringValue() { Value = "visible" };
            string xml = set.ToString().Replace("<p:set", "<p:set xmlns:a=\"" + Namespace.A + "\" xmlns:p=\"" + Namespace.P + "\"");

            System.Threading.Tasks.Task<SetTimeNodeBehavior> read = System.Threading.Tasks.Task.Run(() => new SetTimeNodeBehavior(new InternalXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(xml)))));

            Assert.True(read.Wait(10000), "reading the set animation did not end");
            Assert.Equal("visible", Assert.IsType<StringValue>(read.Result.To).Value);
        }

        [Fact]
        public void SavedSlideWithAConnectorIsReadBack()
        {
            ConnectionShape connector = new ConnectionShape();
            connector.ID = "3";
            connector.Name = "Connector 1";
            Slide slide = NewSlide(new SlideLayout(), NewShape("2", "Title 1", null));
            slide.CommonSlideData.ShapeTree.Elements.Add(connector);

            Slide read = new Slide(Encoding.UTF8.GetBytes(slide.ToString()), new Relationship());

            Assert.Equal("Connector 1", Assert.IsType<ConnectionShape>(read.CommonSlideData.ShapeTree.Elements[1]).Name);
        }

        [Fact]
        public void SavedSlideWithACoverTransitionIsReadBack()
        {
            Slide slide = NewSlide(new SlideLayout(), NewShape("2", "Title 1", null));
            slide.Transition = new SlideTransition();
            slide.Transition.Transition = new CoverSlideTransition();

            Slide read = new Slide(Encoding.UTF8.GetBytes(slide.ToString()), new Relationship());

            Assert.IsType<CoverSlideTransition>(read.Transition.Transition);
        }

        [Fact]
        public void SavedSlideKeepsEachTransitionAndItsReaderStops()
        {
            Transition[] effects = { new CheckerSlideTransition(), new CircleSlideTransition(), new PullSlideTransition(), new PushSlideTransition(), new RandomBarSlideTransition(),
                new PanTransition(), new RevealTransition(), new RippleTransition(), new FlyThroughTransition(), new CutSlideTransition(), new DiamondSlideTransition(),
                new RandomSlideTransition(), new PlusSlideTransition(), new PrismTransition(), new HoneycombTransition() };

            foreach (Transition effect in effects)
            {
                Slide slide = NewSlide(new SlideLayout(), NewShape("2", "Title 1", null));
                slide.Transition = new SlideTransition { Transition = effect };
                string xml = slide.ToString();

                System.Threading.Tasks.Task<Slide> read = System.Threading.Tasks.Task.Run(() => new Slide(Encoding.UTF8.GetBytes(xml), new Relationship()));
                Assert.True(read.Wait(5000), effect.GetType().Name + " is still being read");
                Assert.IsType(effect.GetType(), read.Result.Transition.Transition);
            }
        }
    }
}
