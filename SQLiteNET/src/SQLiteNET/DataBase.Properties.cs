/*
 * Declares SQLite result codes and two on/off mode flags, plus the part of DataBase that exposes
 * its stored state and forwards native calls through Module with the proxy handle. Rows are
 * delivered through CallNewRow. In scalar mode it keeps the row's first column and interrupts the
 * statement; otherwise it raises OnNewRow to subscribers. The short Execute overloads fill in
 * fixed extra arguments and defer to fuller overloads.
 */
namespace SQLiteNET {
using System;
using System.Data;
using System.Runtime.CompilerServices;

   public enum SQLITE_RESULTS {SQLITE_OK = 0, SQLITE_ERROR = 1, SQLITE_INTERNAL = 2, SQLITE_PERM = 3,
                              SQLITE_ABORT = 4, SQLITE_BUSY = 5, SQLITE_LOCKED = 6, SQLITE_NOMEM = 7,
                              SQLITE_READONLY = 8, SQLITE_INTERRUPT = 9, SQLITE_IOERR = 10, SQLITE_CORRUPT = 11,
                              SQLITE_NOTFOUND = 12, SQLITE_FULL = 13, SQLITE_CANTOPEN = 14, SQLITE_PROTOCOL = 15,
                              SQLITE_EMPTY = 16, SQLITE_SCHEMA = 17, SQLITE_TOOBIG = 18, SQLITE_CONSTRAINT = 19,
                              SQLITE_MISMATCH = 20, SQLITE_MISUSE = 21, SQLITE_NOLFS = 22, SQLITE_AUTH = 23,
                              /// <summary>
                              /// ROW and DONE sit apart at 100 and 101 because they report step
                              /// progress rather than errors.
                              /// </summary>
                              SQLITE_FORMAT = 24, SQLITE_ROW = 100, SQLITE_DONE = 101 }
    
   public enum DB_EVENT_MODE {EVENTS = 1 , NOEVENTS = 0};
   
   public enum DB_DATA_TABLE_MODE {DATATABLE = 1, NODATATABLE = 0};
   
   
   public partial class DataBase {

   
      public delegate void NewRowHandler (int RowCount, DataRow CurrentRow);
   
   public string Name {
      get {
         return m_databaseName;
      }
      set {
         m_databaseName=value;
      }
   }
   
   public unsafe int Last_Insert_Rowid ()
    {
      return Module.GetLastInsertRowId(m_proxy_handle);
    }
   
   public DataTable DataTable {
      get {
         return m_DataTable_Results;
      }
       
   }
   
   public int Changes {
      get {
         return m_changes;
      }
      set {
         m_changes = value;
      }
       
   }
   
   public static unsafe string sqlite_libencoding ()
    {
      return  new string(Module.sqlite_libencoding());
    }
   public static unsafe string sqlite_libversion ()
    {
      return  new string(Module.sqlite_libversion());
    }
   public DB_EVENT_MODE CurrentEventMode {
      get {
         return m_currentEventMode;
      }
      
   }
   
   public DB_DATA_TABLE_MODE CurrentDataTableMode {
      get {
         return m_currentDataTableMode;
      }
       
   }
   
   public object ExecuteScalar(string SQL_Query)
    {
      // Passes fixed values 10 and 3 as the remaining arguments of the fuller overload.
      return ExecuteScalar(SQL_Query, 10, 3);
    }
   
   public int ExecuteNonQuery(string SQL_Query, int BusyDelayms, int RetryCount)
    {
      return Execute(SQL_Query, DB_EVENT_MODE.NOEVENTS, DB_DATA_TABLE_MODE.NODATATABLE, BusyDelayms, RetryCount);
    }
   
   public int ExecuteNonQuery(string SQL_Query)
    {
      return Execute(SQL_Query, DB_EVENT_MODE.NOEVENTS, DB_DATA_TABLE_MODE.NODATATABLE);
    }
   
   public unsafe void Interrupt()
    {
	  Module.Interrupt(m_proxy_handle);
    }
   
   public void CallNewRow(int RowCount, DataRow CurrentRow)
    {
      // A nonzero ISScalar selects scalar mode: only column 0 of the row is kept, then Interrupt
      // is called on the handle because one value is all that is wanted.
      if (ISScalar == 0)
        {
         RaiseNewRow(RowCount, CurrentRow);
        } else
        {
         ScalarValue = CurrentRow[0];
         Interrupt();
        }
    }
   
   public event NewRowHandler OnNewRow {
      // Synchronized locks on the instance, so subscribing, unsubscribing and RaiseNewRow never
      // overlap; Delegate.Combine and Remove build a new invocation list each time.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
         m_onNewRow = (NewRowHandler)Delegate.Combine(m_onNewRow, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
         m_onNewRow = (NewRowHandler)Delegate.Remove(m_onNewRow, value);
      }
   }
   
   [MethodImpl(MethodImplOptions.Synchronized)]
   protected void RaiseNewRow (int RowCount, DataRow CurrentRow)
    {
      // Removing the last handler with Delegate.Remove leaves null, so the check is needed before
      // invoking.
      if (m_onNewRow != null)
       m_onNewRow(RowCount, CurrentRow);
    }
   }
}
