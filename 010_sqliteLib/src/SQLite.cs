/*
 * Wraps one SQLite database file, opening a new connection for each call and closing it before
 * returning. The constructor stores the path and password, and if the file was not there yet, it
 * runs the given statements to set it up. Every other database method first checks that the file
 * exists and returns an empty or zero result if it doesn't. The query methods run the SQL text
 * they are given, read every row, and flatten the chosen columns into strings, joining several
 * columns with "|". The two ID generators draw random characters from a table the constructor
 * builds.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data.SQLite;
using System.IO;

namespace sqliteLib
{
    public class SQLite
    {
        /// <summary>
        /// Recomputed from File.Exists at the start of every method, so it only reflects the most
        /// recent check, not the state when the object was built.
        /// </summary>
        private bool isDatabaseNewSetup;
        /// <summary>
        /// Path of the database file, used both for the existence check and as the connection
        /// string's Data Source; since it is public, changing it redirects all later calls.
        /// </summary>
        public string DBForm;
        /// <summary>
        /// An empty password means SetPassword is never called, so the file is opened without a
        /// key.
        /// </summary>
        private string password;
        /// <summary>
        /// Shared scratch field holding the statement last run by the constructor or
        /// ExecSqlCommand.
        /// </summary>
        private string sqlStatement;
        /// <summary>
        /// Character pool for the ID generators: 26 lowercase letters, 10 digits, three symbols and
        /// 26 uppercase letters, 65 characters in all.
        /// </summary>
        private string stringOfChars;
        private char[] arrayOfChars;

        public SQLite(string db, string pwd, ArrayList sql)
        {
            // Replaced two lines below by the string's own characters, so the table's length
            // always comes from the string.
            arrayOfChars = new char[61];
            DBForm = db;
            password = pwd;
            stringOfChars = "abcdefghijklmnopqrstuvwxyz1234567890@_-ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            arrayOfChars = stringOfChars.ToCharArray();
            // Checked before Open on purpose, because opening the connection below creates a
            // missing file, after which it would look like an existing database.
            isDatabaseNewSetup = !File.Exists(DBForm);
            SQLiteCommand sqliteComm;
            SQLiteConnection sqliteConn = new SQLiteConnection();
            sqliteComm = new SQLiteCommand();
            sqliteConn.ConnectionString = "Data Source=" + DBForm + ";";
            // CompareString with false does a binary comparison, so any non-empty password, even
            // one of spaces, is applied before the connection opens.
            if (Operators.CompareString(password, "", false) != 0)
            {
                sqliteConn.SetPassword(password);
            }
            sqliteConn.Open();
            IEnumerator enumerator = null;
            // Setup statements run only when the file was just created; for an existing database
            // the list is ignored entirely.
            if (isDatabaseNewSetup)
            {
                try
                {
                    // Statements run one at a time in list order, each on a new command; an
                    // exception stops the loop, so the earlier statements stay applied and the
                    // later ones never run.
                    for (enumerator = sql.GetEnumerator(); enumerator.MoveNext();)
                    {
                        // Each list element is converted to its string form, so items that are not
                        // strings are still sent as SQL text.
                        sqlStatement = Conversions.ToString(enumerator.Current);
                        sqliteComm = sqliteConn.CreateCommand();
                        sqliteComm.CommandText = sqlStatement;
                        sqliteComm.ExecuteNonQuery();
                    }
                }
                finally
                {
                    if (enumerator is IDisposable)
                    {
                        (enumerator as IDisposable).Dispose();
                    }
                }
            }
            sqliteComm.Dispose();
            sqliteConn.Close();
        }

        /// <summary>
        /// Runs each statement in order and returns true; returns false without running anything
        /// when the file is missing, so unlike the constructor it never creates the database.
        /// </summary>
        public bool ExecSqlCommand(ArrayList sql)
        {
            isDatabaseNewSetup = !File.Exists(DBForm);
            SQLiteCommand sqliteComm;
            SQLiteConnection sqliteConn;
            IEnumerator enumerator = null;
            if (!isDatabaseNewSetup)
            {
                sqliteConn = new SQLiteConnection();
                sqliteComm = new SQLiteCommand();
                sqliteConn.ConnectionString = "Data Source=" + DBForm + ";";
                if (Operators.CompareString(password, "", false) != 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                try
                {
                    for (enumerator = sql.GetEnumerator(); enumerator.MoveNext();)
                    {
                        sqlStatement = Conversions.ToString(enumerator.Current);
                        sqliteComm = sqliteConn.CreateCommand();
                        sqliteComm.CommandText = sqlStatement;
                        sqliteComm.ExecuteNonQuery();
                    }
                }
                finally
                {
                    if (enumerator is IDisposable)
                    {
                        (enumerator as IDisposable).Dispose();
                    }
                }
                sqliteComm.Dispose();
                sqliteConn.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts the rows that query s returns by stepping the reader to the end; returns 0 for no
        /// rows or a missing file.
        /// </summary>
        public int GetNumberOfRecords(string s, string f)
        {
            int records = 0;
            isDatabaseNewSetup = !File.Exists(DBForm);
            if (!isDatabaseNewSetup)
            {
                string value;
                SQLiteCommand sqliteComm;
                SQLiteConnection sqliteConn = new SQLiteConnection();
                sqliteComm = new SQLiteCommand();
                sqliteConn.ConnectionString = "Data Source=" + DBForm + ";";
                if (Operators.CompareString(password, "", false) != 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteComm = sqliteConn.CreateCommand();
                sqliteComm.CommandText = s;
                SQLiteDataReader reader = sqliteComm.ExecuteReader();
                value = "";
                while (reader.Read())
                {
                    // Column f is read on every row, so a name that is not in the result raises an
                    // exception even though only the count is returned.
                    value = reader[f].ToString();
                    records += 1;
                }
                reader.Close();
                sqliteComm.Dispose();
                sqliteConn.Close();
                return records;
            }
            return records;
        }

        /// <summary>
        /// Returns column f of the last row the reader produces, so which record counts as latest
        /// depends entirely on the ORDER BY in s; e.g. rows with f values "a", "b", "c" give "c".
        /// No rows or no file gives "".
        /// </summary>
        public string GetLatestRecord(string s, string f)
        {
            isDatabaseNewSetup = !File.Exists(DBForm);
            if (!isDatabaseNewSetup)
            {
                string value;
                SQLiteCommand sqliteComm;
                SQLiteConnection sqliteConn = new SQLiteConnection();
                sqliteComm = new SQLiteCommand();
                sqliteConn.ConnectionString = "Data Source=" + DBForm + ";";
                if (Operators.CompareString(password, "", false) != 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteComm = sqliteConn.CreateCommand();
                sqliteComm.CommandText = s;
                SQLiteDataReader reader = sqliteComm.ExecuteReader();
                value = "";
                while (reader.Read())
                {
                    value = reader[f].ToString();
                }
                reader.Close();
                sqliteComm.Dispose();
                sqliteConn.Close();
                return value;
            }
            return "";
        }

        /// <summary>
        /// Returns column f of every row as a string, in reader order; the finally block closes the
        /// reader, command and connection even if reading fails partway.
        /// </summary>
        public ArrayList GetRecords(string s, string f)
        {
            ArrayList result = new ArrayList();
            isDatabaseNewSetup = !File.Exists(DBForm);
            if (!isDatabaseNewSetup)
            {
                SQLiteCommand sqliteComm;
                SQLiteConnection sqliteConn = new SQLiteConnection();
                sqliteComm = new SQLiteCommand();
                sqliteConn.ConnectionString = "Data Source=" + DBForm + ";";
                if (Operators.CompareString(password, "", false) != 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteComm = sqliteConn.CreateCommand();
                sqliteComm.CommandText = s;
                SQLiteDataReader reader = sqliteComm.ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        result.Add(reader[f].ToString());
                    }
                }
                finally
                {
                    reader.Close();
                    sqliteComm.Dispose();
                    sqliteConn.Close();
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// Builds one string per row from the columns named in f, in the list's order, joined by
        /// "|"; e.g. f = {"id","name"} and a row (7, "Ann") give "7|Ann". An empty f gives "" for
        /// each row.
        /// </summary>
        public ArrayList GetRecords(string s, ArrayList f)
        {
            string rec;
            ArrayList records = new ArrayList();
            isDatabaseNewSetup = !File.Exists(DBForm);
            SQLiteCommand sqliteComm;
            SQLiteConnection sqliteConn;
            SQLiteDataReader reader;
            IEnumerator enumerator = null;
            if (!isDatabaseNewSetup)
            {
                sqliteConn = new SQLiteConnection();
                sqliteComm = new SQLiteCommand();
                sqliteConn.ConnectionString = "Data Source=" + DBForm + ";";
                if (Operators.CompareString(password, "", false) != 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteComm = sqliteConn.CreateCommand();
                sqliteComm.CommandText = s;
                reader = sqliteComm.ExecuteReader();
                while (reader.Read())
                {
                    rec = "";
                    int count = 0;
                    try
                    {
                        for (enumerator = f.GetEnumerator(); enumerator.MoveNext();)
                        {
                            string cres = Conversions.ToString(enumerator.Current);
                            // Comparing the position with f.Count - 1 leaves off the separator
                            // after the last column.
                            if (count == checked(f.Count - 1))
                            {
                                rec = rec + reader[cres].ToString();
                            }
                            else
                            {
                                rec = rec + reader[cres].ToString() + "|";
                            }
                            count += 1;
                        }
                    }
                    finally
                    {
                        if (enumerator is IDisposable)
                        {
                            (enumerator as IDisposable).Dispose();
                        }
                    }
                    records.Add(rec);
                }
                reader.Close();
                sqliteComm.Dispose();
                sqliteConn.Close();
                return records;
            }
            return records;
        }

        /// <summary>
        /// Joins every column except the first (ordinal 0) with "|"; e.g. for SELECT id, name, age
        /// a row (1, "Ann", 30) gives "Ann|30". A one-column result makes the loop run zero times,
        /// so each row becomes "".
        /// </summary>
        public ArrayList GetRecords(string s)
        {
            string rec;
            ArrayList records = new ArrayList();
            isDatabaseNewSetup = !File.Exists(DBForm);
            if (!isDatabaseNewSetup)
            {
                SQLiteCommand sqliteComm;
                SQLiteConnection sqliteConn = new SQLiteConnection();
                sqliteComm = new SQLiteCommand();
                sqliteConn.ConnectionString = "Data Source=" + DBForm + ";";
                if (Operators.CompareString(password, "", false) != 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteComm = sqliteConn.CreateCommand();
                sqliteComm.CommandText = s;
                SQLiteDataReader reader = sqliteComm.ExecuteReader();
                int fieldCount = reader.FieldCount;
                while (reader.Read())
                {
                    rec = "";
                    int j = 1;
                    int i = checked(fieldCount - 1);
                    for (int count = j; count <= i; count += 1)
                    {
                        // Each value is fetched by the column's name, taken from its ordinal,
                        // rather than by the ordinal itself.
                        string cres = reader.GetName(count);
                        if (count == checked(fieldCount - 1))
                        {
                            rec = rec + reader[cres].ToString();
                        }
                        else
                        {
                            rec = rec + reader[cres].ToString() + "|";
                        }
                    }
                    records.Add(rec);
                }
                reader.Close();
                sqliteComm.Dispose();
                sqliteConn.Close();
                return records;
            }
            return records;
        }

        /// <summary>
        /// Same as GetRecords(string) but starts at ordinal 0, so the row (1, "Ann", 30) gives
        /// "1|Ann|30".
        /// </summary>
        public ArrayList GetRecordsFirstFieldIncluded(string s)
        {
            string rec;
            ArrayList result = new ArrayList();
            isDatabaseNewSetup = !File.Exists(DBForm);
            if (!isDatabaseNewSetup)
            {
                SQLiteCommand sqliteComm;
                SQLiteConnection sqliteConn = new SQLiteConnection();
                sqliteComm = new SQLiteCommand();
                sqliteConn.ConnectionString = "Data Source=" + DBForm + ";";
                if (Operators.CompareString(password, "", false) != 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteComm = sqliteConn.CreateCommand();
                sqliteComm.CommandText = s;
                SQLiteDataReader reader = sqliteComm.ExecuteReader();
                int fieldCount = reader.FieldCount;
                while (reader.Read())
                {
                    rec = "";
                    int j = 0;
                    int i = checked(fieldCount - 1);
                    for (int count = j; count <= i; count += 1)
                    {
                        string cres = reader.GetName(count);
                        if (count == checked(fieldCount - 1))
                        {
                            rec = rec + reader[cres].ToString();
                        }
                        else
                        {
                            rec = rec + reader[cres].ToString() + "|";
                        }
                    }
                    result.Add(rec);
                }
                reader.Close();
                sqliteComm.Dispose();
                sqliteConn.Close();
                return result;
            }
            return result;
        }

        /// <summary>
        /// FieldCount is available as soon as ExecuteReader returns, so the column count is read
        /// without stepping through any rows; a missing file gives 0.
        /// </summary>
        public int GetNumberOfCols(string s)
        {
            int result = 0;
            isDatabaseNewSetup = !File.Exists(DBForm);
            if (!isDatabaseNewSetup)
            {
                SQLiteCommand sqliteComm;
                SQLiteConnection sqliteConn = new SQLiteConnection();
                sqliteComm = new SQLiteCommand();
                sqliteConn.ConnectionString = "Data Source=" + DBForm + ";";
                if (Operators.CompareString(password, "", false) != 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteComm = sqliteConn.CreateCommand();
                sqliteComm.CommandText = s;
                SQLiteDataReader reader = sqliteComm.ExecuteReader();
                result = reader.FieldCount;
                reader.Close();
                sqliteComm.Dispose();
                sqliteConn.Close();
                return result;
            }
            return result;
        }

        /// <summary>
        /// Returns the zero-based ordinal of column c in the result of s; GetOrdinal throws for a
        /// name that is not there. The 0 returned for a missing file looks the same as a match on
        /// the first column.
        /// </summary>
        public int GetIndexOfCol(string s, string c)
        {
            int result = 0;
            isDatabaseNewSetup = !File.Exists(DBForm);
            if (!isDatabaseNewSetup)
            {
                SQLiteCommand sqliteComm;
                SQLiteConnection sqliteConn = new SQLiteConnection();
                sqliteComm = new SQLiteCommand();
                sqliteConn.ConnectionString = "Data Source=" + DBForm + ";";
                if (Operators.CompareString(password, "", false) != 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteComm = sqliteConn.CreateCommand();
                sqliteComm.CommandText = s;
                SQLiteDataReader reader = sqliteComm.ExecuteReader();
                result = reader.GetOrdinal(c);
                reader.Close();
                sqliteComm.Dispose();
                sqliteConn.Close();
                return result;
            }
            return result;
        }

        /// <summary>
        /// Returns the column names separated by commas, skipping the first column; e.g. id, name,
        /// age gives upper = 1, the loop adds "name," and the last step appends "age", giving
        /// "name,age".
        /// </summary>
        public string GetNameOfCols(string s)
        {
            string result = "";
            int count = 0;
            isDatabaseNewSetup = !File.Exists(DBForm);
            if (!isDatabaseNewSetup)
            {
                SQLiteCommand sqliteComm;
                SQLiteConnection sqliteConn = new SQLiteConnection();
                sqliteComm = new SQLiteCommand();
                sqliteConn.ConnectionString = "Data Source=" + DBForm + ";";
                if (Operators.CompareString(password, "", false) != 0)
                {
                    sqliteConn.SetPassword(password);
                }
                sqliteConn.Open();
                sqliteComm = sqliteConn.CreateCommand();
                sqliteComm.CommandText = s;
                SQLiteDataReader reader = sqliteComm.ExecuteReader();
                int fieldCount = reader.FieldCount;
                int upper = checked(fieldCount - 2);
                for (count = 1; count <= upper; count += 1)
                {
                    result = result + reader.GetName(count) + ",";
                }
                // Always appends the last column's name; with a single column the loop is skipped
                // and this yields that column, e.g. "id". With no columns, fieldCount - 1 is -1
                // and GetName throws.
                result = result + reader.GetName(checked(fieldCount - 1));
                reader.Close();
                sqliteComm.Dispose();
                sqliteConn.Close();
                return result;
            }
            return result;
        }

        /// <summary>
        /// Builds a 32-character string of characters drawn from the table, one random draw per
        /// character.
        /// </summary>
        public string CreateUniqueID()
        {
            int rndNum;
            string rndChars = "";
            rndNum = 0;
            // Reseeds the Visual Basic generator from the system timer on every call.
            Microsoft.VisualBasic.VBMath.Randomize();
            for (int i = 0; i <= 31; i += 1)
            {
                // Rnd is in [0, 1), so the scaled value lies in [0, 64) and rounds to an index
                // from 0 to 64; e.g. 0.5 gives 32, which is '7'. Rounding gives the first and last
                // characters only about half the range of the others, so they come up about half
                // as often.
                rndNum = checked((int)Math.Round(Microsoft.VisualBasic.VBMath.Rnd() * (arrayOfChars.Length - 1)));
                rndChars = rndChars + Conversions.ToString(arrayOfChars[rndNum]);
            }
            return rndChars;
        }

        /// <summary>
        /// Builds an 8-character string by the same weighted draw and reseeding as CreateUniqueID.
        /// </summary>
        public string CreateShortID()
        {
            int rndNum;
            string rndChars = "";
            rndNum = 0;
            Microsoft.VisualBasic.VBMath.Randomize();
            for (int i = 0; i <= 7; i += 1)
            {
                rndNum = checked((int)Math.Round(Microsoft.VisualBasic.VBMath.Rnd() * (arrayOfChars.Length - 1)));
                rndChars = rndChars + Conversions.ToString(arrayOfChars[rndNum]);
            }
            return rndChars;
        }
    }
}
