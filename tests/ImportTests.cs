/*
 * Imports CSV text files through Import.ImportTextFile into a DataBase kept in a temporary file,
 * then checks both the rows that land and what stays after failed imports. PeopleTable gives each
 * test the same starting state of one row, so every count below is that row plus whatever was
 * imported.
 */
using System;
using System.IO;
using SQLiteNET;
using SQLiteNETUtilities;
using Xunit;

namespace SYMENIA.Tests
{
    /// <summary>
    /// Import.ImportTextFile through ODBC's text driver (the stand-in that odbcinst.ini in the
    /// build folder names, found through ODBCSYSINI) into the real DataBase.
    /// </summary>
    public class ImportTests
    {
        /// <summary>
        /// Every test starts from this single row, so a count of 1 after an import means nothing
        /// was added, and 2 or 3 means one or two rows landed.
        /// </summary>
        private static DataBase PeopleTable()
        {
            var db = new DataBase(SQLiteNETTests.TempFile("import.db"));
            db.ExecuteNonQuery("create table People (Login text, Remark text)");
            db.ExecuteNonQuery("insert into People values ('root', 'there before')");
            return db;
        }

        [Fact]
        public void RowsLandWithQuotesAndNulls()
        {
            string file = SQLiteNETTests.TempFile("people.csv");
            // Name maps to Login and Note to Remark; ann's note is quoted and holds a comma and
            // doubled quotes, which must come back as one pair of quotes, while bob's note is
            // empty and must arrive as DBNull rather than an empty string.
            File.WriteAllText(file, "Name,Note\nann,\"O'Brien, \"\"the\"\" one\"\nbob,\n");
            DataBase db = PeopleTable();
            Import.ImportTextFile(ref db, file, "People", "Login", "Name", "Remark", "Note");
            db.Execute("select * from People order by Login");
            // Ordered by Login the rows are ann, bob, root, so row 0 is ann and row 1 is bob.
            Assert.Equal(3, db.DataTable.Rows.Count);
            Assert.Equal("O'Brien, \"the\" one", db.DataTable.Rows[0]["Remark"]);
            Assert.Equal("bob", db.DataTable.Rows[1]["Login"]);
            Assert.Equal(DBNull.Value, db.DataTable.Rows[1]["Remark"]);
            db.Close();
        }

        [Fact]
        public void AFailedImportLeavesTheTable()
        {
            DataBase db = PeopleTable();
            // A file that does not exist fails before any row is written, and the count of 1 shows
            // the original row survives.
            var ex = Assert.Throws<Exception>(() => Import.ImportTextFile(ref db, SQLiteNETTests.TempFile("none.csv"), "People", "Login", "Name"));
            Assert.StartsWith("Error importing text file: ", ex.Message);
            Assert.Equal("1", db.ExecuteScalar("select count(*) from People"));

            // an insert that fails rolls back too, and the next import starts its own transaction
            string file = SQLiteNETTests.TempFile("people.csv");
            File.WriteAllText(file, "Name\nann\n");
            // Table Nobody does not exist, so the insert fails after the file was read; the
            // following import into People must then succeed on its own, taking the count from 1
            // to 2.
            ex = Assert.Throws<Exception>(() => Import.ImportTextFile(ref db, file, "Nobody", "Login", "Name"));
            Assert.StartsWith("Error importing text file: ", ex.Message);
            Import.ImportTextFile(ref db, file, "People", "Login", "Name");
            Assert.Equal("2", db.ExecuteScalar("select count(*) from People"));
            db.Close();
        }
    }
}
