/*
 * Checks the SQLiteNETUtilities helpers. Scripting builds tables and indexes from a text
 * definition, which it can take as a string, a file path or an embedded resource name, and
 * AddFieldSQL adds a column to a table without losing its rows. Encoding turns binary data into a
 * string that holds no zero byte, and back again. Objects reads sqlite_master so each test can
 * compare the schema that was made. In the definitions used here, the first line names the table
 * and each later line is a column and its type, and a leading * gives that column an index named
 * Table_Column.
 */
using System;
using System.IO;
using SQLiteNET;
using SQLiteNETUtilities;
using Xunit;

namespace SYMENIA.Tests
{
    public class SQLiteNETUtilitiesTests
    {
        static string[] Objects(DataBase db, string type)
        {
            // Names are sorted so the result can be compared as a whole array.
            db.Execute("select name from sqlite_master where type = '" + type + "' order by name");
            var names = new string[db.DataTable.Rows.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = (string)db.DataTable.Rows[i]["name"];
            return names;
        }

        [Fact]
        public void TablesFromTextFileAndResource()
        {
            string definitionFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Tables.txt");
            // The same Tables.txt is applied three ways, each to a new database, and every way
            // must give the same tables and indexes.
            foreach (var create in new Action<DataBase>[] {
                db => Scripting.CreateTablesFromDefinition(ref db, File.ReadAllText(definitionFile)),
                db => Scripting.CreateTablesFromDefinitionFile(ref db, definitionFile),
                db => Scripting.CreateTablesFromEmbeddedDefinitionFile(ref db, "Tables.txt") })
            {
                var db = new DataBase(SQLiteNETTests.TempFile("s.db"));
                create(db);
                Assert.Equal(new[] { "Folder", "Project" }, Objects(db, "table"));
                Assert.Equal(new[] { "Folder_ProjectId", "Project_ProjectId" }, Objects(db, "index"));
                db.Execute("select sql from sqlite_master where name = 'Project'");
                // The create statement SQLite stored for Project must not contain "indexed".
                Assert.DoesNotContain("indexed", (string)db.DataTable.Rows[0]["sql"]);
                db.Close();
            }

            var other = new DataBase(SQLiteNETTests.TempFile("m.db"));
            // A missing file fails with a plain Exception saying it does not exist, and a table
            // name with a space is refused the same way.
            var ex = Assert.Throws<Exception>(() => Scripting.CreateTablesFromDefinitionFile(ref other, "/nowhere/Tables.txt"));
            Assert.Contains("does not exist", ex.Message);
            Assert.Throws<Exception>(() => Scripting.CreateTablesFromDefinition(ref other, "Bad Name\nA text\n"));
        }

        [Fact]
        public void AddFieldKeepsRows()
        {
            var db = new DataBase(SQLiteNETTests.TempFile("f.db"));
            // a column type with its own parentheses
            Scripting.CreateTablesFromDefinition(ref db, "Project\n*ProjectId integer primary key\nName varchar(20)\n");
            db.ExecuteNonQuery("insert into Project (Name) values ('alpha')");
            db.ExecuteNonQuery(Scripting.AddFieldSQL(db, "Project", "Owner text"));
            db.Execute("select * from Project");
            Assert.Equal("alpha", db.DataTable.Rows[0]["Name"]);
            // After the column is added, the old row keeps its Name and the new Owner reads as an
            // empty string, and the ProjectId index is still there.
            Assert.Equal("", db.DataTable.Rows[0]["Owner"]);
            Assert.Equal(new[] { "Project_ProjectId" }, Objects(db, "index"));
            db.Close();
        }

        [Fact]
        public void CStringRoundTrip()
        {
            // Taking i*7 as a byte covers many values, zero among them at i=0 and again at i=256,
            // where 1792 is 7 times 256.
            var data = new byte[300];
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)(i * 7);
            var text = SQLiteNETUtilities.Encoding.BinaryToString(data, data.Length);
            // The encoded text holds no zero byte, so it can pass where a zero-terminated string
            // is expected.
            Assert.DoesNotContain((byte)0, text.GetBytes());
            // The buffer has one spare byte, and StringToBinary returns how many bytes it wrote,
            // which must equal the original 300.
            var back = new byte[data.Length + 1];
            int n = SQLiteNETUtilities.Encoding.StringToBinary(text, ref back);
            Assert.Equal(data.Length, n);
            Array.Resize(ref back, n);
            Assert.Equal(data, back);
        }
    }
}
