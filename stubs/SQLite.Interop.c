/* Stand-in for System.Data.SQLite's native SQLite.Interop (not served for every machine): the
   *_interop calls that the provider makes, handing on to the system's libsqlite3 (-lsqlite3). */
#include <string.h>
#include <sqlite3.h>

static void changes(sqlite3_context *c, int n, sqlite3_value **v)
{
    sqlite3_result_int(c, sqlite3_changes(sqlite3_context_db_handle(c)));
}

static const char *len(const char *text, int *n)
{
    *n = text ? strlen(text) : 0;
    return text;
}

int sqlite3_open_interop(const char *file, const char *vfs, int flags, int ext, sqlite3 **db)
{
    int rc = sqlite3_open_v2(file, db, flags, vfs);
    if (rc == SQLITE_OK)
        sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, changes, 0, 0);
    return rc;
}

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int n, sqlite3_stmt **s, const char **rest, int *nrest)
{
    int rc = sqlite3_prepare_v2(db, sql, n, s, rest);
    *nrest = n - (*rest - sql);
    return rc;
}

int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }
int sqlite3_finalize_interop(sqlite3_stmt *s) { return sqlite3_finalize(s); }
int sqlite3_reset_interop(sqlite3_stmt *s) { return sqlite3_reset(s); }
int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }
const char *sqlite3_errmsg_interop(sqlite3 *db, int *n) { return len(sqlite3_errmsg(db), n); }
const char *sqlite3_column_name_interop(sqlite3_stmt *s, int i, int *n) { return len(sqlite3_column_name(s, i), n); }
const char *sqlite3_column_decltype_interop(sqlite3_stmt *s, int i, int *n) { return len(sqlite3_column_decltype(s, i), n); }
const char *sqlite3_column_text_interop(sqlite3_stmt *s, int i, int *n) { return len((const char *)sqlite3_column_text(s, i), n); }
const char *sqlite3_bind_parameter_name_interop(sqlite3_stmt *s, int i, int *n) { return len(sqlite3_bind_parameter_name(s, i), n); }
const char *interop_libversion(void) { return sqlite3_libversion(); }
const char *interop_sourceid(void) { return sqlite3_sourceid(); }
