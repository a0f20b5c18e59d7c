/*
 * Checks the SQLiteNET wrapper against real database files. Each test opens a DataBase on a new
 * path from TempFile, runs statements through ExecuteNonQuery, Execute, ExecuteScalar or vmPrintf,
 * and then closes it. Execute leaves its rows in db.DataTable, where integer columns compare as
 * strings such as "1" and SQL null comes back as DBNull. The tests pin down row events, column
 * naming over joins, change counts and error codes. The static sqlite_libversion and
 * sqlite_libencoding calls are checked without opening a database.
 */
using System;
using System.Data;
using System.IO;
using SQLiteNET;
using Xunit;

namespace SYMENIA.Tests
{
    public class SQLiteNETTests
    {
        /// <summary>
        /// Each call makes its own directory under the system temp folder, named by a GUID in "N"
        /// format (32 hex digits, no dashes), so no two tests share a database file;
        /// SQLiteNETUtilitiesTests uses it too.
        /// </summary>
        internal static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "symenia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void CreateInsertSelect()
        {
            var db = new DataBase(TempFile("a.db"));
            db.ExecuteNonQuery("create table User (UserId integer primary key, Name text, Note text)");
            db.ExecuteNonQuery("insert into User (Name, Note) values ('root', null)");
            db.ExecuteNonQuery("insert into User (Name, Note) values ('ann', 'x')");
            // UserId is the integer primary key, so Last_Insert_Rowid reports 2 for the second
            // row, while Changes counts only the latest insert, hence 1.
            Assert.Equal(2, db.Last_Insert_Rowid());
            Assert.Equal(1, db.Changes);

            db.Execute("select * from User order by UserId");
            Assert.Equal(2, db.DataTable.Rows.Count);
            Assert.Equal("1", db.DataTable.Rows[0]["UserId"]);
            Assert.Equal("root", db.DataTable.Rows[0]["Name"]);
            // The null Note comes back as DBNull.Value, not as null or an empty string.
            Assert.Equal(DBNull.Value, db.DataTable.Rows[0]["Note"]);

            db.Execute("select User.UserId, Name from User where Name = 'ann'");
            // A qualified column in the select list keeps its qualifier as the key, "User.UserId",
            // while the unqualified Name stays plain.
            Assert.Equal("2", db.DataTable.Rows[0]["User.UserId"]);

            // a "*" over a join names its columns Table.Column, as SQLite 2 did; over one table, plain
            db.ExecuteNonQuery("create table Folder (FolderId integer primary key, UserId)");
            db.ExecuteNonQuery("insert into Folder (UserId) values (2)");
            db.Execute("select Folder.*, Editor.Name from Folder left outer join User Editor on Editor.UserId=Folder.UserId");
            Assert.Equal("1", db.DataTable.Rows[0]["Folder.FolderId"]);
            Assert.Equal("ann", db.DataTable.Rows[0]["Editor.Name"]);
            // An alias takes the place of the Table.Column naming even across a join.
            db.Execute("select distinct Folder.UserId as UserId from Folder inner join User on User.UserId=Folder.UserId");
            Assert.Equal("2", db.DataTable.Rows[0]["UserId"]);
            // A subquery is not a join, so Folder.* here gives plain column names.
            db.Execute("select Folder.* from Folder where FolderId in (select UserId from User)");
            Assert.Equal("2", db.DataTable.Rows[0]["UserId"]);

            db.ExecuteNonQuery("update User set Note = 'y'");
            // With no where clause the update touches both rows, so Changes is 2.
            Assert.Equal(2, db.Changes);

            // A missing table raises SQLiteException carrying the SQLITE_ERROR code, with the
            // table name in its message.
            var ex = Assert.Throws<SQLiteException>(() => db.Execute("select * from Nowhere"));
            Assert.Equal((int)SQLITE_RESULTS.SQLITE_ERROR, ex.ErrorCode);
            Assert.Contains("Nowhere", ex.Message);
            db.Close();
        }

        [Fact]
        public void RowEventsAndScalar()
        {
            var db = new DataBase(TempFile("b.db"));
            db.ExecuteNonQuery("create table T (A, B)");
            // All three statements in the one string run, so T ends up with three rows.
            db.ExecuteNonQuery("insert into T values (1, 'one'); insert into T values (2, 'two'); insert into T values (3, 'three')");
            var seen = new System.Collections.Generic.List<string>();
            db.OnNewRow += (count, row) => seen.Add(count + ":" + row["B"]);
            // EVENTS raises OnNewRow once per row with a count starting at 1, and NODATATABLE
            // leaves DataTable unfilled.
            db.Execute("select * from T order by A", DB_EVENT_MODE.EVENTS, DB_DATA_TABLE_MODE.NODATATABLE);
            Assert.Equal(new[] { "1:one", "2:two", "3:three" }, seen);

            // Rows A=2 and A=3 both match, but ExecuteScalar returns only the first column of the
            // first row, which the order by makes "two".
            Assert.Equal("two", db.ExecuteScalar("select B from T where A >= 2 order by A"));
            // A query that matches no row gives null.
            Assert.Null(db.ExecuteScalar("select B from T where A > 9"));
            // The handler is still attached, yet seen did not grow, so the ExecuteScalar calls did
            // not raise OnNewRow.
            Assert.Equal(3, seen.Count);
            // the interrupted scalar query leaves the connection usable
            Assert.Equal("3", db.ExecuteScalar("select count(*) from T"));
            db.Close();
        }

        [Fact]
        public void VmPrintfQuotesValues()
        {
            var db = new DataBase(TempFile("c.db"));
            // %s is inserted as it stands, %q doubles single quotes inside quotes written in the
            // format, %Q adds its own quotes and turns null into NULL, and %% gives one percent
            // sign, as the expected string shows.
            string sql = db.vmPrintf("insert into T values (%s, '%q', %Q, %Q, '%s') -- 100%%", "7", "O'Brien", "x'y", null, "plain");
            Assert.Equal("insert into T values (7, 'O''Brien', 'x''y', NULL, 'plain') -- 100%", sql);
            db.Close();
        }

        [Fact]
        public void LibraryVersionAndEncoding()
        {
            // These are static calls and need no database.
            Assert.Matches(@"^\d+\.\d+", DataBase.sqlite_libversion());
            Assert.Equal("UTF-8", DataBase.sqlite_libencoding());
        }
    }
}
