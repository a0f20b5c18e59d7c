using System;

namespace SQLiteNET
{
    /// <summary>
    /// Exception type that represents a SQLite error.
    /// </summary>
    public class SQLiteException : Exception
    {
        /// <summary>
        /// Holds the engine error code alongside the message so callers can branch on it.
        /// </summary>
        private int m_errorCode;
        public int ErrorCode
        {
            get
            {
                return m_errorCode;
            }
        }

        public SQLiteException(string msg, int errorCode) : base(msg)
        {
            m_errorCode = errorCode;
        }
    }
}
