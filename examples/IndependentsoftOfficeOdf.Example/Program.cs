using System;
using System.IO;
using Independentsoft.Office.Odf;

namespace IndependentsoftOfficeOdf.Example
{
    /// <summary>
    /// Does what a caller of the ODF library does: builds a text document and a spreadsheet through
    /// the public constructors, saves them into the folder given (default: the current folder),
    /// opens them again and prints what they hold. The public constructors run the library's
    /// licence check first; when it refuses, its answer is printed.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : ".";

            try
            {
                TextDocument document = new TextDocument();

                Heading heading = new Heading();
                heading.Level = 1;
                heading.Add("Quarterly report");
                document.Body.Add(heading);

                Paragraph paragraph = new Paragraph();
                paragraph.Add("Sales rose in every region.");
                document.Body.Add(paragraph);

                string odt = Path.Combine(folder, "report.odt");
                document.Save(odt, true);
                Console.WriteLine("Saved " + odt + ":" + new TextDocument(odt).ToText());
                Console.WriteLine(document.ToMarkdown());

                Spreadsheet spreadsheet = new Spreadsheet();
                Table table = new Table();
                table.Name = "Regions";
                Row row = new Row();
                Cell cell = new Cell();
                cell.Type = CellValueType.Float;
                cell.Value = "42";
                row.Cells.Add(cell);
                table.Rows.Add(row);
                spreadsheet.Tables.Add(table);

                string ods = Path.Combine(folder, "regions.ods");
                spreadsheet.Save(ods, true);
                Console.WriteLine("Saved " + ods + ": table " + new Spreadsheet(ods).Tables[0].Name);
            }
            catch (LicenseExpiredException e)
            {
                Console.WriteLine("The licence check answered: " + e.Message);
            }

            return 0;
        }
    }
}
