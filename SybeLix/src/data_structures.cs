using System;
using System.IO;
using System.Data;

namespace SybeLix
{
	/// <summary>
	/// Family is a DETAIL-table entity non-persistent representation
	/// </summary>
	public class Family
	{
		public int Id;
		public string Name;
		public FamilyEntry[] Entries;
		public string Extension; // This is the PRIMARY extension

		/// <summary>
		/// Construct a family from a table of entries
		/// </summary>
		/// <param name="tEntries">A table from GetRecordsFromTable</param>
		public Family(int id, string name, string ext, DataTable tEntries)
		{
			Id = id;
			Name = name;
			Extension = ext;
			// With zero rows, Entries is an empty array. Each id column must hold a string,
			// because the cast throws on any other type before int.Parse runs.
			Entries = new FamilyEntry[tEntries.Rows.Count];
			for(int i=0;i<tEntries.Rows.Count;i++)
			{
				Entries[i] = new FamilyEntry(
					int.Parse((string)tEntries.Rows[i]["FamilyEntryId"]),
					int.Parse((string)tEntries.Rows[i]["FamilyId"]),
					(string)tEntries.Rows[i]["Name"],
					(string)tEntries.Rows[i]["Extension"]);
			}
		}
		/// <summary>
		/// ListView representation - Simple name and primary extension
		/// </summary>
		/// <returns>Simple, human-friendly form</returns>
		public override string ToString()
		{
			return Name + " (" + Extension + ")";
		}
		/// <summary>
		/// Standard string representation - Family: All extensions (with spaces)
		/// </summary>
		/// <returns>Standard form.</returns>
		public string ToLongString()
		{
			return Name + ": " + ExtensionString();
		}
		/// <summary>
		/// Represent extensions: each extension, delimited by spaces
		/// </summary>
		public string ExtensionString()
		{
			// The primary extension comes first, then each entry's extension. For example, "cpp"
			// with entries "h" and "hpp" gives "cpp h hpp".
			string ret = Extension;
			foreach(FamilyEntry fe in Entries)
				ret += " " + fe.Extension;
			return ret;
		}
	}

	/// <summary>
	/// Schema is a DETAIL-table entity non-persistent representation
	/// </summary>
	public class Schema
	{
		public int Id;
		public string Name;
		public SchemaEntry[] Entries;

		/// <summary>
		/// Construct a schema from a table of entries
		/// </summary>
		/// <param name="tEntries">A table from GetRecordsFromTable</param>
		public Schema(int id, string name, DataTable tEntries)
		{
			Id = id;
			Name = name;
			// Sized to the row count, so a schema with no rows gets an empty Entries array.
			Entries = new SchemaEntry[tEntries.Rows.Count];
			for(int i=0;i<tEntries.Rows.Count;i++)
			{
				// The id columns are cast to string before parsing, so this expects the table to
				// store them as text.
				Entries[i] = new SchemaEntry(
					int.Parse((string)tEntries.Rows[i]["SchemaEntryId"]),
					int.Parse((string)tEntries.Rows[i]["SchemaId"]),
					(string)tEntries.Rows[i]["Name"],
					(string)tEntries.Rows[i]["Filter"]);
			}
		}
		/// <summary>
		/// ListView representation - simple name
		/// </summary>
		/// <returns>Just the name</returns>
		public override string ToString()
		{
			return Name;
		}
		/// <summary>
		/// Standard string representation - Schema: All filters (with spaces)
		/// </summary>
		/// <returns>Mostly human readable</returns>
		public string ToLongString()
		{
			return Name + ": " + FilterString();
		}
		/// <summary>
		/// Return the filter strings, space delimited
		/// </summary>
		/// <returns>Convenience routine</returns>
		public string FilterString()
		{
			// Every filter is prefixed with a space and Trim removes the first one. For example,
			// "*.cs" and "*.resx" give "*.cs *.resx", and no entries give an empty result.
			string ret = "";
			foreach(SchemaEntry se in Entries)
				ret += " " + se.Filter;
			return ret.Trim();
		}
		/// <summary>
		/// Used to tell an OpenFileDialog how to filter. Takes the spaced filter string array and the name of the schema
		/// and builds a pipe-delimited list. Appended on the end is "All files|*.*"
		/// </summary>
		/// <returns>A pipe-delimited schema description used in Windows OpenFile common dialog</returns>
		public string DelimitedFilterString()
		{
			// Start with Schema name + semicolon-delimited filters
			string ret = Name + " Schema|" + FilterString().Replace(' ', ';');
			// Append the rest of the possibly-multiple filters
			foreach(SchemaEntry se in Entries)
				ret += "|" + se.Name + "|" + se.Filter;
			// Tag this filter on the end
			ret += "|All files|*.*";
			return ret;
		}
	}

	/// <summary>
	/// A single entry for a schema
	/// </summary>
	public class SchemaEntry
	{
		public int Id;
		public int SchemaId;
		public string Name;
		public string Filter;

		public SchemaEntry(int id, int sid, string n, string f)
		{
			Id = id;
			SchemaId = sid;
			Name = n;
			Filter = f;
		}
	}
	/// <summary>
	/// A single entry for a family
	/// </summary>
	public class FamilyEntry
	{
		public int Id;
		public int FamilyId;
		public string Name;
		public string Extension;

		public FamilyEntry(int id, int sid, string n, string e)
		{
			Id = id;
			FamilyId = sid;
			Name = n;
			Extension = e;
		}
	}

	/// <summary>
	/// Project-specific settings for Local Path with a Schema
	/// </summary>
	public class ProjectBinding
	{
		public int Id;
		public string Server;
		public int ProjectId;
		public int SchemaId;
		public string LocalPath;

		public ProjectBinding(int id, string serv, int pid, int sid, string path)
		{
			Id = id;
			this.Server = serv;
			ProjectId = pid;
			SchemaId = sid;
			LocalPath = path;
		}

		public string ServerPath(string strLocalPath)
		{
			// Strips LocalPath.Length characters from the front without comparing them, so the
			// argument is expected to start with LocalPath. For example, "C:\Work" and
			// "C:\Work\a.txt" give "\a.txt". A shorter argument throws
			// ArgumentOutOfRangeException.
			return strLocalPath.Substring(LocalPath.Length);
		}
	}

	/// <summary>
	/// Simple object-encapsulated string for queries
	/// </summary>
	public class Query
	{
		/// <summary>
		/// SQL can use placeholders {0} to {19}; a higher index makes AppendFormat throw
		/// FormatException. Unset slots are null and format as empty text.
		/// </summary>
		public object[] Params = new object[20];
		public Query(string sql)
			{SQL = sql;}
		public string SQL = "";

		public static implicit operator string (Query q) 
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder("");
			// Literal braces in SQL must be doubled, or AppendFormat throws FormatException.
			s.AppendFormat(q.SQL, q.Params);
			return s.ToString();
		}

	}
}
