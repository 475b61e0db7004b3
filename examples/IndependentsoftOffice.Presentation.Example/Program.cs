using System;
using System.IO;
using TextParagraph = Independentsoft.Office.Drawing.TextParagraph;
using TextRun = Independentsoft.Office.Drawing.TextRun;
using ITextParagraphContent = Independentsoft.Office.Drawing.ITextParagraphContent;
using Independentsoft.Office.Presentation;
using Independentsoft.Office.Presentation.Drawing;

// Does what a caller of the presentation library does: builds a presentation with slides, shapes
// and text, saves it as .pptx, reads the slides' content back, tries to open the file again and
// clones the presentation.
// Usage: IndependentsoftOffice.Presentation.Example.exe [out-folder]
class Program
{
    static int Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : Path.GetTempPath();
        string file = Path.Combine(folder, "example.pptx");

        Presentation presentation = new Presentation();
        SlideMaster master = new SlideMaster();
        SlideLayout layout = new SlideLayout();
        master.Layouts.Add(layout);
        presentation.SlideMasters.Add(master);

        for (int i = 1; i <= 2; i++)
        {
            Slide slide = new Slide();
            slide.Layout = layout;
            slide.CommonSlideData = new CommonSlideData();
            slide.CommonSlideData.ShapeTree = new GroupShape();

            Shape shape = new Shape();
            shape.ID = (i + 1).ToString();
            shape.Name = "Title " + i;
            shape.TextBody = new ShapeTextBody();
            TextParagraph paragraph = new TextParagraph();
            paragraph.Content.Add(new TextRun("Slide " + i + " text"));
            shape.TextBody.Paragraphs.Add(paragraph);

            slide.CommonSlideData.ShapeTree.Elements.Add(shape);
            presentation.Slides.Add(slide);
        }

        presentation.Save(file, true);
        Console.WriteLine("saved " + file + " (" + new FileInfo(file).Length + " bytes)");

        Console.WriteLine("content of the saved presentation:");
        Print(presentation);

        // Opening goes through the package's part names and content types, which this build
        // takes from the hidden-string placeholders, so a saved file does not open again here.
        try
        {
            Presentation opened = new Presentation(file);
            Console.WriteLine("opened: " + opened.Slides.Count + " slides");
            Print(opened);
        }
        catch (Exception e)
        {
            Console.WriteLine("open: " + e.GetType().Name + " (part names are hidden-string placeholders)");
        }

        Presentation copy = presentation.Clone();
        Console.WriteLine("clone: " + copy.Slides.Count + " slides");
        Print(copy);
        return 0;
    }

    static void Print(Presentation presentation)
    {
        foreach (Slide slide in presentation.Slides)
        {
            foreach (IGroupElement element in slide.CommonSlideData.ShapeTree.Elements)
            {
                Shape shape = element as Shape;

                if (shape != null && shape.TextBody != null)
                {
                    foreach (TextParagraph paragraph in shape.TextBody.Paragraphs)
                    {
                        foreach (ITextParagraphContent content in paragraph.Content)
                        {
                            TextRun run = content as TextRun;

                            if (run != null)
                            {
                                Console.WriteLine("  " + shape.Name + ": " + run.Text);
                            }
                        }
                    }
                }
            }
        }
    }
}
