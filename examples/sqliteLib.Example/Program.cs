// Example: what a caller of sqliteLib does, on a database file that it creates in the temp folder.
using System;
using System.Collections;
using System.IO;
using sqliteLib;

class Program
{
    static void Main(string[] args)
    {
        string file = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "sqliteLib-example.db");
        File.Delete(file);
        File.Delete(file + ".protected");

        // The setup statements run because the file is new.
        SQLite db = new SQLite(file, "", new ArrayList
        {
            "CREATE TABLE people (id INTEGER PRIMARY KEY, name TEXT, age INTEGER)",
            "INSERT INTO people (name, age) VALUES ('Ann', 30)"
        });
        Console.WriteLine("created: " + file);

        Console.WriteLine("ExecSqlCommand: " + db.ExecSqlCommand(new ArrayList
        {
            "INSERT INTO people (name, age) VALUES ('Bob', 41)",
            "INSERT INTO people (name, age) VALUES ('Cy', 25)"
        }));

        const string all = "SELECT id, name, age FROM people ORDER BY id";
        Console.WriteLine("GetNumberOfRecords: " + db.GetNumberOfRecords(all, "id"));
        Console.WriteLine("GetLatestRecord(name): " + db.GetLatestRecord(all, "name"));
        Console.WriteLine("GetRecords(name): " + string.Join(", ", db.GetRecords(all, "name").ToArray()));
        Console.WriteLine("GetRecords(name, age): " + string.Join(", ", db.GetRecords(all, new ArrayList { "name", "age" }).ToArray()));
        Console.WriteLine("GetRecords: " + string.Join(", ", db.GetRecords(all).ToArray()));
        Console.WriteLine("GetRecordsFirstFieldIncluded: " + string.Join(", ", db.GetRecordsFirstFieldIncluded(all).ToArray()));
        Console.WriteLine("GetNumberOfCols: " + db.GetNumberOfCols(all));
        Console.WriteLine("GetIndexOfCol(age): " + db.GetIndexOfCol(all, "age"));
        Console.WriteLine("GetNameOfCols: " + db.GetNameOfCols(all));
        Console.WriteLine("CreateUniqueID: " + db.CreateUniqueID());
        Console.WriteLine("CreateShortID: " + db.CreateShortID());

        // A password needs SQLite's paid encryption extension, which this engine lacks: it refuses.
        try
        {
            new SQLite(file + ".protected", "secret", new ArrayList { "CREATE TABLE t (x)" });
            Console.WriteLine("password: accepted");
        }
        catch (Exception e)
        {
            Console.WriteLine("password: refused (" + e.GetType().Name + ": " + e.Message.Replace("\n", " ").Replace("\r", "") + ")");
        }
    }
}
