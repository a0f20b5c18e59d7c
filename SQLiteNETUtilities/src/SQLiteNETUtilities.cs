using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;
using System.Data;
using System.Data.Odbc;

using SQLiteNET;

namespace SQLiteNETUtilities
{
    /// <summary>
    /// Scripting generates SQLite database tables from schema definition files
    /// </summary>

    public static class Scripting
    {

        /// <summary>
        /// Create sqlite tables from a text definition.
        /// </summary>
        /// <param name="db">The database object</param>
        /// <param name="strDefinition">The definition - a table name line followed by one column definition per line, with a blank line ending each table.</param>

        public static void CreateTablesFromDefinition(ref DataBase db, string strDefinition)
        {
            var readfile = new StringReader(strDefinition);

            string strLine, strTable, strIndex, strIndexName;
            string currentTable = "";

            strTable = "";
            strIndex = "";
            strIndexName = "";

            var indexes = new List<string>();

            strLine = readfile.ReadLine();
            while (strLine != null)
            {
                // Allow end of line comments preceded by a single '

                if (strLine.IndexOf("'") != -1)
                {
                    strLine = strLine.Substring(0, strLine.IndexOf("'"));
                }

                // Allow all sorts of white space padding

                strLine = strLine.Trim();
                strLine = strLine.Replace("\t", " ");

                if (currentTable == "" && strLine != "")
                {
                    // We're starting a new table definition - the table name better be valid and we need to know what it is.

                    if (strLine.IndexOf(" ") != -1)
                        throw new Exception("Error: Table name contains character ' ': " + strLine);
                    currentTable = strLine;
                    indexes.Clear();

                    strTable = "create table " + currentTable + " (";

                    // After the table name must come the column name, data type, constraints (this is left completely up to the implementer).
                }

                else if (currentTable != "")
                {
                    if (strLine != "")
                    {
                        // If the column name starts with a '*', it'll be indexed.

                        if (strLine.Substring(0, 1) == "*")
                        {
                            strLine = strLine.Substring(1);

                            string[] pieces = strLine.Split(' ');
                            strIndexName = pieces[0];

                            strIndex = "create index " + currentTable + "_" + strIndexName + " on " + currentTable + "(" + strIndexName + ")";
                            indexes.Add(strIndex);
                        }

                        // Add this table column to the overall SQL statement to create this table.

                        strTable += strLine + ",";
                    }

                    else
                    {
                        // A blank row signifies the end of this table description

                        strTable = strTable.Trim(",".ToCharArray()) + ");";


                        db.ExecuteNonQuery(strTable);

                        foreach (string index in indexes)
                            db.ExecuteNonQuery(index);
                        currentTable = "";
                    }
                }

                // Get the next line of text and keep going.

                strLine = readfile.ReadLine();
            }
            if (currentTable != "")
            {
                strTable = strTable.Trim(",".ToCharArray()) + ");";


                db.ExecuteNonQuery(strTable);

                foreach (string index in indexes)
                    db.ExecuteNonQuery(index);

            }
            readfile.Close();
        }


        /// <summary>
        /// Generate SQL to ADD a new field to an existing table (like running ALTER)
        /// Basically a hack since the underlying DB doesn't allow altering an existing table layout
        /// like many sql dbs do.
        /// </summary>
        public static string AddFieldSQL(SQLiteNET.DataBase db, string strTable, string strField)
        {
            string strTableLiteral = (strTable ?? "").Replace("'", "''");
            string origSQL = (string)db.ExecuteScalar("select sql from sqlite_master where type='table' and name='" + strTableLiteral + "'");
            // the field list lies between the first and the last parenthesis: a type may have its own, as varchar(20)
            string strTableFields = origSQL.Substring(origSQL.IndexOf('(') + 1, origSQL.LastIndexOf(')') - origSQL.IndexOf('(') - 1);
            string strAlterTo = origSQL.Substring(0, origSQL.LastIndexOf(')')) + ", " + strField + ");";
            string strGetIndexTo = "";
            int iindex;

            // Get the indexes and original create commands

            db.Execute("select sql from sqlite_master where type='index' and tbl_name='" + strTableLiteral + "'");

            for (iindex = 0; iindex <= db.DataTable.Rows.Count - 1; iindex += 1)
            {
                strGetIndexTo += db.DataTable.Rows[iindex]["sql"] + ";";
            }

            string strCreate = "create table " + strTable + "_tmp" + " (" + strTableFields + ", " + strField + ");";

            // Because SQLite is not too smart about altering existing tables, we do a dance where we swap tables back and forth.


            string strSQL =
			strCreate +
			"insert into " + strTable + "_tmp select *, '' from " + strTable + ";" +
			"drop table " + strTable + ";" +
			strAlterTo +
			"insert into " + strTable + " select * from " + strTable + "_tmp;" +
			"drop table " + strTable + "_tmp;" +
			strGetIndexTo;

            return strSQL;
        }


        /// <summary>
        /// Create table(s) from an embedded resource file.  Embedded resource files contain the database's schema.
        /// </summary>

        public static void CreateTablesFromEmbeddedDefinitionFile(ref DataBase db, string strFilename)
        {
            var callingAssembly = Assembly.GetCallingAssembly();

            using var readfile = new StreamReader(callingAssembly.GetManifestResourceStream(
                callingAssembly.GetName().Name + "." + strFilename));

            CreateTablesFromDefinition(ref db, readfile.ReadToEnd());
        }

        public static void CreateTablesFromDefinitionFile(ref DataBase db, string strFilename)
        {
            if (File.Exists(strFilename) == false)
            {
                throw new Exception("Definition file " + strFilename + " does not exist.");
            }
            using var readfile = new StreamReader(strFilename);

            CreateTablesFromDefinition(ref db, readfile.ReadToEnd());
        }
    }

    /// <summary>
    /// Functions for importing delimited text files - generally for quick development (ie not production)
    /// </summary>

    public static class Import
    {

        public static void ImportTextFile (ref DataBase db, string strFilename, string strTable, params string[] strFields)
        {
            string con;
            OdbcConnection myConnection;
            DataSet appDataSet;

            con = "Driver={Microsoft Text Driver (*.txt; *.csv)}; Dbq=" + Path.GetDirectoryName(strFilename) + "; Extensions=csv,txt ";

            myConnection = new OdbcConnection(con);
            var myAdapter = new OdbcDataAdapter("SELECT * FROM [" + Path.GetFileName(strFilename) + "]", myConnection);

            appDataSet = new DataSet();

            db.ExecuteNonQuery("begin transaction");

            try
            {
                myAdapter.Fill(appDataSet, Path.GetFileName(strFilename));

                foreach (dynamic row in appDataSet.Tables[Path.GetFileName(strFilename)].Rows)
                {
                    int iF;
                    string q = "insert into " + strTable + "(";

                    // Build a list of column names we're going to insert into

                    for (iF = 0; iF <= strFields.Length - 2; iF += 2)
                        q += strFields[iF] + ",";

                    q = q.Trim(",".ToCharArray()) + ") values (";

                    // And then build a list of values to fill those spots

                    for (iF = 1; iF <= strFields.Length - 1; iF += 2)
                    {
                        if (Microsoft.VisualBasic.Information.TypeName(row[strFields[iF]]) == "String")
                        {
                            // Quote strings and escape embedded apostrophes
                            q += "'" + row[strFields[iF]].Replace("'", "''") + "',";
                        }
                        else if (Microsoft.VisualBasic.Information.TypeName(row[strFields[iF]]) == "DBNull")
                        {
                            // Database nulls become NULL
                            q += "NULL,";
                        }
                        else
                        {
                            // And a default case for any other incoming data type (leaving this open is handy for fast development)
                            q += row[strFields[iF]] + ",";
                        }
                    }

                    // Get rid of any trailing commas

                    q = q.Trim(",".ToCharArray()) + ")";

                    // Insert the new table row

                    db.ExecuteNonQuery(q);
                }
            }
            catch (Exception ex)
            {
                // if anything went wrong along the way, return the original state of the database and send word along the error to the calling code
                db.ExecuteNonQuery("rollback");
                myConnection.Dispose();
                myAdapter.Dispose();
                appDataSet.Dispose();
                throw new Exception("Error importing text file: " + ex.Message);
            }

            // All completed successfully - commit all updates to the database.

            db.ExecuteNonQuery("commit");
            myConnection.Dispose();
            myAdapter.Dispose();
            appDataSet.Dispose();

        }
    }


    /// <summary>
    /// Packed string encoding and decoding.
    /// Essentially translates raw binary data into another data stream.  In this case we're hiding binary data in what looks like a ascii string.
    /// </summary>

    public static class Encoding
    {


        public class CString
        {
            MemoryStream m_Bytes;
            
            public CString (string val)
            {
                // Given a normal text string, encode it to an internal binary format

                byte[] strBytes = System.Text.Encoding.ASCII.GetBytes(val);

                SetBytes(strBytes, 0, strBytes.Length);
            }


            public CString (byte[] b, int iStart, int iLen)
            {
                // Given binary data, keep the requested range of it

                SetBytes (b, iStart, iLen);
            }

            public byte[] GetBytes ()
            {
                return m_Bytes.ToArray();
            }


            public void SetBytes (byte[] b, int iStart, int iLen)
            {
                m_Bytes = new MemoryStream(b, iStart, iLen);
            }

            public override string ToString()
            {
                return System.Text.Encoding.ASCII.GetString(GetBytes());
            }
        }



        /// <summary>
        /// Encode a block of binary data as ascii text
        /// </summary>
        /// <param name="bin">the binary data</param>
        /// <param name="n">the number of bytes in the data stream</param>
        /// <returns></returns>

        public static CString BinaryToString (byte[] bin, int n)
        {
            int[] f = new int[256];
            int c, e, h;
            byte v;

            var z = new byte[Convert.ToInt32(Math.Round(1 + (n * 257.0 / 254))) + 1];

            if (n <= 0)
            {
                return new CString("x");
            }

            for (c = 0; c <= 255; c += 1)
            {
                f[c] = 0;
            }

            for (c = n - 1; c >= 0; c--)
            {
                f[bin[c]] += 1;
            }

            int n2 = n;
            byte char2 = 0;

            for (c = 1; c <= 255; c += 1)
            {
                if (c == 92)
                    continue;

                h = f[c] + f[(c + 1) % 256] + f[(c + 92) % 256];
                if (h < n2)
                {
                    n2 = h;
                    char2 = (byte)c;
                    if (n2 == 0)
                        break;
                }
            }

            z[0] = char2;


            int j = 1;

            int limit = n - 1;
            for (c = 0; c <= limit; c += 1)
            {
                if ((bin[c] - char2) >= 0)
                {
                    v = (byte)(bin[c] - char2);
                }
                else
                {
                    v = (byte)(bin[c] - char2 + 256);
                }

                if (v == 0 | v == 1 | v == 92)
                {
                    z[j] = 1;
                    j += 1;
                    v += 1;
                }
                
                z[j] = v;
                j += 1;
            }
            return new CString(z, 0, j);
        }


        /// <summary>
        /// Decode ascii text produced by BinaryToString back into binary data
        /// </summary>
        /// <param name="str">the encoded text</param>
        /// <param name="out">receives the decoded bytes</param>
        /// <returns>the number of decoded bytes</returns>

        public static int StringToBinary (CString str, ref byte[] @out)
        {
            byte[] z;
            z = str.GetBytes();
			int c, h;
			int o, i;
			i = 0;
			c = z[i];
			i += 1;
			o = z[i];
			i += 1;
			h = 0;
            
            for (; i < z.Length; i+=1) 
            {
                if (o == 1)
                {
                    o = z[i] - 1;
                    i += 1;
                    if (i >= z.Length)
                        break;
                }

                @out[h] = (byte)((o + c) % 256);
                h += 1;
                o = z[i];
					
            }

            @out[h] = (byte)((o + c) % 256);
            h += 1;

            return h;
        }
    }
}
