/*
 * Keeps the application's persistent configuration in one SQLite database that the constructor
 * opens. It holds named schemas of file filters, families that map a main extension to companion
 * extensions, bindings between a server project and a local folder, and plain name/value settings.
 * Every method fills a Query template, runs it on m_DB, and for reads takes rows from
 * m_DB.DataTable, which holds the result of the most recent Execute. A reader therefore has to
 * take what it needs from one result before it runs the next query. String values are quoted
 * through DBString and numeric ids go in unquoted.
 */
using System;
using System.IO;
using System.Windows;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;
using SybeLix;
using SQLiteNET;
using SQLiteNETUtilities;
using Microsoft.Win32;
using SybeLix.Client;

namespace SybeLix
{
	public class Settings
	{
		private SQLiteNET.DataBase m_DB;
		/// <summary>
		/// Created on the first read of VisualStudio and then kept for the life of this object.
		/// </summary>
		private VisualStudioRegistry m_VisualStudio = null;

		/// <summary>
		/// The database is opened here, so every other member can query m_DB as soon as the object
		/// exists.
		/// </summary>
		public Settings()
		{
			OpenDatabase();	
		}

		/// <summary>
		/// Doubles each single quote so the value stays one SQL string literal inside the '...' of
		/// a template: it's becomes it''s. Only string arguments go through here; ids are inserted
		/// as numbers.
		/// </summary>
		private static string DBString(string str)
		{
			return str.Replace("'", "''");
		}

		public VisualStudioRegistry VisualStudio
		{
			get 
			{
				if(m_VisualStudio == null)
				{
					m_VisualStudio = new VisualStudioRegistry();
				}
				return m_VisualStudio;
			}
		}

		#region Schema

		/// <summary>
		/// Runs one query for the schema list plus one SchemaEntry query for each schema, so N
		/// schemas cost N+1 queries. The array keeps the row order of the first query, and an empty
		/// Schema table gives an empty array.
		/// </summary>
		public Schema[] GetSchemas()
		{
			m_DB.Execute("select * from Schema");
			// The copy is needed because each entry query inside the loop replaces m_DB.DataTable.
			// Without it, the loop would read rows from the latest SchemaEntry result instead of
			// the schema list.
			DataTable oSchemasTable = m_DB.DataTable.Copy();

			Schema[] oSchemas = new Schema[oSchemasTable.Rows.Count];

			for(int i=0; i < oSchemasTable.Rows.Count; i++)
			{
				DataRow oSchemaRow = oSchemasTable.Rows[i];
			
				Query oQuery = new Query("select * from SchemaEntry where SchemaId={0}");
				// The SchemaId value is passed straight from the row into the query, without
				// parsing.
				oQuery.Params[0] = oSchemaRow["SchemaId"];
				m_DB.Execute(oQuery);

				// Ids are cast to string and then parsed, so the id column has to come back as
				// text holding an integer. Schema receives m_DB.DataTable as it stands right after
				// this schema's entry query.
				oSchemas[i] = new Schema(int.Parse((string)oSchemaRow["SchemaId"]),
																	(string)oSchemaRow["Name"],
																	m_DB.DataTable);
			}

			return oSchemas;
		}

		/// <summary>
		/// Entries are removed before the schema row, so no SchemaEntry is left pointing at a
		/// SchemaId that no longer exists. The two deletes run separately unless the caller has
		/// opened a transaction.
		/// </summary>
		public void DeleteSchema(int iSchemaId)
		{
			Query oQuery;
			oQuery = new Query("delete from SchemaEntry where SchemaId={0}");
			oQuery.Params[0] = iSchemaId;
			m_DB.ExecuteNonQuery(oQuery);

			oQuery = new Query("delete from Schema where SchemaId={0}");
			oQuery.Params[0] = iSchemaId;
			m_DB.ExecuteNonQuery(oQuery);
		}

		public void DeleteSchemaEntry(int iSchemaEntryId)
		{
			Query oQuery = new Query("delete from SchemaEntry where SchemaEntryId={0}");
			oQuery.Params[0] = iSchemaEntryId;
			m_DB.ExecuteNonQuery(oQuery);
		}

		/// <summary>
		/// Placeholder numbers need not follow their order in the SQL text: {1} is the name and {0}
		/// is the id.
		/// </summary>
		public void RenameSchema(int iSchemaId, string strNewName)
		{
			Query oQuery = new Query("update Schema set Name='{1}' where SchemaId={0}");
			oQuery.Params[0] = iSchemaId;
			oQuery.Params[1] = DBString(strNewName);
			m_DB.ExecuteNonQuery(oQuery);
		}

		public Schema GetSchema(string strName)
		{
			// LIKE in SQLite ignores case for ASCII letters and treats % and _ as wildcards, so a
			// name containing them can match other rows. Only the first matching row is used.
			Query oQuery = new Query("select * from Schema where Name like '{0}'");
			oQuery.Params[0] = DBString(strName);
			m_DB.Execute(oQuery);

			if(m_DB.DataTable.Rows.Count == 0)
			{
				return null;
			}
			else
			{
				int iSchemaId = int.Parse((string)m_DB.DataTable.Rows[0]["SchemaId"]);

				oQuery = new Query("select * from SchemaEntry where SchemaId={0}");
				oQuery.Params[0] = iSchemaId;
				m_DB.Execute(oQuery);

				// The returned Schema carries the caller's spelling of the name, which may differ
				// in case from the stored one.
				return new Schema(iSchemaId, strName, m_DB.DataTable);
			}
		}

		/// <summary>
		/// Same two steps as the lookup by name, except the name is read from the stored row.
		/// </summary>
		public Schema GetSchema(int iSchemaId)
		{
			Query oQuery = new Query("select * from Schema where SchemaId={0}");
			oQuery.Params[0] = iSchemaId;
			m_DB.Execute(oQuery);

			if(m_DB.DataTable.Rows.Count == 0)
			{
				return null;
			}
			else
			{
				string strName = (string)m_DB.DataTable.Rows[0]["Name"];

				oQuery = new Query("select * from SchemaEntry where SchemaId={0}");
				oQuery.Params[0] = iSchemaId;
				m_DB.Execute(oQuery);

				return new Schema(iSchemaId, strName, m_DB.DataTable);
			}
		}

		public Schema AddSchema(string strName)
		{
			Query oQuery = new Query("insert into Schema(Name) values('{0}')");
			oQuery.Params[0] = DBString(strName);
			m_DB.ExecuteNonQuery(oQuery);

			// The insert does not hand back the generated SchemaId, so the new row is read back by
			// name to get it.
			return GetSchema(strName);
		}

		/// <summary>
		/// Nothing checks for duplicates, so the same filter can be stored twice in one schema, as
		/// the defaults do with *.xsd. The whole schema is reloaded so the caller sees the new
		/// entry together with the old ones.
		/// </summary>
		public Schema AddSchemaEntry(int iSchemaId, string strName, string strFilter)
		{
			Query oQuery = new Query("insert into SchemaEntry(SchemaId, Name, Filter) values({0}, '{1}', '{2}')");
			oQuery.Params[0] = iSchemaId;
			oQuery.Params[1] = DBString(strName);
			oQuery.Params[2] = DBString(strFilter);
			m_DB.ExecuteNonQuery(oQuery);

			return GetSchema(iSchemaId);
		}

		public void UpdateSchemaEntry(int iSchemaEntryId, string strName, string strFilter)
		{
			Query oQuery = new Query("update SchemaEntry set Name='{1}', Filter='{2}' where SchemaEntryId={0}");
			oQuery.Params[0] = iSchemaEntryId;
			oQuery.Params[1] = DBString(strName);
			oQuery.Params[2] = DBString(strFilter);
			m_DB.ExecuteNonQuery(oQuery);
		}

		#endregion

		#region Family

		/// <summary>
		/// Builds companion file names for a file from every family whose Extension matches the
		/// file's extension. With the default families, a stem of C:\p\Form1 and an extension
		/// matching .cs yield C:\p\Form1.resx and C:\p\Form1.Designer.cs. If no family matches, the
		/// array is empty.
		/// </summary>
		public string[] RelatedFiles(string strFile)
		{
			string strExt = FileUtilities.ExtractExtension(strFile);
			string strSansExt = FileUtilities.RemoveExtension(strFile);

			// The join returns the entries of every matching family. The entry extensions are read
			// from the FamilyEntry.Extension column of this result.
			Query oQuery = new Query("select FamilyEntry.Extension from FamilyEntry inner join Family on Family.FamilyId=FamilyEntry.FamilyId where Family.Extension like '{0}'");
			oQuery.Params[0] = DBString(strExt);
			m_DB.Execute(oQuery);

			string[] oStrings = new string[m_DB.DataTable.Rows.Count];
			for(int i=0; i < oStrings.Length; i++)
			{
				// Stem and entry extension are joined with no separator, so each stored entry
				// extension has to include its own leading dot.
				oStrings[i] = strSansExt + (string)m_DB.DataTable.Rows[i]["FamilyEntry.Extension"];
			}
			return oStrings;
		}

		/// <summary>
		/// Same N+1 query pattern as GetSchemas. The family list is copied for the same reason,
		/// because each entry query replaces m_DB.DataTable.
		/// </summary>
		public Family[] GetFamilies()
		{
			m_DB.Execute("select * from Family");
			DataTable oFamiliesTable = m_DB.DataTable.Copy();

			Family[] oFamilies = new Family[oFamiliesTable.Rows.Count];

			for(int i=0; i < oFamiliesTable.Rows.Count; i++)
			{
				DataRow oFamilyRow = oFamiliesTable.Rows[i];
			
				Query oQuery = new Query("select * from FamilyEntry where FamilyId={0}");
				oQuery.Params[0] = oFamilyRow["FamilyId"];
				m_DB.Execute(oQuery);

				oFamilies[i] = new Family(int.Parse((string)oFamilyRow["FamilyId"]),
																	(string)oFamilyRow["Name"],
																	(string)oFamilyRow["Extension"],
																	m_DB.DataTable);
			}

			return oFamilies;
		}

		/// <summary>
		/// Entries go before the family row, as in DeleteSchema.
		/// </summary>
		public void DeleteFamily(int iFamilyId)
		{
			Query oQuery;
			oQuery = new Query("delete from FamilyEntry where FamilyId={0}");
			oQuery.Params[0] = iFamilyId;
			m_DB.ExecuteNonQuery(oQuery);

			oQuery = new Query("delete from Family where FamilyId={0}");
			oQuery.Params[0] = iFamilyId;
			m_DB.ExecuteNonQuery(oQuery);
		}

		public void DeleteFamilyEntry(int iFamilyEntryId)
		{
			Query oQuery = new Query("delete from FamilyEntry where FamilyEntryId={0}");
			oQuery.Params[0] = iFamilyEntryId;
			m_DB.ExecuteNonQuery(oQuery);
		}

		/// <summary>
		/// {0} is the id, and {1} and {2} are the new name and extension.
		/// </summary>
		public void UpdateFamily(int iFamilyId, string strNewName, string strNewExtension)
		{
			Query oQuery = new Query("update Family set Name='{1}', Extension='{2}' where FamilyId={0}");
			oQuery.Params[0] = iFamilyId;
			oQuery.Params[1] = DBString(strNewName);
			oQuery.Params[2] = DBString(strNewExtension);
			m_DB.ExecuteNonQuery(oQuery);
		}

		/// <summary>
		/// Name matching follows the LIKE rules described for GetSchema. The extension comes from
		/// the first matching row, while the name comes from the caller.
		/// </summary>
		public Family GetFamily(string strName)
		{
			Query oQuery = new Query("select * from Family where Name like '{0}'");
			oQuery.Params[0] = DBString(strName);
			m_DB.Execute(oQuery);

			if(m_DB.DataTable.Rows.Count == 0)
			{
				return null;
			}
			else
			{
				int iFamilyId = int.Parse((string)m_DB.DataTable.Rows[0]["FamilyId"]);
				string strExtension = (string)m_DB.DataTable.Rows[0]["Extension"];

				oQuery = new Query("select * from FamilyEntry where FamilyId={0}");
				oQuery.Params[0] = iFamilyId;
				m_DB.Execute(oQuery);

				return new Family(iFamilyId, strName, strExtension, m_DB.DataTable);
			}
		}

		public Family GetFamily(int iFamilyId)
		{
			Query oQuery = new Query("select * from Family where FamilyId={0}");
			oQuery.Params[0] = iFamilyId;
			m_DB.Execute(oQuery);

			if(m_DB.DataTable.Rows.Count == 0)
			{
				return null;
			}
			else
			{
				string strName = (string)m_DB.DataTable.Rows[0]["Name"];
				string strExtension = (string)m_DB.DataTable.Rows[0]["Extension"];

				oQuery = new Query("select * from FamilyEntry where FamilyId={0}");
				oQuery.Params[0] = iFamilyId;
				m_DB.Execute(oQuery);

				return new Family(iFamilyId, strName, strExtension, m_DB.DataTable);
			}
		}

		/// <summary>
		/// The new family is read back by name to pick up its generated FamilyId.
		/// </summary>
		public Family AddFamily(string strName, string strExtension)
{
	Query oQuery = new Query("insert into Family(Name, Extension) values('{0}', '{1}')");
	oQuery.Params[0] = DBString(strName);
	oQuery.Params[1] = DBString(strExtension);
	m_DB.ExecuteNonQuery(oQuery);

	return GetFamily(strName);
}

		/// <summary>
		/// Returns the reloaded family, so the result already lists this entry.
		/// </summary>
		public Family AddFamilyEntry(int iFamilyId, string strName, string strExtension)
		{
			Query oQuery = new Query("insert into FamilyEntry(FamilyId, Name, Extension) values({0}, '{1}', '{2}')");
			oQuery.Params[0] = iFamilyId;
			oQuery.Params[1] = DBString(strName);
			oQuery.Params[2] = DBString(strExtension);
			m_DB.ExecuteNonQuery(oQuery);

			return GetFamily(iFamilyId);
		}

		public void UpdateFamilyEntry(int iFamilyEntryId, string strName, string strExtension)
		{
			Query oQuery = new Query("update FamilyEntry set Name='{1}', Extension='{2}' where FamilyEntryId={0}");
			oQuery.Params[0] = iFamilyEntryId;
			oQuery.Params[1] = DBString(strName);
			oQuery.Params[2] = DBString(strExtension);
			m_DB.ExecuteNonQuery(oQuery);
		}

		#endregion

		#region Project

		/// <summary>
		/// Finds the binding whose LocalPath is a prefix of strLocalPath, compared by LIKE. The
		/// longest such prefix sorts first. With bindings c:\proj\ (8 chars) and c:\proj\sub\ (12
		/// chars), the path c:\proj\sub\a.cs matches both, and the 12-character one wins.
		/// </summary>
		public ProjectBinding GetProjectBinding(string strServer, string strLocalPath)
		{
			Query oQuery = new Query("select * from ProjectBinding where LocalPath like substr('{0}',1,length(LocalPath)) and Server like '{1}' order by length(LocalPath) desc");
			oQuery.Params[0] = DBString(strLocalPath);
			oQuery.Params[1] = DBString(strServer);
			m_DB.Execute(oQuery);

			if(m_DB.DataTable.Rows.Count == 0)
			{
				return null;
			}
			else
			{
				// Only the first row, the deepest matching binding, is turned into a
				// ProjectBinding. The three id columns are parsed from text.
				return new ProjectBinding(int.Parse((string)m_DB.DataTable.Rows[0]["ProjectBindingId"]),
																	(string)m_DB.DataTable.Rows[0]["Server"],
																	int.Parse((string)m_DB.DataTable.Rows[0]["ProjectId"]),
																	int.Parse((string)m_DB.DataTable.Rows[0]["SchemaId"]),
																	(string)m_DB.DataTable.Rows[0]["LocalPath"]);
			}
		}

		/// <summary>
		/// Looks up the binding for a project on a server, for example so AddProjectBinding can
		/// decide between update and insert.
		/// </summary>
		public ProjectBinding GetProjectBinding(string strServer, int iProjectId)
		{
			Query oQuery = new Query("select * from ProjectBinding where ProjectId={0} and Server like '{1}'");
			oQuery.Params[0] = iProjectId;
			oQuery.Params[1] = DBString(strServer);
			m_DB.Execute(oQuery);

			if(m_DB.DataTable.Rows.Count == 0)
			{
				return null;
			}
			else
			{
				return new ProjectBinding(int.Parse((string)m_DB.DataTable.Rows[0]["ProjectBindingId"]),
																	(string)m_DB.DataTable.Rows[0]["Server"],
																	int.Parse((string)m_DB.DataTable.Rows[0]["ProjectId"]),
																	int.Parse((string)m_DB.DataTable.Rows[0]["SchemaId"]),
																	(string)m_DB.DataTable.Rows[0]["LocalPath"]);
			}
		}

		/// <summary>
		/// Keeps one binding per server and project: an existing one gets the new schema and local
		/// path and keeps its id and server. Otherwise a new row is inserted.
		/// </summary>
		public void AddProjectBinding(string strServer, int iProjectId, int iSchemaId, string strLocalPath)
		{
			ProjectBinding pb = GetProjectBinding(strServer, iProjectId);
			if(pb != null)
			{
				UpdateProjectBinding(pb.Id, iSchemaId, strLocalPath);
				return;
			}

			Query oQuery = new Query("insert into ProjectBinding(Server, ProjectId, SchemaId, LocalPath) values('{0}', {1}, {2}, '{3}')");
			oQuery.Params[0] = DBString(strServer);
			oQuery.Params[1] = iProjectId;
			oQuery.Params[2] = iSchemaId;
			oQuery.Params[3] = DBString(strLocalPath);
			m_DB.ExecuteNonQuery(oQuery);
		}

		public void UpdateProjectBinding(int iProjectBindingId, int iSchemaId, string strLocalPath)
		{
			// Here {2} is the binding id and {0} is the schema id.
			Query oQuery = new Query("update ProjectBinding set SchemaId={0}, LocalPath='{1}' where ProjectBindingId={2}");
			oQuery.Params[0] = iSchemaId;
			oQuery.Params[1] = DBString(strLocalPath);
			oQuery.Params[2] = iProjectBindingId;
			m_DB.ExecuteNonQuery(oQuery);
		}

		#endregion

		#region Settings

		/// <summary>
		/// Gives indexed access to any named setting, with the same rules as the dedicated
		/// properties. Reading an unknown name returns an empty string.
		/// </summary>
		public string this[string strSetting]
		{
			get { return GetSimpleString(strSetting); }
			set { SetSimpleString(strSetting, value); }
		}

		/// <summary>
		/// Deletes every row whose name matches by LIKE and then inserts one, so after a set a name
		/// has exactly one row in any letter case. The two statements are not atomic unless a
		/// transaction is open.
		/// </summary>
		private void SetSimpleString(string name, string val)
		{
			Query oQuery = new Query("delete from Settings where Name like '{0}'");
			oQuery.Params[0] = DBString(name);
			m_DB.ExecuteNonQuery(oQuery);

			oQuery = new Query("insert into Settings(Name, Value) values('{0}', '{1}')");
			oQuery.Params[0] = DBString(name);
			oQuery.Params[1] = DBString(val);
			m_DB.ExecuteNonQuery(oQuery);
		}

		/// <summary>
		/// A missing row reads as an empty string rather than null. When several rows match, the
		/// first one wins.
		/// </summary>
		private string GetSimpleString(string name)
		{
			Query oQuery = new Query("select Value from Settings where Name like '{0}'");
			oQuery.Params[0] = DBString(name);
			m_DB.Execute(oQuery);

			if(m_DB.DataTable.Rows.Count == 0)
			{
				return "";
			}
			else
			{
				return (string)m_DB.DataTable.Rows[0]["Value"];
			}
		}

		/// <summary>
		/// Server and Login are fixed keys in the Settings table, read and written through the same
		/// helpers as the indexer.
		/// </summary>
		public string Server
		{
			get { return GetSimpleString("Server"); }
			set { SetSimpleString("Server", value); }
		}

		public string Login
		{
			get { return GetSimpleString("Login"); }
			set { SetSimpleString("Login", value); }
		}

		/// <summary>
		/// Stored in the Settings table encrypted for the current user (DPAPI); a value that does not
		/// decrypt, as one saved in plain text before, is read as it is.
		/// </summary>
		public string Password
		{
			get
			{
				string strStored = GetSimpleString("Password");
				try
				{
					// The stored text is decoded from Base64, decrypted with the current user's
					// key, and read as UTF-8, which reverses the setter step by step.
					return System.Text.Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(strStored), null, DataProtectionScope.CurrentUser));
				}
				catch(Exception)
				{
					// A failure at any step, whether bad Base64 or a decryption error, returns the
					// raw stored text.
					return strStored;
				}
			}
			// Encrypts the UTF-8 bytes with the current user's key and stores them as Base64, so
			// only the same Windows user can read the value back.
			set { SetSimpleString("Password", Convert.ToBase64String(ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser))); }
		}
		#endregion

		#region Init

		/// <summary>
		/// The database is file settings.symenia in the application's startup folder. An existing file
		/// only gets a LocalServerGUID added if it lacks one. A missing file is created, given its
		/// tables, and filled with defaults.
		/// </summary>
		private void OpenDatabase()
		{
			string strFile = FileUtilities.SlashEnd(Application.StartupPath) + "settings.symenia";

			if(File.Exists(strFile))
			{
				m_DB = new DataBase(strFile);

				// The indexer returns an empty string for a missing row, so a GUID is generated
				// only when the setting is absent or blank.
				if(this["LocalServerGUID"] == "")
				{
					this["LocalServerGUID"] = Guid.NewGuid().ToString();
				}
			}
			else
			{
				m_DB = new DataBase(strFile);
				// m_DB is passed by ref, so the table script helper can replace the connection
				// object held in the field.
				Scripting.CreateTablesFromEmbeddedDefinitionFile(ref m_DB, "SettingsTables.txt");
				// The defaults can be written only after the tables exist, which is why this call
				// comes last.
				InsertDefaultSettings();
			}
		}

		/// <summary>
		/// Fills a new database with connection defaults, seven file schemas, four families and the
		/// tool settings. All of it runs inside one BEGIN/COMMIT pair.
		/// </summary>
		private void InsertDefaultSettings()
		{
			BeginTransaction();

			// These go through the properties, so Password is stored encrypted even when it is
			// empty.
			Server = "localhost";
			Login = "root";
			Password = "";

			Schema oSchema;

			#region Visual C#

			// AddSchema returns the schema read back from the database, and its Id ties each
			// following entry to it.
			oSchema = AddSchema("Visual C#");
			AddSchemaEntry(oSchema.Id, "C# Source", "*.cs");
			// Dataset and XML Schema both use *.xsd; both rows are stored as given.
			AddSchemaEntry(oSchema.Id, "Dataset", "*.xsd");
			AddSchemaEntry(oSchema.Id, "SQL Database", "*.mdf");
			AddSchemaEntry(oSchema.Id, "XML", "*.xml");
			AddSchemaEntry(oSchema.Id, "XML Schema", "*.xsd");
			AddSchemaEntry(oSchema.Id, "Settings", "*.settings");
			AddSchemaEntry(oSchema.Id, "HTML", "*.htm");
			AddSchemaEntry(oSchema.Id, "HTML", "*.html");
			AddSchemaEntry(oSchema.Id, "Text", "*.txt");
			AddSchemaEntry(oSchema.Id, "XML Style Sheet", "*.xslt");
			AddSchemaEntry(oSchema.Id, "Crystal Report", "*.rpt");
			AddSchemaEntry(oSchema.Id, "Bitmap", "*.bmp");
			AddSchemaEntry(oSchema.Id, "Cursor", "*.cur");
			AddSchemaEntry(oSchema.Id, "Icon", "*.ico");
			AddSchemaEntry(oSchema.Id, "Resource Script", "*.resx");
			AddSchemaEntry(oSchema.Id, "Application Configuration", "*.config");
			AddSchemaEntry(oSchema.Id, "Class Diagram", "*.cd");
			AddSchemaEntry(oSchema.Id, "Report", "*.rdlc");
			AddSchemaEntry(oSchema.Id, "JavaScript", "*.js");
			AddSchemaEntry(oSchema.Id, "VBScript", "*.vbs");
			AddSchemaEntry(oSchema.Id, "Windows Script Host", "*.wsf");
			AddSchemaEntry(oSchema.Id, "Visual C# Project", "*.csproj");

			#endregion

			#region Visual Basic .NET

			oSchema = AddSchema("Visual Basic .NET");
			AddSchemaEntry(oSchema.Id, "Visual Basic Source", "*.vb");
			AddSchemaEntry(oSchema.Id, "Dataset", "*.xsd");
			AddSchemaEntry(oSchema.Id, "SQL Database", "*.mdf");
			AddSchemaEntry(oSchema.Id, "XML", "*.xml");
			AddSchemaEntry(oSchema.Id, "XML Schema", "*.xsd");
			AddSchemaEntry(oSchema.Id, "Settings", "*.settings");
			AddSchemaEntry(oSchema.Id, "HTML", "*.htm");
			AddSchemaEntry(oSchema.Id, "HTML", "*.html");
			AddSchemaEntry(oSchema.Id, "Text", "*.txt");
			AddSchemaEntry(oSchema.Id, "XML Style Sheet", "*.xslt");
			AddSchemaEntry(oSchema.Id, "Crystal Report", "*.rpt");
			AddSchemaEntry(oSchema.Id, "Bitmap", "*.bmp");
			AddSchemaEntry(oSchema.Id, "Cursor", "*.cur");
			AddSchemaEntry(oSchema.Id, "Icon", "*.ico");
			AddSchemaEntry(oSchema.Id, "Resource Script", "*.resx");
			AddSchemaEntry(oSchema.Id, "Application Configuration", "*.config");
			AddSchemaEntry(oSchema.Id, "Class Diagram", "*.cd");
			AddSchemaEntry(oSchema.Id, "Report", "*.rdlc");
			AddSchemaEntry(oSchema.Id, "JavaScript", "*.js");
			AddSchemaEntry(oSchema.Id, "VBScript", "*.vbs");
			AddSchemaEntry(oSchema.Id, "Windows Script Host", "*.wsf");
			AddSchemaEntry(oSchema.Id, "Visual Basic Project", "*.vbproj");

			#endregion

			#region Visual Web Developer

			oSchema = AddSchema("Visual Web Developer");
			AddSchemaEntry(oSchema.Id, "J# Source", "*.jsl");
			AddSchemaEntry(oSchema.Id, "C# Source", "*.cs");
			AddSchemaEntry(oSchema.Id, "Visual Basic Source", "*.vb");
			AddSchemaEntry(oSchema.Id, "Web Form", "*.aspx");
			AddSchemaEntry(oSchema.Id, "Site map", "*.sitemap");
			AddSchemaEntry(oSchema.Id, "Skin", "*.skin");
			AddSchemaEntry(oSchema.Id, "Browser", "*.browser");
			AddSchemaEntry(oSchema.Id, "Master Page", "*.master");
			AddSchemaEntry(oSchema.Id, "Web User Control", "*.ascx");
			AddSchemaEntry(oSchema.Id, "Web Service", "*.asmx");
			AddSchemaEntry(oSchema.Id, "Cascading Style Sheet", "*.css");
			AddSchemaEntry(oSchema.Id, "Global Application Class", "*.asax");
			AddSchemaEntry(oSchema.Id, "Generic Handler", "*.ashx");
			AddSchemaEntry(oSchema.Id, "Dataset", "*.xsd");
			AddSchemaEntry(oSchema.Id, "SQL Database", "*.mdf");
			AddSchemaEntry(oSchema.Id, "XML", "*.xml");
			AddSchemaEntry(oSchema.Id, "XML Schema", "*.xsd");
			AddSchemaEntry(oSchema.Id, "Settings", "*.settings");
			AddSchemaEntry(oSchema.Id, "HTML", "*.htm");
			AddSchemaEntry(oSchema.Id, "HTML", "*.html");
			AddSchemaEntry(oSchema.Id, "Text", "*.txt");
			AddSchemaEntry(oSchema.Id, "XML Style Sheet", "*.xslt");
			AddSchemaEntry(oSchema.Id, "Crystal Report", "*.rpt");
			AddSchemaEntry(oSchema.Id, "Bitmap", "*.bmp");
			AddSchemaEntry(oSchema.Id, "Cursor", "*.cur");
			AddSchemaEntry(oSchema.Id, "Icon", "*.ico");
			AddSchemaEntry(oSchema.Id, "Resource Script", "*.resx");
			AddSchemaEntry(oSchema.Id, "Application Configuration", "*.config");
			AddSchemaEntry(oSchema.Id, "Class Diagram", "*.cd");
			AddSchemaEntry(oSchema.Id, "Report", "*.rdlc");
			AddSchemaEntry(oSchema.Id, "JavaScript", "*.js");
			AddSchemaEntry(oSchema.Id, "VBScript", "*.vbs");
			AddSchemaEntry(oSchema.Id, "Windows Script Host", "*.wsf");
			#endregion

			#region Visual C++ .NET

			oSchema = AddSchema("Visual C++ .NET");
			AddSchemaEntry(oSchema.Id, "C++ Source", "*.cpp");
			AddSchemaEntry(oSchema.Id, "C++ Header", "*.h");
			AddSchemaEntry(oSchema.Id, "C++ Source", "*.cc");
			AddSchemaEntry(oSchema.Id, "C++ Header", "*.hpp");
			AddSchemaEntry(oSchema.Id, "C Source", "*.c");
			AddSchemaEntry(oSchema.Id, "Icon", "*.ico");
			AddSchemaEntry(oSchema.Id, "Bitmap", "*.bmp");
			AddSchemaEntry(oSchema.Id, "Cursor", "*.cur");
			AddSchemaEntry(oSchema.Id, "Visual C++ Project", "*.vcproj");

			#endregion

			#region PHP Project

			oSchema = AddSchema("PHP Project");
			AddSchemaEntry(oSchema.Id, "PHP Source", "*.php");
			AddSchemaEntry(oSchema.Id, "PHP Source", "*.php3");
			AddSchemaEntry(oSchema.Id, "HTML File", "*.htm");
			AddSchemaEntry(oSchema.Id, "HTML File", "*.html");
			AddSchemaEntry(oSchema.Id, "JPEG Image", "*.jpg");
			AddSchemaEntry(oSchema.Id, "JPEG Image", "*.jpeg");
			AddSchemaEntry(oSchema.Id, "GIF Image", "*.gif");
			AddSchemaEntry(oSchema.Id, "BMP Image", "*.bmp");
			AddSchemaEntry(oSchema.Id, "Plain text", "*.txt");
			AddSchemaEntry(oSchema.Id, "Cascading Style Sheet", "*.css");
			AddSchemaEntry(oSchema.Id, "JavaScript", "*.js");
			AddSchemaEntry(oSchema.Id, "Server-Side Include", "*.inc");
			AddSchemaEntry(oSchema.Id, "XML", "*.xml");
			AddSchemaEntry(oSchema.Id, "XSL", "*.xsl");
			AddSchemaEntry(oSchema.Id, "XML Schema", "*.xsd");

			#endregion

			#region Visual Studio Help

			oSchema = AddSchema("Visual Studio Help Project");
			AddSchemaEntry(oSchema.Id, "Help Project", "*.hwproj");
			AddSchemaEntry(oSchema.Id, "Table of Contents", "*.hxt");
			AddSchemaEntry(oSchema.Id, "Index", "*.hxk");
			AddSchemaEntry(oSchema.Id, "HTML File", "*.htm");
			AddSchemaEntry(oSchema.Id, "HTML File", "*.html");
			AddSchemaEntry(oSchema.Id, "JPEG Image", "*.jpg");
			AddSchemaEntry(oSchema.Id, "JPEG Image", "*.jpeg");
			AddSchemaEntry(oSchema.Id, "GIF Image", "*.gif");
			AddSchemaEntry(oSchema.Id, "BMP Image", "*.bmp");
			AddSchemaEntry(oSchema.Id, "Plain text", "*.txt");
			AddSchemaEntry(oSchema.Id, "Cascading Style Sheet", "*.css");
			AddSchemaEntry(oSchema.Id, "JavaScript", "*.js");
			AddSchemaEntry(oSchema.Id, "XML", "*.xml");
			AddSchemaEntry(oSchema.Id, "XSL", "*.xsl");
			AddSchemaEntry(oSchema.Id, "XML Schema", "*.xsd");

			#endregion

			#region Visual Studio Deployment Project

			oSchema = AddSchema("Visual Studio Deployment Project");
			AddSchemaEntry(oSchema.Id, "Deployment Project", "*.vdproj");
			AddSchemaEntry(oSchema.Id, "Rich Text File", "*.rtf");
			AddSchemaEntry(oSchema.Id, "HTML File", "*.htm");
			AddSchemaEntry(oSchema.Id, "HTML File", "*.html");
			AddSchemaEntry(oSchema.Id, "JPEG Image", "*.jpg");
			AddSchemaEntry(oSchema.Id, "JPEG Image", "*.jpeg");
			AddSchemaEntry(oSchema.Id, "GIF Image", "*.gif");
			AddSchemaEntry(oSchema.Id, "BMP Image", "*.bmp");
			AddSchemaEntry(oSchema.Id, "Icon", "*.ico");
			AddSchemaEntry(oSchema.Id, "Plain text", "*.txt");

			#endregion

			#region Families

			Family oFamily;
			// Family extensions include the leading dot. Designer entries such as .Designer.cs are
			// full suffixes that RelatedFiles appends to the stem.
			oFamily = AddFamily("C# Designer Object", ".cs");
			AddFamilyEntry(oFamily.Id, "Resources", ".resx");
			AddFamilyEntry(oFamily.Id, "Designer code", ".Designer.cs");
			oFamily = AddFamily("VB.NET Designer Object", ".vb");
			AddFamilyEntry(oFamily.Id, "Resources", ".resx");
			AddFamilyEntry(oFamily.Id, "Designer code", ".Designer.vb");
			oFamily = AddFamily("C++ Designer Object", ".h");
			AddFamilyEntry(oFamily.Id, "Resources", ".resx");
			oFamily = AddFamily("ASP.NET Web Form", ".aspx");
			AddFamilyEntry(oFamily.Id, "C# Code-Behind", ".aspx.cs");
			AddFamilyEntry(oFamily.Id, "VB.NET Code-Behind", ".aspx.vb");

			#endregion

			this["CompareCommand"] = ".\\WinMerge\\WinMerge.exe";
			// Holds positional placeholders {0} to {3}, and the quotes keep paths that contain
			// spaces as single arguments. The two readonly flags are stored separately from this
			// argument string.
			this["CompareArguments"] = "/e /ub /dl \"{2}\" /dr \"{3}\" \"{0}\" \"{1}\"";
			this["CompareFirstReadonly"] = "/wl";
			this["CompareSecondReadonly"] = "/wr";
			// Stored with backslashes on both sides.
			this["ExcludePath"] = "\\bin\\";

			this["Timeout"] = "15";

			// Every default is stored as text; callers have to parse numeric values themselves.
			this["ViewVersion"] = "SYMENIA";
			this["ViewFile"] = "ReadonlySYMENIA";
			this["ServerPort"] = "34413";
			this["MaxConnections"] = "40";

			// New databases get their GUID here, and existing databases get one in OpenDatabase,
			// so every settings file ends up with one.
			this["LocalServerGUID"] = Guid.NewGuid().ToString();

			this["DefaultBindingDir"] = "c:\\SYMENIA Projects\\";

			// Nothing becomes permanent until this commit, and an exception before it leaves the
			// transaction open on m_DB.
			CommitTransaction();
		}

		/// <summary>
		/// Sends a plain BEGIN on the shared connection, so every call up to the commit or rollback
		/// joins one transaction. SQLite does not nest BEGIN, so this cannot be called while
		/// another transaction is open.
		/// </summary>
		public void BeginTransaction()
		{
			m_DB.ExecuteNonQuery("BEGIN");
		}

		/// <summary>
		/// Makes every write since BeginTransaction permanent.
		/// </summary>
		public void CommitTransaction()
		{
			m_DB.ExecuteNonQuery("COMMIT");
		}

		/// <summary>
		/// Discards every write since BeginTransaction.
		/// </summary>
		public void RollbackTransaction()
		{
			m_DB.ExecuteNonQuery("ROLLBACK");
		}

		#endregion
	}
}
