namespace SQLiteNET {
    using System.Data;

    public partial class DataBase {
        string m_databaseName;
        int m_changes;
        private DataTable m_DataTable_Results;
        private unsafe SQLiteNETProxy* m_proxy_handle;
        private DB_EVENT_MODE m_currentEventMode;
        private DB_DATA_TABLE_MODE m_currentDatabTableMode;
        private static int ISScalar;
        private static object ScalarValue;
        private DataBase.__Delegate_OnNewRow m_onNewRow;

        /// <summary>
        /// Allocates and constructs the native proxy that does the database work, passing this
        /// instance to it.
        /// </summary>
        public unsafe DataBase(string p_databaseName) {
            this.m_onNewRow = null;
            this.m_databaseName = p_databaseName;
            SQLiteNETProxy* tmp0 = (SQLiteNETProxy*)Module.@new(276u);
            bool creating = false;
            SQLiteNETProxy* newtmp0;
            try {
                // The native block is released only if the proxy constructor throws; on success
                // ownership passes to m_proxy_handle, and a null allocation leaves the handle
                // null.
                newtmp0 = (tmp0 != null) ? Module.u(tmp0, this) : null;
                creating = true;
            } finally {
                if (!creating) {
                    Module.delete((void*)tmp0);
                }
            }
            this.m_proxy_handle = newtmp0;
        }

        /// <summary>
        /// Runs without per-row events but still builds the result table, using the given busy
        /// delay and retry count.
        /// </summary>
        public int Execute(string SQL_Query, int BusyDelayms, int RetryCount) => this.Execute(SQL_Query, DB_EVENT_MODE.NOEVENTS, DB_DATA_TABLE_MODE.DATATABLE, BusyDelayms, RetryCount);

        public int Execute(string SQL_Query, DB_EVENT_MODE UseEvents, DB_DATA_TABLE_MODE BuildDataTable) => this.Execute(SQL_Query, UseEvents, BuildDataTable, 10, 3);

        /// <summary>
        /// Defaults are a 10 ms busy delay and 3 retries.
        /// </summary>
        public int Execute(string SQL_Query) => this.Execute(SQL_Query, DB_EVENT_MODE.NOEVENTS, DB_DATA_TABLE_MODE.DATATABLE, 10, 3);
    }
}
