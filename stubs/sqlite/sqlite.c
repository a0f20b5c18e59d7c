/*
 * Stand-in for the SQLite 2 C library (sqlite.dll) that SQLiteNET imports.
 * SQLite 2 is not served here, so this offers the SQLite 2 calls that the
 * managed proxy (002_SQLiteNET/src/Module.cs) makes, on top of SQLite 3.
 * Handles are small numbers (slot + 1) because Module keeps them as 32-bit values.
 */
#include <stdarg.h>
#include <stdint.h>
#include <sqlite3.h>

#define MAX_DATABASES 1024

typedef int (*sqlite_callback)(void *, int, char **, char **);

static sqlite3 *g_databases[MAX_DATABASES];

static sqlite3 *lookup(void *handle)
{
    intptr_t slot = (intptr_t)handle - 1;
    return (slot >= 0 && slot < MAX_DATABASES) ? g_databases[slot] : 0;
}

static void set_error(char **errmsg, const char *text)
{
    if (errmsg)
        *errmsg = sqlite3_mprintf("%s", text);
}

void *sqlite_open(const char *filename, int mode, char **errmsg)
{
    (void)mode;
    for (intptr_t slot = 0; slot < MAX_DATABASES; slot++) {
        if (g_databases[slot])
            continue;
        sqlite3 *db = 0;
        if (sqlite3_open(filename, &db) != SQLITE_OK) {
            set_error(errmsg, db ? sqlite3_errmsg(db) : "out of memory");
            sqlite3_close(db);
            return 0;
        }
        /* SQLite 2 names: plain names for "*", the written text for "Table.Column". */
        sqlite3_exec(db, "PRAGMA short_column_names=OFF; PRAGMA full_column_names=OFF;", 0, 0, 0);
        g_databases[slot] = db;
        return (void *)(slot + 1);
    }
    set_error(errmsg, "too many open databases");
    return 0;
}

void sqlite_close(void *handle)
{
    sqlite3 *db = lookup(handle);
    if (!db)
        return;
    sqlite3_close_v2(db);
    g_databases[(intptr_t)handle - 1] = 0;
}

int sqlite_exec(void *handle, const char *sql, sqlite_callback callback, void *arg, char **errmsg)
{
    sqlite3 *db = lookup(handle);
    if (!db) {
        set_error(errmsg, "library routine called out of sequence");
        return SQLITE_MISUSE;
    }
    return sqlite3_exec(db, sql, callback, arg, errmsg);
}

int sqlite_changes(void *handle) { return lookup(handle) ? sqlite3_changes(lookup(handle)) : 0; }

int sqlite_last_insert_rowid(void *handle)
{
    return lookup(handle) ? (int)sqlite3_last_insert_rowid(lookup(handle)) : 0;
}

void sqlite_interrupt(void *handle)
{
    if (lookup(handle))
        sqlite3_interrupt(lookup(handle));
}

void sqlite_freemem(void *p) { sqlite3_free(p); }

const char *sqlite_libversion(void) { return sqlite3_libversion(); }

const char *sqlite_libencoding(void) { return "UTF-8"; }

char *sqlite_mprintf(const char *format, ...)
{
    va_list ap;
    va_start(ap, format);
    char *result = sqlite3_vmprintf(format, ap);
    va_end(ap);
    return result;
}
