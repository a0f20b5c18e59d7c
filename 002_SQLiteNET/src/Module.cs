using System;
using System.Runtime.CompilerServices;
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
    public static extern unsafe void sqlite_interrupt(void* __unnamed000);
    [DllImport("sqlite.dll", EntryPoint = "sqlite_last_insert_rowid")]
    public static extern unsafe int sqlite_last_insert_rowid(void* __unnamed000);
    [DllImport("sqlite.dll", EntryPoint = "sqlite_changes")]
    public static extern unsafe int sqlite_changes(void* __unnamed000);
    [DllImport("sqlite.dll", EntryPoint = "sqlite_freemem")]
    public static extern unsafe void sqlite_freemem(void* __unnamed000);
    [DllImport("sqlite.dll", EntryPoint = "sqlite_close")]
    public static extern unsafe void sqlite_close(void* __unnamed000);
    [DllImport("sqlite.dll", EntryPoint = "sqlite_open")]
    public static extern unsafe void* sqlite_open(sbyte* filename, int mode, sbyte** errmsg);
    [DllImport("libc", EntryPoint = "malloc")]
    [SuppressUnmanagedCodeSecurity]
    private static extern unsafe void* malloc(UIntPtr p0);
    public static unsafe void* @new(uint p0) => malloc((UIntPtr)p0);
    [DllImport("libc", EntryPoint = "free")]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* _itoa(int p0, sbyte* p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int NativeInvoke(void* p0, uint p1, void* p2);
    public static unsafe void FreeMemory(SQLiteNETProxy* t, void* __unnamed000)
    {
        sqlite_freemem(__unnamed000);
    }

    public static unsafe int GetLastInsertRowId(SQLiteNETProxy* t)
    {
        // Reads the native database handle stored as a 32-bit value at byte offset 4 of the proxy,
        // so this layout only holds in a 32-bit process.
        return sqlite_last_insert_rowid((void*)*(int*)((nint)t + 4));
    }

    public static unsafe void Interrupt(SQLiteNETProxy* t)
    {
        // Uses the same handle at offset 4; interrupting stops the query running on that
        // connection.
        sqlite_interrupt((void*)*(int*)((nint)t + 4));
    }

    /// <summary>
    /// Row callback handed to the engine; a null instance pointer skips forwarding the row.
    /// Returning zero lets the engine continue to the next row, since a nonzero result would abort
    /// the query.
    /// </summary>
    public static unsafe int g_sqlite_callback(void* p_instance, int argc, sbyte** argv, sbyte** columnNames)
    {
        if (p_instance != null)
        {
            ac((SQLiteNETProxy*)p_instance, argc, argv, columnNames);
        }
        return 0;
    }

    [SpecialName]
    public static unsafe h* CreateHandle(h* t)
    {
        GCHandle handle;
        // Allocated with no target so the slot exists before a DataBase is attached through
        // SetHandleTarget.
        GCHandle allocated = GCHandle.Alloc((object)null);
        handle = allocated;
        IntPtr pointer = (nint)handle;
        *(int*)t = pointer.ToInt32();
        return t;
    }

    /// <summary>
    /// Must be called exactly once per CreateHandle; zeroing the field afterwards marks the slot as
    /// released.
    /// </summary>
    public static unsafe void FreeHandle(h* t)
    {
        GCHandle handle;
        nint pointer;
        pointer = default(nint);
        pointer = new IntPtr(*(int*)t);
        handle = (GCHandle)pointer;
        GCHandle toFree = handle;
        toFree.Free();
        *(int*)t = 0;
    }

    public static unsafe h* SetHandleTarget(h* target, DataBase t)
    {
        nint pointer;
        pointer = default(nint);
        pointer = new IntPtr(*(int*)target);
        GCHandle handle = (GCHandle)pointer;
        // Retargets the existing handle instead of allocating, so the same h can be reused.
        handle.Target = (object)t;
        return target;
    }

    public static unsafe DataBase GetHandleTarget(h* t)
    {
        nint pointer;
        pointer = default(nint);
        pointer = new IntPtr(*(int*)t);
        GCHandle handle = (GCHandle)pointer;
        // Throws InvalidCastException if the target is not a DataBase; returns null when no target
        // was set.
        return (DataBase)handle.Target;
    }
}
