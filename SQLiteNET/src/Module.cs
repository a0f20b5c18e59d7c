/*
 * Binds native SQLite and C runtime functions and wraps them in static helpers that take a proxy
 * pointer, resolving its connection through DatabaseHandle. A second group stores a GCHandle in a
 * slot so native code can reach a managed DataBase: create the slot with an empty handle, retarget
 * and read it, then free it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using SQLiteNET;

internal partial class Module
{
    [DllImport("sqlite.dll", EntryPoint = "sqlite_libversion")]
    public static extern unsafe sbyte* sqlite_libversion();
    [DllImport("sqlite.dll", EntryPoint = "sqlite_libencoding")]
    public static extern unsafe sbyte* sqlite_libencoding();
    [DllImport("sqlite.dll", EntryPoint = "sqlite_interrupt")]
    public static extern unsafe void sqlite_interrupt(void* db);
    [DllImport("sqlite.dll", EntryPoint = "sqlite_last_insert_rowid")]
    public static extern unsafe int sqlite_last_insert_rowid(void* db);
    [DllImport("sqlite.dll", EntryPoint = "sqlite_changes")]
    public static extern unsafe int sqlite_changes(void* db);
    [DllImport("sqlite.dll", EntryPoint = "sqlite_freemem")]
    public static extern unsafe void sqlite_freemem(void* memory);
    [DllImport("sqlite.dll", EntryPoint = "sqlite_close")]
    public static extern unsafe void sqlite_close(void* db);
    [DllImport("sqlite.dll", EntryPoint = "sqlite_open")]
    public static extern unsafe void* sqlite_open(sbyte* filename, int mode, sbyte** errmsg);
    [DllImport("libc", EntryPoint = "malloc")]
    [SuppressUnmanagedCodeSecurity]
    private static extern unsafe void* malloc(UIntPtr size);
    /// <summary>
    /// Widens the 32-bit size to the platform word before calling malloc; the returned block is
    /// released with delete, which maps to free.
    /// </summary>
    public static unsafe void* @new(uint size) => malloc((UIntPtr)size);
    [DllImport("libc", EntryPoint = "free")]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* memory);
    /// <summary>
    /// The proxy argument is unused here; the block goes back through SQLite's own freeing routine,
    /// not through delete.
    /// </summary>
    public static unsafe void FreeMemory(SQLiteNETProxy* t, void* memory)
    {
        sqlite_freemem(memory);
    }

    public static unsafe int GetLastInsertRowId(SQLiteNETProxy* t)
    {
        return sqlite_last_insert_rowid(DatabaseHandle(t));
    }

    public static unsafe void Interrupt(SQLiteNETProxy* t)
    {
        // Interrupting stops the query running on the proxy's connection.
        sqlite_interrupt(DatabaseHandle(t));
    }

    /// <summary>
    /// Row callback for query execution: p_instance carries the proxy, and a null pointer drops the
    /// row. Returning 0 tells SQLite to keep delivering rows; a nonzero value would abort the
    /// query.
    /// </summary>
    public static unsafe int g_sqlite_callback(void* p_instance, int argc, sbyte** argv, sbyte** columnNames)
    {
        if (p_instance != null)
        {
            AddRow((SQLiteNETProxy*)p_instance, argc, argv, columnNames);
        }
        return 0;
    }

    public static unsafe GCHandleSlot* CreateHandle(GCHandleSlot* t)
    {
        // The handle starts with no target, so SetHandleTarget must attach a DataBase before
        // GetHandleTarget returns one.
        GCHandle handle = GCHandle.Alloc(null);
        t->handle = ((IntPtr)handle).ToInt32();
        return t;
    }

    public static unsafe void FreeHandle(GCHandleSlot* t)
    {
        GCHandle handle = (GCHandle)new IntPtr(t->handle);
        handle.Free();
        // Zeroing marks the slot empty after the handle is released.
        t->handle = 0;
    }

    public static unsafe GCHandleSlot* SetHandleTarget(GCHandleSlot* target, DataBase t)
    {
        GCHandle handle = (GCHandle)new IntPtr(target->handle);
        // Retargets the existing handle instead of allocating, so the same slot can be reused.
        handle.Target = t;
        return target;
    }

    public static unsafe DataBase GetHandleTarget(GCHandleSlot* t)
    {
        GCHandle handle = (GCHandle)new IntPtr(t->handle);
        return (DataBase)handle.Target;
    }
}
