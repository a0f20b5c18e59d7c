/*
 * Wraps a native SQLite engine behind a proxy that the constructor allocates and Close frees, so
 * every other call needs an open instance and Close must come last. Execute hands the query to
 * sqlite_exec as an ANSI copy, along with a shared callback and the proxy. It retries busy or
 * locked results, records the change count and turns other failures into SQLiteException. The
 * shorter overloads default to no events, a DataTable, a 10 ms delay and 3 retries. ExecuteScalar
 * keeps its flag and result in static fields, which all instances share.
 */
namespace SQLiteNET {
    using System;
    using System.Data;
    using System.Runtime.InteropServices;
    using System.Threading;

    public partial class DataBase {
        string m_databaseName;
        int m_changes;
        private DataTable m_DataTable_Results;
        private unsafe SQLiteNETProxy* m_proxy_handle;
        private DB_EVENT_MODE m_currentEventMode;
        private DB_DATA_TABLE_MODE m_currentDataTableMode;
        private static int ISScalar;
        private static object ScalarValue;
        private NewRowHandler m_onNewRow;

        public unsafe DataBase(string p_databaseName) {
            this.m_onNewRow = null;
            this.m_databaseName = p_databaseName;
            // The block comes from Module.@new; if CreateProxy throws, the finally deletes it
            // before the exception leaves. A null allocation leaves the handle null.
            SQLiteNETProxy* proxy = (SQLiteNETProxy*)Module.@new((uint)sizeof(SQLiteNETProxy));
            bool created = false;
            try {
                this.m_proxy_handle = (proxy != null) ? Module.CreateProxy(proxy, this) : null;
                created = true;
            } finally {
                if (!created) {
                    Module.delete(proxy);
                }
            }
        }

        public int Execute(string SQL_Query, int BusyDelayms, int RetryCount) => this.Execute(SQL_Query, DB_EVENT_MODE.NOEVENTS, DB_DATA_TABLE_MODE.DATATABLE, BusyDelayms, RetryCount);

        public int Execute(string SQL_Query, DB_EVENT_MODE UseEvents, DB_DATA_TABLE_MODE BuildDataTable) => this.Execute(SQL_Query, UseEvents, BuildDataTable, 10, 3);

        public int Execute(string SQL_Query) => this.Execute(SQL_Query, DB_EVENT_MODE.NOEVENTS, DB_DATA_TABLE_MODE.DATATABLE, 10, 3);

        /// <summary>
        /// Runs the SQL through the engine with the given modes, retrying a busy or locked
        /// database after the delay up to RetryCount times; throws SQLiteException on an error.
        /// </summary>
        public unsafe int Execute(string SQL_Query, DB_EVENT_MODE UseEvents, DB_DATA_TABLE_MODE BuildDataTable, int BusyDelayms, int RetryCount) {
            this.m_currentEventMode = UseEvents;
            this.m_currentDataTableMode = BuildDataTable;
            IntPtr sql = Marshal.StringToHGlobalAnsi(SQL_Query);
            sbyte* error = null;
            try {
                int result;
                // attempt runs from 0 to RetryCount, so RetryCount 3 allows up to 4 calls to
                // sqlite_exec.
                for (int attempt = 0; ; attempt++) {
                    if (BuildDataTable == DB_DATA_TABLE_MODE.DATATABLE) {
                        // A new table on each attempt discards rows gathered by an attempt that
                        // ended busy.
                        this.m_DataTable_Results = new DataTable();
                    }
                    this.m_proxy_handle->rowCount = 0;
                    result = Module.sqlite_exec(Module.DatabaseHandle(this.m_proxy_handle), (sbyte*)sql, Module.g_callback, this.m_proxy_handle, &error);
                    bool busy = result == (int)SQLITE_RESULTS.SQLITE_BUSY || result == (int)SQLITE_RESULTS.SQLITE_LOCKED;
                    if (!busy || attempt >= RetryCount) {
                        break;
                    }
                    // The failed attempt's message is freed before retrying, so only the last
                    // attempt's message can be reported.
                    Module.sqlite_freemem(error);
                    error = null;
                    Thread.Sleep(BusyDelayms);
                }
                this.m_changes = Module.sqlite_changes(Module.DatabaseHandle(this.m_proxy_handle));
                // ExecuteScalar interrupts the query once it has its value.
                bool scalarDone = result == (int)SQLITE_RESULTS.SQLITE_INTERRUPT && ISScalar != 0;
                if (result != (int)SQLITE_RESULTS.SQLITE_OK && !scalarDone) {
                    // When the engine gives no message, the result code's enum name becomes the
                    // text.
                    throw new SQLiteException(error != null ? new string(error) : ((SQLITE_RESULTS)result).ToString(), result);
                }
                return result;
            } finally {
                // This runs on every path, so both native buffers are released after the exception
                // text has been copied.
                Module.sqlite_freemem(error);
                Marshal.FreeHGlobal(sql);
            }
        }

        /// <summary>
        /// The first column of the first row, or null when there is no row.
        /// </summary>
        public object ExecuteScalar(string SQL_Query, int BusyDelayms, int RetryCount) {
            // The flag lets an interrupt result pass as success in Execute. The finally clears it
            // even when Execute throws.
            ISScalar = 1;
            ScalarValue = null;
            try {
                this.Execute(SQL_Query, DB_EVENT_MODE.EVENTS, DB_DATA_TABLE_MODE.DATATABLE, BusyDelayms, RetryCount);
                return ScalarValue;
            } finally {
                ISScalar = 0;
            }
        }

        public unsafe void Close() {
            // The database is closed before its handle and the proxy are freed. The pointer is
            // then nulled, so no call may follow Close.
            Module.sqlite_close(Module.DatabaseHandle(this.m_proxy_handle));
            Module.FreeHandle(&this.m_proxy_handle->target);
            Module.delete(this.m_proxy_handle);
            this.m_proxy_handle = null;
        }
    }
}
