/* Stand-in for the "Welvidex ODBC Driver", which can't be had here: an ODBC driver library linked
   to the SQLite ODBC driver (libsqliteodbc), which serves every function this file does not define.
   SQLDriverConnect renames the connection's DBQ key to Database, so the DBQ path, backslashes and
   all, is the SQLite database file, and adds NoCreat=1, so that a missing file fails to open. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sql.h>
#include <sqlext.h>

typedef SQLRETURN (*DriverConnectFn)(SQLHDBC, SQLHWND, SQLCHAR *, SQLSMALLINT, SQLCHAR *,
                                     SQLSMALLINT, SQLSMALLINT *, SQLUSMALLINT);

SQLRETURN SQL_API SQLDriverConnect(SQLHDBC hdbc, SQLHWND hwnd, SQLCHAR *connIn, SQLSMALLINT connInLen,
                                   SQLCHAR *connOut, SQLSMALLINT connOutMax, SQLSMALLINT *connOutLen,
                                   SQLUSMALLINT completion)
{
    DriverConnectFn sqliteConnect = (DriverConnectFn)dlsym(RTLD_NEXT, "SQLDriverConnect");
    if (sqliteConnect == NULL)
        return SQL_ERROR;
    size_t len = connIn == NULL ? 0 : connInLen == SQL_NTS ? strlen((char *)connIn) : (size_t)connInLen;
    char *out = malloc(len * 2 + 16), *o = out;
    const char *p = (const char *)connIn, *end = p + len;
    while (p < end)
    {
        const char *key = p;
        while (key < end && (*key == ' ' || *key == ';'))
            *o++ = *key++;
        if (end - key >= 4 && strncasecmp(key, "DBQ=", 4) == 0)
        {
            memcpy(o, "Database=", 9);
            o += 9;
            key += 4;
        }
        p = memchr(key, ';', end - key);
        if (p == NULL)
            p = end;
        memcpy(o, key, p - key);
        o += p - key;
    }
    strcpy(o, ";NoCreat=1");
    SQLRETURN ret = sqliteConnect(hdbc, hwnd, (SQLCHAR *)out, SQL_NTS, connOut, connOutMax, connOutLen, completion);
    free(out);
    return ret;
}
