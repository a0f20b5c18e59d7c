/*
 * Declares an exception type carrying no message or extra data.
 */
using System;

namespace SybeLix.Server
{
    public class RollbackException : Exception
    {
        public RollbackException()
        {
        }
    }
}
