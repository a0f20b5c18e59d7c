/*
 * Stand-in for the SQLite 2 C library (sqlite.dll) that SQLiteNET imports.
 * SQLite 2 is not served here, so this offers the SQLite 2 calls that the
 * managed proxy (SQLiteNET/src/Module.cs) makes, on top of SQLite 3.
 * Handles are small numbers (slot + 1) because Module keeps them as 32-bit values.
 */
#include <stdarg.h>
#include <ctype.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <sqlite3.h>

#define MAX_DATABASES 1024

typedef int (*sqlite_callback)(void *, int, char **, char **);

static sqlite3 *g_databases[MAX_DATABASES];
static pthread_mutex_t g_slots = PTHREAD_MUTEX_INITIALIZER;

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
    void *handle = 0;
    pthread_mutex_lock(&g_slots);
    for (intptr_t slot = 0; slot < MAX_DATABASES && !handle; slot++) {
        if (g_databases[slot])
            continue;
        /* Windows paths: the callers build them with backslashes. */
        char *path = sqlite3_mprintf("%s", filename);
        for (char *c = path; c && *c; c++)
            if (*c == '\\')
                *c = '/';
        sqlite3 *db = 0;
        int rc = path ? sqlite3_open(path, &db) : SQLITE_NOMEM;
        sqlite3_free(path);
        if (rc != SQLITE_OK) {
            set_error(errmsg, db ? sqlite3_errmsg(db) : "out of memory");
            sqlite3_close(db);
            break;
        }
        /* SQLite 2 names: plain names for "*", the written text for "Table.Column". */
        sqlite3_exec(db, "PRAGMA short_column_names=OFF; PRAGMA full_column_names=OFF;", 0, 0, 0);
        g_databases[slot] = db;
        handle = (void *)(slot + 1);
    }
    pthread_mutex_unlock(&g_slots);
    if (!handle && errmsg && !*errmsg)
        set_error(errmsg, "too many open databases");
    return handle;
}

void sqlite_close(void *handle)
{
    sqlite3 *db = lookup(handle);
    if (!db)
        return;
    sqlite3_close_v2(db);
    pthread_mutex_lock(&g_slots);
    g_databases[(intptr_t)handle - 1] = 0;
    pthread_mutex_unlock(&g_slots);
}

/* How many tables the statement's outer FROM clause names (joins and commas), as SQLite 2 counted them. */
static int from_count(const char *sql)
{
    static const char *const ends[] = { "where", "group", "order", "limit", "having", "union", "except", "intersect", 0 };
    int depth = 0, in_from = 0, count = 0;
    for (const char *p = sql; *p; p++) {
        if (*p == '\'' || *p == '"' || *p == '[') {
            char close = *p == '[' ? ']' : *p;
            while (p[1] && p[1] != close)
                p++;
            if (p[1])
                p++;
            continue;
        }
        if (*p == '(') depth++;
        else if (*p == ')') depth--;
        if (depth != 0)
            continue;
        if (in_from && *p == ',')
            count++;
        if (!isalpha((unsigned char)*p) || (p > sql && (isalnum((unsigned char)p[-1]) || p[-1] == '_' || p[-1] == '.')))
            continue;
        size_t n = 0;
        while (isalnum((unsigned char)p[n]) || p[n] == '_')
            n++;
        if (!in_from && n == 4 && sqlite3_strnicmp(p, "from", 4) == 0) {
            in_from = 1;
            count = 1;
        } else if (in_from && n == 4 && sqlite3_strnicmp(p, "join", 4) == 0) {
            count++;
        } else if (in_from) {
            for (int i = 0; ends[i]; i++)
                if (strlen(ends[i]) == n && sqlite3_strnicmp(p, ends[i], (int)n) == 0)
                    return count;
        }
        p += n - 1;
    }
    return count;
}

/*
 * Column names as SQLite 2 gave them: the text of the column as written (or its AS name), and
 * for the columns of a "*" over more than one table, "Table.Column". The second form is what
 * SQLite 3 gives under full_column_names, so a statement over a join is prepared a second time
 * that way; a name only that form qualifies comes from a "*".
 */
static char **column_names(sqlite3_stmt *stmt, int columns)
{
    char **names = sqlite3_malloc64(sizeof(char *) * 2 * (columns ? columns : 1));
    sqlite3_stmt *full = 0;
    if (from_count(sqlite3_sql(stmt)) > 1) {
        sqlite3 *db = sqlite3_db_handle(stmt);
        sqlite3_exec(db, "PRAGMA full_column_names=ON", 0, 0, 0);
        sqlite3_prepare_v2(db, sqlite3_sql(stmt), -1, &full, 0);
        sqlite3_exec(db, "PRAGMA full_column_names=OFF", 0, 0, 0);
    }
    for (int i = 0; names && i < columns; i++) {
        const char *name = sqlite3_column_name(stmt, i);
        const char *qualified = full ? sqlite3_column_name(full, i) : 0;
        if (qualified && strchr(qualified, '.') && !strchr(name, '.'))
            name = qualified;
        names[i] = sqlite3_mprintf("%s", name);
    }
    sqlite3_finalize(full);
    return names;
}

static void free_names(char **names, int columns)
{
    for (int i = 0; names && i < columns; i++)
        sqlite3_free(names[i]);
    sqlite3_free(names);
}

/* Runs each statement of the SQL, handing every row to the callback with its values as text. */
int sqlite_exec(void *handle, const char *sql, sqlite_callback callback, void *arg, char **errmsg)
{
    sqlite3 *db = lookup(handle);
    if (errmsg)
        *errmsg = 0;
    if (!db) {
        set_error(errmsg, "library routine called out of sequence");
        return SQLITE_MISUSE;
    }
    int rc = SQLITE_OK;
    const char *tail = sql;
    while (rc == SQLITE_OK && tail && *tail) {
        sqlite3_stmt *stmt = 0;
        rc = sqlite3_prepare_v2(db, tail, -1, &stmt, &tail);
        if (rc != SQLITE_OK || !stmt)
            break;
        int columns = sqlite3_column_count(stmt);
        /* named before the first step, while the second preparation can change no running statement */
        char **names = callback && columns ? column_names(stmt, columns) : 0;
        while ((rc = sqlite3_step(stmt)) == SQLITE_ROW) {
            if (!callback)
                continue;
            if (!names) {
                rc = SQLITE_NOMEM;
                break;
            }
            for (int i = 0; i < columns; i++)
                names[columns + i] = (char *)sqlite3_column_text(stmt, i);
            if (callback(arg, columns, names + columns, names) != 0) {
                rc = SQLITE_ABORT;
                break;
            }
        }
        if (rc == SQLITE_DONE)
            rc = SQLITE_OK;
        if (rc != SQLITE_OK)
            set_error(errmsg, rc == SQLITE_ABORT ? "callback requested query abort" : sqlite3_errmsg(db));
        free_names(names, columns);
        sqlite3_finalize(stmt);
    }
    if (rc != SQLITE_OK && errmsg && !*errmsg)
        set_error(errmsg, sqlite3_errmsg(db));
    return rc;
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
