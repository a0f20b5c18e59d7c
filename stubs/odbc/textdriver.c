/*
 * Stand-in for the "Microsoft Text Driver (*.txt; *.csv)" that SQLiteNETUtilities.Import asks
 * ODBC for: a small unixODBC driver that opens the folder given as Dbq and answers
 * SELECT * FROM [file] with the rows of that comma-separated file, whose first line names the
 * columns. Fields are text, empty fields are NULL, and a missing file is an error. Only the calls
 * that System.Data.Odbc makes to fill a DataSet are offered.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sql.h>
#include <sqlext.h>

typedef struct { char state[6]; char message[512]; int set; } diag_t;
typedef struct { diag_t diag; } env_t;
typedef struct { diag_t diag; char folder[1024]; } dbc_t;
typedef struct {
    diag_t diag;
    dbc_t *dbc;
    int columns, rows, row;
    char **names;
    char ***cells;          /* cells[row][column], NULL for an empty field */
    SQLLEN *offsets;        /* how much of each column SQLGetData has handed out */
} stmt_t;

static diag_t *diag_of(SQLSMALLINT type, SQLHANDLE handle)
{
    switch (type) {
    case SQL_HANDLE_ENV: return &((env_t *)handle)->diag;
    case SQL_HANDLE_DBC: return &((dbc_t *)handle)->diag;
    case SQL_HANDLE_STMT: return &((stmt_t *)handle)->diag;
    }
    return 0;
}

static SQLRETURN fail(diag_t *d, const char *state, const char *message, const char *detail)
{
    strncpy(d->state, state, 5);
    d->state[5] = 0;
    snprintf(d->message, sizeof d->message, "%s%s", message, detail ? detail : "");
    d->set = 1;
    return SQL_ERROR;
}

static void close_cursor(stmt_t *s)
{
    for (int r = 0; r < s->rows; r++) {
        for (int c = 0; c < s->columns; c++)
            free(s->cells[r][c]);
        free(s->cells[r]);
    }
    for (int c = 0; c < s->columns; c++)
        free(s->names[c]);
    free(s->cells);
    free(s->names);
    free(s->offsets);
    s->cells = 0; s->names = 0; s->offsets = 0;
    s->columns = s->rows = s->row = 0;
}

/* One line of the file split into fields; double quotes enclose a field, "" inside is a quote. */
static int split(const char *line, char ***out)
{
    int n = 0, cap = 8;
    char **fields = malloc(sizeof(char *) * cap);
    const char *p = line;
    for (;;) {
        size_t len = strlen(p);
        char *field = malloc(len + 1), *f = field;
        if (*p == '"') {
            for (p++; *p; p++) {
                if (*p == '"' && p[1] == '"') { *f++ = '"'; p++; }
                else if (*p == '"') { p++; break; }
                else *f++ = *p;
            }
            while (*p && *p != ',') p++;
        } else {
            while (*p && *p != ',') *f++ = *p++;
        }
        *f = 0;
        if (n == cap) fields = realloc(fields, sizeof(char *) * (cap *= 2));
        if (*field) fields[n++] = field;
        else { free(field); fields[n++] = 0; }
        if (*p != ',') break;
        p++;
    }
    *out = fields;
    return n;
}

static char *read_line(FILE *f)
{
    size_t cap = 256, len = 0;
    char *line = malloc(cap);
    int ch;
    while ((ch = fgetc(f)) != EOF && ch != '\n') {
        if (len + 1 == cap) line = realloc(line, cap *= 2);
        line[len++] = (char)ch;
    }
    if (ch == EOF && len == 0) { free(line); return 0; }
    if (len && line[len - 1] == '\r') len--;
    line[len] = 0;
    return line;
}

static SQLRETURN run(stmt_t *s, const char *sql)
{
    close_cursor(s);
    const char *open = strchr(sql, '['), *end = open ? strchr(open, ']') : 0;
    if (!open || !end || strncasecmp(sql, "SELECT * FROM", 13) != 0)
        return fail(&s->diag, "42000", "Only SELECT * FROM [file] is understood: ", sql);
    char path[2048];
    snprintf(path, sizeof path, "%s/%.*s", s->dbc->folder, (int)(end - open - 1), open + 1);
    FILE *f = fopen(path, "r");
    if (!f)
        return fail(&s->diag, "42S02", "The file could not be found: ", path);
    char *header = read_line(f);
    if (!header) { fclose(f); return fail(&s->diag, "42S02", "The file has no header line: ", path); }
    s->columns = split(header, &s->names);
    free(header);
    for (int c = 0; c < s->columns; c++)
        if (!s->names[c]) { s->names[c] = malloc(16); sprintf(s->names[c], "F%d", c + 1); }
    int cap = 16;
    s->cells = malloc(sizeof(char **) * cap);
    char *line;
    while ((line = read_line(f))) {
        if (*line) {
            char **fields;
            int n = split(line, &fields);
            char **row = calloc(s->columns, sizeof(char *));
            for (int c = 0; c < n; c++) {
                if (c < s->columns) row[c] = fields[c];
                else free(fields[c]);
            }
            free(fields);
            if (s->rows == cap) s->cells = realloc(s->cells, sizeof(char **) * (cap *= 2));
            s->cells[s->rows++] = row;
        }
        free(line);
    }
    fclose(f);
    s->offsets = calloc(s->columns ? s->columns : 1, sizeof(SQLLEN));
    return SQL_SUCCESS;
}

static SQLRETURN copy_string(const char *value, SQLPOINTER out, SQLLEN size, void *length, int length_is_small)
{
    SQLLEN n = (SQLLEN)strlen(value);
    if (out && size > 0) {
        SQLLEN copy = n < size ? n : size - 1;
        memcpy(out, value, copy);
        ((char *)out)[copy] = 0;
    }
    if (length) {
        if (length_is_small) *(SQLSMALLINT *)length = (SQLSMALLINT)n;
        else *(SQLINTEGER *)length = (SQLINTEGER)n;
    }
    return (out && size > 0 && n >= size) ? SQL_SUCCESS_WITH_INFO : SQL_SUCCESS;
}

SQLRETURN SQL_API SQLAllocHandle(SQLSMALLINT type, SQLHANDLE input, SQLHANDLE *output)
{
    switch (type) {
    case SQL_HANDLE_ENV: *output = calloc(1, sizeof(env_t)); return SQL_SUCCESS;
    case SQL_HANDLE_DBC: *output = calloc(1, sizeof(dbc_t)); return SQL_SUCCESS;
    case SQL_HANDLE_STMT: {
        stmt_t *s = calloc(1, sizeof(stmt_t));
        s->dbc = input;
        *output = s;
        return SQL_SUCCESS;
    }
    }
    return SQL_ERROR;
}

SQLRETURN SQL_API SQLFreeHandle(SQLSMALLINT type, SQLHANDLE handle)
{
    if (type == SQL_HANDLE_STMT)
        close_cursor(handle);
    free(handle);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLSetEnvAttr(SQLHENV env, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER length)
{
    return SQL_SUCCESS;
}

/* Dbq=folder in the connection string names the folder of the files. */
SQLRETURN SQL_API SQLDriverConnect(SQLHDBC hdbc, SQLHWND window, SQLCHAR *in, SQLSMALLINT in_length,
    SQLCHAR *out, SQLSMALLINT out_max, SQLSMALLINT *out_length, SQLUSMALLINT completion)
{
    dbc_t *dbc = hdbc;
    char text[2048];
    snprintf(text, sizeof text, "%.*s", in_length == SQL_NTS ? (int)strlen((char *)in) : in_length, (char *)in);
    for (char *p = text; *p; p++) {
        if (strncasecmp(p, "dbq=", 4) == 0 && (p == text || p[-1] == ';' || isspace((unsigned char)p[-1]))) {
            char *value = p + 4, *stop = strchr(value, ';');
            int len = stop ? (int)(stop - value) : (int)strlen(value);
            while (len > 0 && isspace((unsigned char)value[len - 1])) len--;
            snprintf(dbc->folder, sizeof dbc->folder, "%.*s", len, value);
        }
    }
    copy_string(text, out, out_max, out_length, 1);
    if (!dbc->folder[0])
        return fail(&dbc->diag, "08001", "No Dbq folder in the connection string", 0);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLDisconnect(SQLHDBC hdbc) { return SQL_SUCCESS; }

SQLRETURN SQL_API SQLGetInfo(SQLHDBC hdbc, SQLUSMALLINT type, SQLPOINTER value, SQLSMALLINT size, SQLSMALLINT *length)
{
    switch (type) {
    case SQL_DRIVER_ODBC_VER: return copy_string("03.00", value, size, length, 1);
    case SQL_DBMS_NAME: return copy_string("TEXT", value, size, length, 1);
    case SQL_DBMS_VER: return copy_string("01.00.0000", value, size, length, 1);
    case SQL_DRIVER_NAME: return copy_string("symeniatext", value, size, length, 1);
    case SQL_IDENTIFIER_QUOTE_CHAR: return copy_string("\"", value, size, length, 1);
    }
    if (value && size >= 4) memset(value, 0, 4);
    if (length) *length = 4;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetConnectAttr(SQLHDBC hdbc, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER size, SQLINTEGER *length)
{
    if (value) *(SQLUINTEGER *)value = attribute == SQL_ATTR_AUTOCOMMIT ? SQL_AUTOCOMMIT_ON : 0;
    if (length) *length = sizeof(SQLUINTEGER);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLSetConnectAttr(SQLHDBC hdbc, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER length) { return SQL_SUCCESS; }
SQLRETURN SQL_API SQLSetStmtAttr(SQLHSTMT hstmt, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER length) { return SQL_SUCCESS; }

SQLRETURN SQL_API SQLGetStmtAttr(SQLHSTMT hstmt, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER size, SQLINTEGER *length)
{
    if (value) *(SQLULEN *)value = 0;
    if (length) *length = sizeof(SQLULEN);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLEndTran(SQLSMALLINT type, SQLHANDLE handle, SQLSMALLINT completion) { return SQL_SUCCESS; }
SQLRETURN SQL_API SQLCancel(SQLHSTMT hstmt) { return SQL_SUCCESS; }

SQLRETURN SQL_API SQLExecDirect(SQLHSTMT hstmt, SQLCHAR *text, SQLINTEGER length)
{
    char sql[2048];
    snprintf(sql, sizeof sql, "%.*s", length == SQL_NTS ? (int)strlen((char *)text) : (int)length, (char *)text);
    return run(hstmt, sql);
}

SQLRETURN SQL_API SQLNumResultCols(SQLHSTMT hstmt, SQLSMALLINT *count)
{
    *count = (SQLSMALLINT)((stmt_t *)hstmt)->columns;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLRowCount(SQLHSTMT hstmt, SQLLEN *count)
{
    *count = -1;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLDescribeCol(SQLHSTMT hstmt, SQLUSMALLINT column, SQLCHAR *name, SQLSMALLINT size, SQLSMALLINT *length,
    SQLSMALLINT *type, SQLULEN *column_size, SQLSMALLINT *digits, SQLSMALLINT *nullable)
{
    stmt_t *s = hstmt;
    if (column < 1 || column > s->columns)
        return fail(&s->diag, "07009", "Invalid column number", 0);
    if (type) *type = SQL_VARCHAR;
    if (column_size) *column_size = 255;
    if (digits) *digits = 0;
    if (nullable) *nullable = SQL_NULLABLE;
    return copy_string(s->names[column - 1], name, size, length, 1);
}

/* Every column is nullable text of up to 255 characters, named by the header line. */
SQLRETURN SQL_API SQLColAttribute(SQLHSTMT hstmt, SQLUSMALLINT column, SQLUSMALLINT field, SQLPOINTER text,
    SQLSMALLINT size, SQLSMALLINT *length, SQLLEN *number)
{
    stmt_t *s = hstmt;
    if (column < 1 || column > s->columns)
        return fail(&s->diag, "07009", "Invalid column number", 0);
    const char *name = s->names[column - 1];
    SQLLEN value = 0;
    switch (field) {
    case SQL_DESC_NAME: case SQL_DESC_LABEL: case SQL_DESC_BASE_COLUMN_NAME: case SQL_COLUMN_NAME:
        return copy_string(name, text, size, length, 1);
    case SQL_DESC_TYPE_NAME: case SQL_DESC_LOCAL_TYPE_NAME:
        return copy_string("VARCHAR", text, size, length, 1);
    case SQL_DESC_TABLE_NAME: case SQL_DESC_BASE_TABLE_NAME: case SQL_DESC_SCHEMA_NAME: case SQL_DESC_CATALOG_NAME:
    case SQL_DESC_LITERAL_PREFIX: case SQL_DESC_LITERAL_SUFFIX:
        return copy_string("", text, size, length, 1);
    case SQL_DESC_TYPE: case SQL_DESC_CONCISE_TYPE: value = SQL_VARCHAR; break;
    case SQL_DESC_LENGTH: case SQL_DESC_OCTET_LENGTH: case SQL_DESC_DISPLAY_SIZE: case SQL_COLUMN_LENGTH:
    case SQL_COLUMN_PRECISION: case SQL_DESC_PRECISION: value = 255; break;
    case SQL_DESC_NULLABLE: case SQL_COLUMN_NULLABLE: value = SQL_NULLABLE; break;
    case SQL_DESC_SEARCHABLE: value = SQL_PRED_SEARCHABLE; break;
    case SQL_DESC_UPDATABLE: value = SQL_ATTR_READONLY; break;
    case SQL_DESC_CASE_SENSITIVE: value = SQL_TRUE; break;
    case SQL_DESC_UNSIGNED: value = SQL_TRUE; break;
    }
    if (number) *number = value;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFetch(SQLHSTMT hstmt)
{
    stmt_t *s = hstmt;
    if (s->row >= s->rows)
        return SQL_NO_DATA;
    s->row++;
    memset(s->offsets, 0, sizeof(SQLLEN) * (s->columns ? s->columns : 1));
    return SQL_SUCCESS;
}

/* The field of the current row as text (narrow, or UTF-16 for SQL_C_WCHAR), in as many calls as its size asks. */
SQLRETURN SQL_API SQLGetData(SQLHSTMT hstmt, SQLUSMALLINT column, SQLSMALLINT type, SQLPOINTER out, SQLLEN size, SQLLEN *length)
{
    stmt_t *s = hstmt;
    if (s->row < 1 || column < 1 || column > s->columns)
        return fail(&s->diag, "07009", "Invalid column number", 0);
    const char *value = s->cells[s->row - 1][column - 1];
    if (!value) {
        if (length) *length = SQL_NULL_DATA;
        return SQL_SUCCESS;
    }
    int wide = type == SQL_C_WCHAR, unit = wide ? 2 : 1;
    SQLLEN total = (SQLLEN)strlen(value), done = s->offsets[column - 1];
    if (done > 0 && done >= total)
        return SQL_NO_DATA;
    SQLLEN left = total - done, room = size / unit - 1, copy = left < room ? left : (room > 0 ? room : 0);
    for (SQLLEN i = 0; out && i < copy; i++) {
        if (wide) ((unsigned short *)out)[i] = (unsigned char)value[done + i];
        else ((char *)out)[i] = value[done + i];
    }
    if (out && size >= unit) {
        if (wide) ((unsigned short *)out)[copy] = 0;
        else ((char *)out)[copy] = 0;
    }
    if (length) *length = left * unit;
    s->offsets[column - 1] = done + copy;
    if (total == 0) s->offsets[column - 1] = 1;
    return copy < left ? SQL_SUCCESS_WITH_INFO : SQL_SUCCESS;
}

SQLRETURN SQL_API SQLMoreResults(SQLHSTMT hstmt) { return SQL_NO_DATA; }

SQLRETURN SQL_API SQLFreeStmt(SQLHSTMT hstmt, SQLUSMALLINT option)
{
    if (option == SQL_CLOSE)
        close_cursor(hstmt);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLCloseCursor(SQLHSTMT hstmt)
{
    close_cursor(hstmt);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetDiagRec(SQLSMALLINT type, SQLHANDLE handle, SQLSMALLINT record, SQLCHAR *state,
    SQLINTEGER *native, SQLCHAR *message, SQLSMALLINT size, SQLSMALLINT *length)
{
    diag_t *d = diag_of(type, handle);
    if (!d || !d->set || record != 1)
        return SQL_NO_DATA;
    if (state) memcpy(state, d->state, 6);
    if (native) *native = 0;
    return copy_string(d->message, message, size, length, 1);
}

SQLRETURN SQL_API SQLGetDiagField(SQLSMALLINT type, SQLHANDLE handle, SQLSMALLINT record, SQLSMALLINT field,
    SQLPOINTER info, SQLSMALLINT size, SQLSMALLINT *length)
{
    diag_t *d = diag_of(type, handle);
    if (!d || !d->set)
        return SQL_NO_DATA;
    if (field == SQL_DIAG_NUMBER) {
        *(SQLINTEGER *)info = 1;
        return SQL_SUCCESS;
    }
    if (field == SQL_DIAG_SQLSTATE)
        return copy_string(d->state, info, size, length, 1);
    if (field == SQL_DIAG_MESSAGE_TEXT)
        return copy_string(d->message, info, size, length, 1);
    return SQL_NO_DATA;
}
