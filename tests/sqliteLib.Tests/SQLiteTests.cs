using System;
using System.Collections;
using System.IO;
using sqliteLib;
using Xunit;

namespace sqliteLib.Tests
{
    public class SQLiteTests : IDisposable
    {
        private const string All = "SELECT id, name, age FROM people ORDER BY id";
        private readonly string file = Path.Combine(Path.GetTempPath(), "sqliteLib-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly string missing = Path.Combine(Path.GetTempPath(), "sqliteLib-" + Guid.NewGuid().ToString("N") + ".db");

        private SQLite Create()
        {
            return new SQLite(file, "", new ArrayList
            {
                "CREATE TABLE people (id INTEGER PRIMARY KEY, name TEXT, age INTEGER)",
                "INSERT INTO people (name, age) VALUES ('Ann', 30)",
                "INSERT INTO people (name, age) VALUES ('Bob', 41)"
            });
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void SetupRunsOnNewFileOnly()
        {
            Create();
            SQLite again = Create();
            Assert.Equal(2, again.GetNumberOfRecords(All, "id"));
        }

        [Fact]
        public void ExecSqlCommandAppliesStatementsInOrder()
        {
            SQLite db = Create();
            Assert.True(db.ExecSqlCommand(new ArrayList { "INSERT INTO people (name, age) VALUES ('Cy', 25)", "UPDATE people SET age = 26 WHERE name = 'Cy'" }));
            Assert.Equal("26", db.GetLatestRecord(All, "age"));
        }

        [Fact]
        public void ExecSqlCommandStopsAtFailingStatementKeepingEarlierOnes()
        {
            SQLite db = Create();
            Assert.ThrowsAny<Exception>(() => db.ExecSqlCommand(new ArrayList { "INSERT INTO people (name, age) VALUES ('Cy', 25)", "INSERT INTO nowhere VALUES (1)", "DELETE FROM people" }));
            Assert.Equal(3, db.GetNumberOfRecords(All, "id"));
        }

        [Fact]
        public void CountAndLatestRecord()
        {
            SQLite db = Create();
            Assert.Equal(2, db.GetNumberOfRecords(All, "id"));
            Assert.Equal("Bob", db.GetLatestRecord(All, "name"));
            Assert.Equal(0, db.GetNumberOfRecords(All + " LIMIT 0", "id"));
            Assert.Equal("", db.GetLatestRecord(All + " LIMIT 0", "name"));
            Assert.ThrowsAny<Exception>(() => db.GetNumberOfRecords(All, "nosuch"));
        }

        [Fact]
        public void GetRecordsByOneField()
        {
            Assert.Equal(new object[] { "Ann", "Bob" }, Create().GetRecords(All, "name").ToArray());
        }

        [Fact]
        public void GetRecordsByFieldListJoinsWithBar()
        {
            SQLite db = Create();
            Assert.Equal(new object[] { "30|Ann", "41|Bob" }, db.GetRecords(All, new ArrayList { "age", "name" }).ToArray());
            Assert.Equal(new object[] { "", "" }, db.GetRecords(All, new ArrayList()).ToArray());
        }

        [Fact]
        public void GetRecordsSkipsFirstColumnAndFirstFieldIncludedKeepsIt()
        {
            SQLite db = Create();
            Assert.Equal(new object[] { "Ann|30", "Bob|41" }, db.GetRecords(All).ToArray());
            Assert.Equal(new object[] { "1|Ann|30", "2|Bob|41" }, db.GetRecordsFirstFieldIncluded(All).ToArray());
        }

        [Fact]
        public void ColumnHelpers()
        {
            SQLite db = Create();
            Assert.Equal(3, db.GetNumberOfCols(All));
            Assert.Equal(2, db.GetIndexOfCol(All, "age"));
            Assert.Equal("name,age", db.GetNameOfCols(All));
            Assert.Equal("id", db.GetNameOfCols("SELECT id FROM people"));
            Assert.Equal(-1, db.GetIndexOfCol(All, "nosuch"));
        }

        [Fact]
        public void MissingFileGivesEmptyResults()
        {
            Create();
            SQLite db = new SQLite(file, "", new ArrayList());
            db.DBForm = missing;
            Assert.False(db.ExecSqlCommand(new ArrayList { "CREATE TABLE x (y)" }));
            Assert.Equal(0, db.GetNumberOfRecords(All, "id"));
            Assert.Equal("", db.GetLatestRecord(All, "id"));
            Assert.Empty(db.GetRecords(All, "id"));
            Assert.Empty(db.GetRecords(All, new ArrayList { "id" }));
            Assert.Empty(db.GetRecords(All));
            Assert.Empty(db.GetRecordsFirstFieldIncluded(All));
            Assert.Equal(0, db.GetNumberOfCols(All));
            Assert.Equal(0, db.GetIndexOfCol(All, "id"));
            Assert.Equal("", db.GetNameOfCols(All));
            Assert.False(File.Exists(missing));
        }

        [Fact]
        public void IdsHaveTheirLengthAndAlphabet()
        {
            SQLite db = Create();
            const string alphabet = "abcdefghijklmnopqrstuvwxyz1234567890@_-ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string id = db.CreateUniqueID();
            string shortId = db.CreateShortID();
            Assert.Equal(32, id.Length);
            Assert.Equal(8, shortId.Length);
            Assert.All((id + shortId).ToCharArray(), c => Assert.Contains(c, alphabet));
        }

        [Fact]
        public void PasswordIsRefusedWithoutTheEncryptionExtension()
        {
            Assert.ThrowsAny<Exception>(() => new SQLite(file, "secret", new ArrayList { "CREATE TABLE t (x)" }));
        }
    }
}
