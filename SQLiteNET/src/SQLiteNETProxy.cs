using System;
using System.Data;
using System.Runtime.InteropServices;
using SQLiteNET;

/// <summary>
/// Slot for the GCHandle that leads from the native proxy back to its DataBase.
/// </summary>
internal struct GCHandleSlot
{
    public int handle;
}

/// <summary>
/// The native proxy block behind a DataBase: the handle slot at offset 0, the engine's database
/// handle as a 32-bit value at offset 4 and the count of rows read by the running query at offset 8.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 276)]
internal struct SQLiteNETProxy
{
    [FieldOffset(0)] public GCHandleSlot target;
    [FieldOffset(4)] public int database;
    [FieldOffset(8)] public int rowCount;
}

internal partial class Module
{
    public unsafe delegate int sqlite_callback(void* p_instance, int argc, sbyte** argv, sbyte** columnNames);

    // Kept alive for as long as the library may call it.
    public static readonly unsafe sqlite_callback g_callback = g_sqlite_callback;

    [DllImport("sqlite.dll", EntryPoint = "sqlite_exec")]
    public static extern unsafe int sqlite_exec(void* db, sbyte* sql, sqlite_callback callback, void* p_instance, sbyte** errmsg);

    [DllImport("sqlite.dll", EntryPoint = "sqlite_mprintf")]
    private static extern unsafe sbyte* sqlite_mprintf(sbyte* format,
        sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, sbyte* p5, sbyte* p6, sbyte* p7, sbyte* p8, sbyte* p9,
        sbyte* p10, sbyte* p11, sbyte* p12, sbyte* p13, sbyte* p14, sbyte* p15, sbyte* p16, sbyte* p17, sbyte* p18, sbyte* p19,
        sbyte* p20, sbyte* p21, sbyte* p22, sbyte* p23, sbyte* p24, sbyte* p25, sbyte* p26, sbyte* p27, sbyte* p28, sbyte* p29,
        sbyte* p30, sbyte* p31, sbyte* p32, sbyte* p33, sbyte* p34, sbyte* p35, sbyte* p36, sbyte* p37, sbyte* p38, sbyte* p39,
        sbyte* p40, sbyte* p41, sbyte* p42, sbyte* p43, sbyte* p44, sbyte* p45, sbyte* p46, sbyte* p47, sbyte* p48, sbyte* p49);

    public static unsafe void* DatabaseHandle(SQLiteNETProxy* t) => (void*)t->database;

    /// <summary>
    /// Builds the proxy: opens the database file and points the handle slot at the DataBase.
    /// </summary>
    public static unsafe SQLiteNETProxy* CreateProxy(SQLiteNETProxy* t, DataBase db)
    {
        IntPtr name = Marshal.StringToHGlobalAnsi(db.Name);
        sbyte* error = null;
        void* handle = sqlite_open((sbyte*)name, 0, &error);
        Marshal.FreeHGlobal(name);
        if (handle == null)
        {
            string message = error != null ? new string(error) : "unable to open database " + db.Name;
            if (error != null)
                sqlite_freemem(error);
            throw new SQLiteException(message, (int)SQLITE_RESULTS.SQLITE_CANTOPEN);
        }
        t->database = (int)handle;
        t->rowCount = 0;
        CreateHandle(&t->target);
        SetHandleTarget(&t->target, db);
        return t;
    }

    /// <summary>
    /// SQLite's printf of the format with up to fifty values; the text is freed through FreeMemory.
    /// The values are vmPrintf's HGlobal copies, made for this call alone: they are freed here.
    /// </summary>
    public static unsafe sbyte* MPrintf(SQLiteNETProxy* t, sbyte* format, params sbyte*[] values)
    {
        sbyte*[] v = new sbyte*[50];
        Array.Copy(values, v, values.Length);
        sbyte* text = sqlite_mprintf(format, v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], v[8], v[9],
            v[10], v[11], v[12], v[13], v[14], v[15], v[16], v[17], v[18], v[19],
            v[20], v[21], v[22], v[23], v[24], v[25], v[26], v[27], v[28], v[29],
            v[30], v[31], v[32], v[33], v[34], v[35], v[36], v[37], v[38], v[39],
            v[40], v[41], v[42], v[43], v[44], v[45], v[46], v[47], v[48], v[49]);
        for (int i = 0; i < values.Length; i++)
            Marshal.FreeHGlobal((IntPtr)values[i]);
        return text;
    }

    /// <summary>
    /// One row from the engine: added to the result table in DATATABLE mode, raised through
    /// CallNewRow in EVENTS mode. Values are kept as strings.
    /// </summary>
    public static unsafe void AddRow(SQLiteNETProxy* t, int argc, sbyte** argv, sbyte** columnNames)
    {
        DataBase db = GetHandleTarget(&t->target);
        DataTable table = db.CurrentDataTableMode == DB_DATA_TABLE_MODE.DATATABLE ? db.DataTable : new DataTable();
        if (table.Columns.Count == 0)
        {
            for (int i = 0; i < argc; i++)
                table.Columns.Add(new string(columnNames[i]), typeof(string));
        }
        DataRow row = table.NewRow();
        for (int i = 0; i < argc; i++)
        {
            if (argv[i] != null)
                row[i] = new string(argv[i]);
        }
        table.Rows.Add(row);
        t->rowCount++;
        if (db.CurrentEventMode == DB_EVENT_MODE.EVENTS)
            db.CallNewRow(t->rowCount, row);
    }
}
