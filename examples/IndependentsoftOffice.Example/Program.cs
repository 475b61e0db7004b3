using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Independentsoft.Office.Spreadsheet;

namespace IndependentsoftOffice.Example
{
    /// <summary>
    /// Runs the spreadsheet jobs on input it makes itself: create and save a workbook, open it
    /// again, clone it, find and replace text, and import a small BIFF8 (.xls) file.
    /// Usage: IndependentsoftOffice.Example.exe [output folder]
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "office-example");
            Directory.CreateDirectory(folder);

            Workbook workbook = CreateWorkbook();
            string xlsxPath = Path.Combine(folder, "book.xlsx");
            workbook.Save(xlsxPath, true);
            Console.WriteLine("Saved " + xlsxPath);

            using (ZipArchive archive = ZipFile.OpenRead(xlsxPath))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    Console.WriteLine("  part " + entry.FullName + " (" + entry.Length + " bytes)");
                }
            }

            try
            {
                Workbook reopened = new Workbook(xlsxPath);
                Worksheet sheet = (Worksheet)reopened.Sheets[0];
                Console.WriteLine("Reopened: " + reopened.Sheets.Count + " sheet(s), A1=" + sheet["A1"].Value + ", B1=" + sheet["B1"].Value);
            }
            catch (Exception e)
            {
                Console.WriteLine("Reopen failed: " + e.GetType().Name + ": " + e.Message);
            }

            Workbook copy = workbook.Clone();
            ((Worksheet)copy.Sheets[0])["A1"] = new Cell("Changed in the copy");
            Console.WriteLine("Clone: original A1=" + ((Worksheet)workbook.Sheets[0])["A1"].Value + ", copy A1=" + ((Worksheet)copy.Sheets[0])["A1"].Value);

            IList<FindResult> found = workbook.Find("apple", new FindOptions() { MatchCase = false });
            Console.WriteLine("Find 'apple': " + found.Count + " match(es)");
            foreach (FindResult result in found)
            {
                Console.WriteLine("  " + result.Cell.Reference + ": " + result.HostText);
            }

            int replaced = workbook.Replace("apple", "pear", new FindOptions() { MatchCase = false });
            Console.WriteLine("Replace 'apple' with 'pear': " + replaced + " replacement(s); A2=" + ((Worksheet)workbook.Sheets[0])["A2"].Value);

            string xlsPath = Path.Combine(folder, "small.xls");
            File.WriteAllBytes(xlsPath, XlsWriter.Write("s129671", "Imported", "hello from biff", 12.5));
            Workbook imported = new Workbook();
            try
            {
                imported.LoadFromXls(xlsPath);
                Worksheet importedSheet = (Worksheet)imported.Sheets[0];
                Console.WriteLine("Imported .xls: sheet '" + importedSheet.Name + "', A1=" + importedSheet["A1"].Value + ", B1=" + importedSheet["B1"].Value);
            }
            catch (Exception e)
            {
                Console.WriteLine("Import failed: " + e.GetType().Name + ": " + e.Message);
                return 1;
            }

            return 0;
        }

        private static Workbook CreateWorkbook()
        {
            Workbook workbook = new Workbook();
            Worksheet sheet = new Worksheet("Fruit");

            Font bold = new Font();
            bold.Bold = true;
            Independentsoft.Office.Spreadsheet.Styles.CellFormat header = new Independentsoft.Office.Spreadsheet.Styles.CellFormat();
            header.Font = bold;

            sheet["A1"] = new Cell("Item") { Format = header };
            sheet["B1"] = new Cell("Count") { Format = header };
            sheet["A2"] = new Cell("Apple");
            sheet["B2"] = new Cell(3);
            sheet["A3"] = new Cell("Green apple pie");
            sheet["B3"] = new Cell(4.5);
            Cell total = new Cell();
            total.Formula = new Formula("SUM(B2:B3)");
            sheet["B4"] = total;

            workbook.Sheets.Add(sheet);
            return workbook;
        }
    }
}
