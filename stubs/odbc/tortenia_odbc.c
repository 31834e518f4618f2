/* Stand-in for the SQL Anywhere ODBC driver: the DSN TorteNia names this library. It forwards every ODBC call
 * to the MariaDB ODBC driver (libmaodbc.so, found at run time) and changes only the statement text given to
 * SQLPrepare/SQLExecDirect (and their W forms), outside string literals, quoted names and comments, from the
 * SQL Anywhere dialect the given SQL uses to MariaDB's:
 *   :name markers -> ?                      count() -> count(*)
 *   isnull(a,b) -> ifnull(a,b)              select first ... -> select ... limit 1
 *   if c then a else b endif -> case when c then a else b end
 *   insert ... on existing update ... -> insert ... on duplicate key update c = values(c), ...
 *   insert ... on existing skip ... -> insert ignore ...
 *   current timestamp/date/time -> current_timestamp(3)/current_date/current_time
 *   convert(int, x) -> convert(x, signed)
 *   update t set ... from u where ... -> update t, u set ... where ...
 *   create local temporary table ... not transactional -> create temporary table ...
 *   alter event e schedule ... start time 't' every n hours|on (d) handler begin ... end -> create or replace event e on
 *     schedule every n hour|1 month starts today|day d of next month at t do call checkBackup() (the handler's
 *     backup database is the copy the checkBackup procedure makes)
 *   a key join b -> a join b on b.fk = a.pk, along the foreign keys in fkeys (the schema declares none)
 *   select e as a ... where ... a ... -> select e as a ... where ... (e) ..., for an alias that MariaDB reports
 *     as an unknown column (SQL Anywhere reads a select-list alias in WHERE; a real column stays a column)
 * An upsert reports one affected row for an updated row, as SQL Anywhere does. A :name used twice is one parameter,
 * as in SQL Anywhere: the caller binds each distinct marker once, in the order they first appear, and each of its
 * occurrences gets that value. */
#include <dlfcn.h>
#include <glob.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef short SQLRETURN;
typedef long L; /* every ODBC argument is an integer or a pointer: passed on unchanged in its register/slot;
                   one read here is cast to its own type first (the upper bits of a narrower one are undefined) */
typedef unsigned short WCH;
#define SQL_ERROR (-1)
#define SQL_NTS (-3)

static void *target;
static void *sym(const char *name)
{
    if (!target) {
        glob_t g;
        const char *pats[] = { "/usr/lib/*/odbc/libmaodbc.so", "/usr/lib*/odbc/libmaodbc.so", "/usr/lib*/libmaodbc.so",
                               "/usr/local/lib*/libmaodbc.so" };
        for (size_t i = 0; !target && i < sizeof pats / sizeof *pats; i++) {
            if (glob(pats[i], 0, NULL, &g) == 0 && g.gl_pathc)
                target = dlopen(g.gl_pathv[0], RTLD_NOW | RTLD_LOCAL);
            globfree(&g);
        }
        if (!target) return NULL;
    }
    return dlsym(target, name);
}

#define A1 L a
#define A2 A1, L b
#define A3 A2, L c
#define A4 A3, L d
#define A5 A4, L e
#define A6 A5, L f
#define A7 A6, L g
#define A8 A7, L h
#define A9 A8, L i
#define A10 A9, L j
#define A11 A10, L k
#define A13 A11, L l, L m
#define V1 a
#define V2 V1, b
#define V3 V2, c
#define V4 V3, d
#define V5 V4, e
#define V6 V5, f
#define V7 V6, g
#define V8 V7, h
#define V9 V8, i
#define V10 V9, j
#define V11 V10, k
#define V13 V11, l, m
#define F(n, name) SQLRETURN name(A##n) { static SQLRETURN (*p)(A##n); \
    p = p ? p : (SQLRETURN (*)(A##n))sym(#name); return p ? p(V##n) : SQL_ERROR; }
#define FW(n, name) F(n, name) F(n, name##W)

F(2, SQLAllocConnect) F(1, SQLAllocEnv) F(2, SQLAllocStmt) F(6, SQLBindCol)
FW(6, SQLBrowseConnect) F(2, SQLBulkOperations) F(1, SQLCancel) F(1, SQLCloseCursor)
FW(7, SQLColAttribute) FW(7, SQLColAttributes) FW(9, SQLColumnPrivileges) FW(9, SQLColumns) FW(7, SQLConnect)
F(2, SQLCopyDesc) FW(9, SQLDescribeCol) F(6, SQLDescribeParam) F(1, SQLDisconnect) FW(8, SQLDriverConnect)
F(3, SQLEndTran) FW(8, SQLError) F(1, SQLExecute) F(5, SQLExtendedFetch) F(1, SQLFetch) F(3, SQLFetchScroll)
FW(13, SQLForeignKeys) F(1, SQLFreeConnect) F(1, SQLFreeEnv)
FW(5, SQLGetConnectAttr) FW(3, SQLGetConnectOption) FW(4, SQLGetCursorName) F(6, SQLGetData) FW(6, SQLGetDescField)
FW(11, SQLGetDescRec) FW(7, SQLGetDiagField) FW(8, SQLGetDiagRec) F(5, SQLGetEnvAttr) F(3, SQLGetFunctions)
FW(5, SQLGetInfo) FW(5, SQLGetStmtAttr) F(3, SQLGetStmtOption) FW(2, SQLGetTypeInfo) F(1, SQLMoreResults)
FW(6, SQLNativeSql) F(2, SQLNumResultCols) F(2, SQLParamData) F(3, SQLParamOptions)
FW(7, SQLPrimaryKeys) FW(9, SQLProcedureColumns) FW(7, SQLProcedures) F(3, SQLPutData) FW(4, SQLSetConnectAttr)
FW(3, SQLSetConnectOption) FW(3, SQLSetCursorName) FW(5, SQLSetDescField) FW(10, SQLSetDescRec) F(4, SQLSetEnvAttr)
F(8, SQLSetParam) F(4, SQLSetPos) F(4, SQLSetScrollOptions) FW(4, SQLSetStmtAttr) F(3, SQLSetStmtOption)
FW(10, SQLSpecialColumns) FW(9, SQLStatistics) FW(7, SQLTablePrivileges) FW(9, SQLTables) F(3, SQLTransact)

/* ---- the rewrite ---- */

typedef struct { size_t pos, del, seq; char *ins; } edit_t;
typedef struct { const char *s; size_t n; edit_t *e; size_t ne, cap; int upsert; char **names;
                 short *map; int nmark, ndist; } rw_t; /* map: marker -> the caller's parameter number */

static void edit(rw_t *r, size_t pos, size_t del, const char *ins, size_t len)
{
    if (r->ne == r->cap) r->e = realloc(r->e, (r->cap = r->cap * 2 + 8) * sizeof *r->e);
    char *t = malloc(len + 1);
    memcpy(t, ins, len);
    t[len] = 0;
    r->e[r->ne] = (edit_t){ pos, del, r->ne, t };
    r->ne++;
}

static int wc(char c) { return isalnum((unsigned char)c) || c == '_' || (c & 0x80); }

/* Past a string literal, quoted name or comment starting at i; i itself when none starts there. */
static size_t skip(const char *s, size_t n, size_t i)
{
    char q = s[i];
    if (q == '\'' || q == '"' || q == '`') {
        for (i++; i < n; i++) {
            if (s[i] == '\\' && q == '\'') i++;
            else if (s[i] == q) { if (i + 1 < n && s[i + 1] == q) i++; else return i + 1; }
        }
        return n;
    }
    if (q == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; return i; }
    if (q == '/' && i + 1 < n && s[i + 1] == '*') {
        const char *e = strstr(s + i + 2, "*/");
        return e ? (size_t)(e - s) + 2 : n;
    }
    return i;
}

/* Past whatever starts at i: a literal, quoted name or comment, else one character. */
static size_t step(const char *s, size_t n, size_t i) { size_t k = skip(s, n, i); return k != i ? k : i + 1; }

/* The next token at or after i (past blanks and comments). */
static size_t next(const char *s, size_t n, size_t i)
{
    for (;;) {
        while (i < n && isspace((unsigned char)s[i])) i++;
        if (i < n && (s[i] == '-' || s[i] == '/') && skip(s, n, i) != i) i = skip(s, n, i);
        else return i;
    }
}

static int word(const char *s, size_t n, size_t i, const char *w)
{
    size_t l = strlen(w);
    return i + l <= n && strncasecmp(s + i, w, l) == 0 && (i + l == n || !wc(s[i + l])) && (i == 0 || !wc(s[i - 1]));
}

/* Scans from i at bracket depth 0 to the first of: a word in ws (returns its position), a ';' or a ')' that closes
 * an enclosing bracket, or the end (returns that position, *hit = -1). */
static size_t scan(const char *s, size_t n, size_t i, const char **ws, int *hit)
{
    int depth = 0;
    *hit = -1;
    while (i < n) {
        size_t k = skip(s, n, i);
        if (k != i) { i = k; continue; }
        if (s[i] == '(') depth++;
        else if (s[i] == ')' && --depth < 0) return i;
        else if (s[i] == ';' && depth == 0) return i;
        else if (depth == 0 && ws)
            for (int w = 0; ws[w]; w++)
                if (word(s, n, i, ws[w])) { *hit = w; return i; }
        i++;
    }
    return n;
}

static size_t trimback(const char *s, size_t from, size_t e)
{
    while (e > from && isspace((unsigned char)s[e - 1])) e--;
    return e;
}

/* update t set ... from u where ...  ->  update t, u set ... where ... */
static void update_from(rw_t *r, size_t i)
{
    const char *s = r->s; size_t n = r->n; int hit;
    const char *set[] = { "set", NULL }, *from[] = { "from", NULL }, *where[] = { "where", NULL };
    size_t ps = scan(s, n, i, set, &hit);
    if (hit != 0) return;
    size_t pf = scan(s, n, ps + 3, from, &hit);
    if (hit != 0) return;
    size_t pw = scan(s, n, pf + 4, where, &hit);
    size_t e = trimback(s, pf, pw);
    /* where the updated table stands in the from list too, it is the same table: update the from list alone */
    size_t tb = next(s, n, i), te = trimback(s, tb, ps), k;
    int joined = 0;
    for (k = pf + 4; k + (te - tb) <= e && te > tb; k++)
        if (strncasecmp(s + k, s + tb, te - tb) == 0 && !wc(s[k - 1]) && (k + (te - tb) == e || !wc(s[k + (te - tb)])))
            joined = 1;
    char *t = malloc(e - pf + 4);
    size_t l = (size_t)sprintf(t, joined ? " %.*s " : ", %.*s ", (int)(e - pf - 4), s + pf + 4);
    if (joined) edit(r, i, ps - i, t, l);
    else edit(r, ps, 0, t, l);
    edit(r, pf, pw - pf, " ", 1);
    free(t);
}

/* insert [into] t (c1, c2) on existing update|skip values (...) */
static void insert_on_existing(rw_t *r, size_t i)
{
    const char *s = r->s; size_t n = r->n; int hit;
    const char *on[] = { "on", NULL };
    size_t p = i + 6;
    for (;;) {
        p = scan(s, n, p, on, &hit);
        if (hit != 0) return;
        size_t k = next(s, n, p + 2);
        if (word(s, n, k, "existing")) break;
        p += 2;
    }
    size_t k = next(s, n, next(s, n, p + 2) + 8), kend = k;
    while (kend < n && wc(s[kend])) kend++;
    if (word(s, n, k, "skip")) edit(r, i + 6, 0, " ignore", 7);
    else if (!word(s, n, k, "update")) return;
    edit(r, p, kend - p, " ", 1);
    if (!word(s, n, k, "update")) return;
    /* the column list: the first bracket after the table name, before "on existing" */
    size_t c = i + 6;
    while (c < p && s[c] != '(') c = step(s, n, c);
    if (c >= p) return;
    size_t end = scan(s, n, kend, NULL, &hit), len = 0;
    char *t = malloc(32 + 16 * (p - c));
    len += (size_t)sprintf(t, " on duplicate key update ");
    for (size_t a = c + 1, b; ; a = b + 1) {
        b = scan(s, n, a, NULL, &hit); /* the closing bracket */
        for (size_t x = a; x < b; x = step(s, n, x))
            if (s[x] == ',') { b = x; break; }
        size_t x = next(s, n, a), y = trimback(s, x, b);
        if (y > x) len += (size_t)sprintf(t + len, "%s%.*s = values(%.*s)", len > 25 ? ", " : "",
                                           (int)(y - x), s + x, (int)(y - x), s + x);
        if (s[b] != ',') break;
    }
    edit(r, trimback(s, kend, end), 0, t, len);
    free(t);
    r->upsert = 1;
}

/* alter event e ... start time 't' every n hours|on (d) handler ... (to the end) -> create or replace event e ... */
static void alter_event(rw_t *r, size_t i, size_t j)
{
    const char *s = r->s; size_t n = r->n; int hit;
    const char *ws[] = { "time", "every", "on", "handler", NULL };
    size_t a = next(s, n, next(s, n, j) + 5), b = skip(s, n, a), p, t = 0, tl = 0; /* a..b: the event's name */
    long every = 0, day = 0;
    char unit[16] = "";
    if (b == a) while (b < n && wc(s[b])) b++;
    for (p = b; (p = scan(s, n, p, ws, &hit)) < n && hit >= 0 && hit < 3;) {
        size_t k = next(s, n, p + strlen(ws[hit]));
        if (hit == 0 && s[k] == '\'') { t = k; tl = skip(s, n, k) - k; }
        else if (hit == 1 && sscanf(s + k, "%ld %15[a-zA-Z]", &every, unit) == 2 && strlen(unit) > 1 && strchr("sS", unit[strlen(unit) - 1]))
            unit[strlen(unit) - 1] = 0; /* hours -> hour */
        else if (hit == 2 && s[k] == '(') day = strtol(s + next(s, n, k + 1), NULL, 10);
        p = k;
    }
    if (hit != 3 || !tl || (!every && !day)) return;
    char *o = malloc(b - a + tl + 256);
    int len = every ? sprintf(o, "create or replace event %.*s on schedule every %ld %s starts timestamp(current_date, "
                              "str_to_date(%.*s, '%%h:%%i %%p')) do call checkBackup()", (int)(b - a), s + a, every, unit, (int)tl, s + t)
        : sprintf(o, "create or replace event %.*s on schedule every 1 month starts timestamp(last_day(current_date) + interval %ld day, "
                  "str_to_date(%.*s, '%%h:%%i %%p')) do call checkBackup()", (int)(b - a), s + a, day, (int)tl, s + t);
    edit(r, i, n - i, o, (size_t)len);
    free(o);
}

/* Each ? and :name -> ?N, N the caller's parameter number (one per ?, one per distinct name). */
static void markers(rw_t *r)
{
    const char *s = r->s; size_t n = r->n;
    size_t *at = malloc((n / 2 + 1) * sizeof *at), *len = malloc((n / 2 + 1) * sizeof *len);
    int *num = malloc((n / 2 + 1) * sizeof *num), nn = 0;
    for (size_t i = 0; i < n;) {
        size_t k = skip(s, n, i), j = i + 1;
        int x = -1;
        if (k != i) { i = k; continue; }
        if (s[i] == '?') x = ++r->ndist;
        else if (s[i] == ':' && j < n && (isalpha((unsigned char)s[j]) || s[j] == '_') && (i == 0 || !wc(s[i - 1]))) {
            while (j < n && wc(s[j])) j++;
            for (x = 0; x < nn && (len[x] != j - i || strncasecmp(s + at[x], s + i, j - i)); x++) {}
            if (x == nn) { at[nn] = i; len[nn] = j - i; num[nn++] = ++r->ndist; }
            x = num[x];
        }
        if (x < 0) { i++; continue; }
        char t[16];
        edit(r, i, j - i, t, (size_t)sprintf(t, "?%d", x));
        i = j;
    }
    free(at); free(len); free(num);
}

/* select ..., e as a, ... from ... where ... a ...: each a (not qualified, not in a subquery) named in r->names -> (e) */
static void where_alias(rw_t *r, size_t i)
{
    const char *s = r->s; size_t n = r->n; int hit;
    const char *from[] = { "from", NULL }, *where[] = { "where", NULL }, *end[] = { "group", "order", "having", "union", NULL };
    size_t pf = scan(s, n, i, from, &hit);
    if (hit != 0) return;
    size_t pw = scan(s, n, pf + 4, where, &hit);
    if (hit != 0) return;
    size_t pe = scan(s, n, pw + 5, end, &hit);
    for (size_t a = i, b; a < pf; a = b + 1) {
        int depth = 0;
        for (b = a; b < pf; b = step(s, n, b))
            if (s[b] == '(') depth++;
            else if (s[b] == ')') depth--;
            else if (s[b] == ',' && depth == 0) break;
        size_t e = trimback(s, a, b), q = e; /* the alias: the last word, or quoted name, of the item */
        if (e > a && s[e - 1] == '"') { for (q = e - 1; q > a && s[q - 1] != '"'; q--) {} e--; }
        else while (q > a && wc(s[q - 1])) q--;
        size_t as = trimback(s, a, q - (q > a && s[q - 1] == '"'));
        if (as < a + 2 || !word(s, n, as - 2, "as")) continue;
        int named = 0;
        for (char **x = r->names; *x; x++) named |= strlen(*x) == e - q && strncasecmp(*x, s + q, e - q) == 0;
        if (!named) continue;
        size_t xa = next(s, n, a), xe = trimback(s, xa, as - 2);
        for (const char **w = (const char *[]){ "distinct", "first", NULL }; a == i && *w; w++)
            if (word(s, n, xa, *w)) xa = next(s, n, xa + strlen(*w));
        char *t = malloc(xe - xa + 3);
        sprintf(t, "(%.*s)", (int)(xe - xa), s + xa);
        for (size_t x = pw + 5, y; x < pe; x = y) {
            y = step(s, n, x);
            if (s[x] == '(' && word(s, n, next(s, n, x + 1), "select")) { y = scan(s, n, x + 1, NULL, &hit) + 1; continue; }
            size_t na = x + (s[x] == '"'), ne = s[x] == '"' ? y - 1 : x;
            if (s[x] != '"') { if (!wc(s[x]) || wc(s[x - 1])) continue; while (ne < n && wc(s[ne])) ne++; y = ne; }
            size_t f = next(s, n, y);
            if (ne - na == e - q && strncasecmp(s + na, s + q, e - q) == 0 && s[x - 1] != '.' && (f >= n || (s[f] != '.' && s[f] != '(')))
                edit(r, x, y - x, t, strlen(t));
        }
        free(t);
    }
}

/* The foreign keys the given SQL key-joins along: table, column -> referenced table, column. */
static const char *fkeys[][4] = { { "Inventory", "InventoryItem", "InventoryDetails", "ListID" } };

/* Whether the table name s[b..e) (maybe owner-qualified or quoted) is t. */
static int named(const char *s, size_t b, size_t e, const char *t)
{
    for (size_t k = b; k < e; k++) if (s[k] == '.') b = k + 1;
    if (e > b && s[b] == '"') { b++; e--; }
    return e - b == strlen(t) && strncasecmp(s + b, t, e - b) == 0;
}

/* a key join b (i at "key", j past it) -> a join b on ..., the tables named as written */
static void key_join(rw_t *r, size_t i, size_t j)
{
    const char *s = r->s; size_t n = r->n;
    size_t le = trimback(s, 0, i), lb = le, rb = next(s, n, next(s, n, j) + 4), re = rb;
    while (lb > 0 && (wc(s[lb - 1]) || s[lb - 1] == '.' || s[lb - 1] == '"')) lb--;
    while (re < n && (wc(s[re]) || s[re] == '.' || s[re] == '"')) re++;
    for (size_t f = 0; f < sizeof fkeys / sizeof *fkeys; f++)
        for (int d = 0; d < 2; d++) {
            size_t fb = d ? rb : lb, fe = d ? re : le, pb = d ? lb : rb, pe = d ? le : re;
            if (!named(s, fb, fe, fkeys[f][0]) || !named(s, pb, pe, fkeys[f][2])) continue;
            char *t = malloc(fe - fb + pe - pb + 64);
            size_t l = (size_t)sprintf(t, " on %.*s.%s = %.*s.%s", (int)(fe - fb), s + fb, fkeys[f][1], (int)(pe - pb), s + pb, fkeys[f][3]);
            edit(r, i, next(s, n, j) - i, "", 0);
            edit(r, re, 0, t, l);
            free(t);
            return;
        }
}

static void rules(rw_t *r, int pass)
{
    const char *s = r->s; size_t n = r->n; int hit;
    for (size_t i = 0; i < n;) {
        size_t k = skip(s, n, i);
        if (k != i) { i = k; continue; }
        if (pass == 1 && s[i] == '?') { /* ?N (from markers) -> ? */
            size_t j = i + 1;
            while (j < n && isdigit((unsigned char)s[j])) j++;
            if (r->nmark % 64 == 0) r->map = realloc(r->map, (r->nmark + 64) * sizeof *r->map);
            r->map[r->nmark++] = (short)atoi(s + i + 1);
            edit(r, i, j - i, "?", 1);
            i = j;
            continue;
        }
        if (!wc(s[i]) || (i > 0 && wc(s[i - 1]))) { i++; continue; }
        size_t j = i;
        while (j < n && wc(s[j])) j++;
        if (pass == 0) {
            if (word(s, n, i, "update")) update_from(r, j);
            else if (word(s, n, i, "select") && r->names && *r->names) where_alias(r, j);
        } else if (word(s, n, i, "count")) {
            k = next(s, n, j);
            if (k < n && s[k] == '(' && next(s, n, k + 1) < n && s[next(s, n, k + 1)] == ')') edit(r, k + 1, 0, "*", 1);
        } else if (word(s, n, i, "isnull")) {
            k = next(s, n, j);
            if (k < n && s[k] == '(') {
                int commas = 0, depth = 0;
                for (size_t x = k + 1; x < n && depth >= 0; x = step(s, n, x))
                    if (s[x] == '(') depth++;
                    else if (s[x] == ')') depth--;
                    else if (s[x] == ',' && depth == 0) commas++;
                if (commas) edit(r, i, j - i, commas == 1 ? "ifnull" : "coalesce", commas == 1 ? 6 : 8);
            }
        } else if (word(s, n, i, "select")) {
            k = next(s, n, j);
            if (word(s, n, k, "first")) {
                edit(r, k, 5, "", 0);
                size_t e = scan(s, n, k + 5, NULL, &hit);
                edit(r, trimback(s, k + 5, e), 0, " limit 1", 8);
            }
        } else if (word(s, n, i, "if")) {
            const char *ws[] = { "if", "endif", NULL };
            int nest = 0;
            for (size_t x = j; ; x++) {
                x = scan(s, n, x, ws, &hit);
                if (hit < 0) break;
                if (hit == 0) nest++;
                else if (nest-- == 0) { edit(r, i, 2, "case when", 9); edit(r, x, 5, "end", 3); break; }
            }
        } else if (word(s, n, i, "convert")) { /* convert(int, x) -> convert(x, signed) */
            k = next(s, n, j);
            size_t t = k < n && s[k] == '(' ? next(s, n, k + 1) : n, c = next(s, n, t + 3);
            if (word(s, n, t, "int") && c < n && s[c] == ',') {
                edit(r, t, c + 1 - t, "", 0);
                edit(r, trimback(s, c, scan(s, n, c + 1, NULL, &hit)), 0, ", signed", 8);
            }
        } else if (word(s, n, i, "insert")) {
            insert_on_existing(r, i);
        } else if (word(s, n, i, "key") && word(s, n, next(s, n, j), "join")) {
            key_join(r, i, j);
        } else if (word(s, n, i, "current")) {
            k = next(s, n, j);
            const char *w[] = { "timestamp", "date", "time" }, *to[] = { "current_timestamp(3)", "current_date", "current_time" };
            for (int x = 0; x < 3; x++)
                if (word(s, n, k, w[x])) { edit(r, i, k + strlen(w[x]) - i, to[x], strlen(to[x])); j = k + strlen(w[x]); break; }
        } else if (word(s, n, i, "alter") && word(s, n, next(s, n, j), "event")) {
            alter_event(r, i, j);
            j = n;
        } else if (word(s, n, i, "local") && word(s, n, next(s, n, j), "temporary")) {
            edit(r, i, j - i, "", 0);
        } else if (word(s, n, i, "not") && word(s, n, next(s, n, j), "transactional")) {
            edit(r, i, next(s, n, j) + 13 - i, "", 0);
            j = next(s, n, j) + 13;
        }
        i = j;
    }
}

static int cmp(const void *a, const void *b)
{
    const edit_t *x = a, *y = b;
    return x->pos != y->pos ? (x->pos < y->pos ? -1 : 1) : (x->seq < y->seq ? -1 : 1);
}

/* Applies the edits to r->s; returns the new text (malloc'd) or NULL when nothing changed. */
static char *apply(rw_t *r)
{
    if (!r->ne) return NULL;
    qsort(r->e, r->ne, sizeof *r->e, cmp);
    size_t len = r->n + 1;
    for (size_t x = 0; x < r->ne; x++) len += strlen(r->e[x].ins);
    char *o = malloc(len), *p = o;
    size_t at = 0;
    for (size_t x = 0; x < r->ne; x++) {
        edit_t *e = &r->e[x];
        if (e->pos < at) { free(e->ins); continue; } /* overlaps an earlier edit */
        memcpy(p, r->s + at, e->pos - at); p += e->pos - at;
        p = stpcpy(p, e->ins);
        at = e->pos + e->del;
        free(e->ins);
    }
    memcpy(p, r->s + at, r->n - at); p += r->n - at;
    *p = 0;
    r->ne = 0;
    return o;
}

/* The statement in MariaDB's words (malloc'd), or NULL when it needs no change; names: the aliases to put in place
 * in WHERE (NULL-ended). r: the upsert flag and the marker map (NULL when each marker is its own parameter). */
static char *rewrite(const char *sql, size_t n, char **names, rw_t *r)
{
    char *o = NULL, *t;
    *r = (rw_t){ .s = sql, .n = n, .names = names };
    for (int pass = -1; pass < 2; pass++) {
        if (pass < 0) markers(r);
        else rules(r, pass);
        if ((t = apply(r))) { free(o); o = t; r->s = o; r->n = strlen(o); }
    }
    free(r->e);
    int x = 0;
    while (x < r->nmark && r->map[x] == x + 1) x++;
    if (x == r->nmark && r->nmark == r->ndist) { free(r->map); r->map = NULL; }
    return o;
}

/* ---- the statement entry points ---- */

/* Kept per statement: the upsert flag, the marker map and the caller's parameter bindings (as given). */
typedef struct st { L stmt; int upsert, nmark, ndist, nbind; short *map; L (*bind)[8]; struct st *next; } st_t;
static st_t *sts;
static pthread_mutex_t mlock = PTHREAD_MUTEX_INITIALIZER;

/* The statement's record (made when make is set) with the lock held: unlock() when done. */
static st_t *find(L stmt, int make)
{
    pthread_mutex_lock(&mlock);
    st_t *t = sts;
    while (t && t->stmt != stmt) t = t->next;
    if (!t && make) { t = calloc(1, sizeof *t); t->stmt = stmt; t->next = sts; sts = t; }
    return t;
}

static void unlock(void) { pthread_mutex_unlock(&mlock); }

static void drop(L stmt)
{
    pthread_mutex_lock(&mlock);
    for (st_t **p = &sts; *p; p = &(*p)->next)
        if ((*p)->stmt == stmt) { st_t *t = *p; *p = t->next; free(t->map); free(t->bind); free(t); break; }
    pthread_mutex_unlock(&mlock);
}

typedef SQLRETURN (*bind_f)(L, L, L, L, L, L, L, L, L, L);

/* Binds every marker of the caller's parameter k to the binding b. */
static SQLRETURN bind_all(bind_f p, st_t *t, int k, const L *b)
{
    SQLRETURN rc = 0, x;
    for (int m = 0; m < t->nmark; m++)
        if (t->map[m] == k && (x = p(t->stmt, m + 1, b[0], b[1], b[2], b[3], b[4], b[5], b[6], b[7])) != 0 && rc >= 0) rc = x;
    return rc;
}

static char *utf8(const WCH *w, size_t n)
{
    char *u = malloc(4 * n + 1), *q = u;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) *q++ = (char)c;
        else if (c < 0x800) { *q++ = (char)(0xC0 | c >> 6); *q++ = (char)(0x80 | (c & 63)); }
        else if (c < 0x10000) { *q++ = (char)(0xE0 | c >> 12); *q++ = (char)(0x80 | (c >> 6 & 63)); *q++ = (char)(0x80 | (c & 63)); }
        else { *q++ = (char)(0xF0 | c >> 18); *q++ = (char)(0x80 | (c >> 12 & 63)); *q++ = (char)(0x80 | (c >> 6 & 63)); *q++ = (char)(0x80 | (c & 63)); }
    }
    *q = 0;
    return u;
}

static WCH *utf16(const char *o)
{
    size_t k = 0;
    WCH *ow = malloc((strlen(o) + 1) * sizeof *ow);
    for (const unsigned char *c = (const unsigned char *)o; *c;) {
        uint32_t v; int extra;
        if (*c < 0x80) { v = *c; extra = 0; }
        else if (*c < 0xE0) { v = *c & 31; extra = 1; }
        else if (*c < 0xF0) { v = *c & 15; extra = 2; }
        else { v = *c & 7; extra = 3; }
        for (c++; extra-- > 0 && *c; c++) v = v << 6 | (*c & 63);
        if (v >= 0x10000) { v -= 0x10000; ow[k++] = (WCH)(0xD800 + (v >> 10)); ow[k++] = (WCH)(0xDC00 + (v & 1023)); }
        else ow[k++] = (WCH)v;
    }
    ow[k] = 0;
    return ow;
}

/* Hands the statement to the driver in MariaDB's words. Where MariaDB then reports an unknown column, the name may be
 * a select-list alias used in WHERE: the statement goes again with the alias's expression in its place. */
static SQLRETURN text(const char *name, L stmt, L text, L len, int wide)
{
    SQLRETURN (*p)(L, L, L) = (SQLRETURN (*)(L, L, L))sym(name), rc;
    SQLRETURN (*diag)(L, L, L, L, L, L, L, L) = (SQLRETURN (*)(L, L, L, L, L, L, L, L))sym("SQLGetDiagRec");
    bind_f bp = (bind_f)sym("SQLBindParameter");
    if (!p) return SQL_ERROR;
    if (!text || ((int)len < 0 && (int)len != SQL_NTS)) return p(stmt, text, len); /* the driver reports a bad length */
    size_t n = 0;
    char *s, *names[9] = { NULL }, *last = NULL, *o;
    int nn = 0;
    if (wide) {
        const WCH *w = (const WCH *)text;
        if ((int)len == SQL_NTS) while (w[n]) n++;
        else n = (size_t)(int)len;
        s = utf8(w, n);
    } else {
        n = (int)len == SQL_NTS ? strlen((const char *)text) : (size_t)(int)len; /* an SQLINTEGER */
        s = strndup((const char *)text, n);
    }
    for (;;) {
        rw_t r;
        o = rewrite(s, strlen(s), names, &r); /* the text ends at a NUL within the length */
        if (nn && (!o || (last && !strcmp(o, last)))) { free(o); free(r.map); break; } /* no alias of that name */
        st_t *t = find(stmt, 1);
        free(t->map);
        t->upsert = r.upsert; t->map = r.map; t->nmark = r.nmark; t->ndist = r.ndist;
        for (int k = 1; t->map && bp && k <= t->nbind; k++)
            if (t->bind[k - 1][0]) bind_all(bp, t, k, t->bind[k - 1]); /* bound before the text came */
        unlock();
        if (!o) rc = p(stmt, text, len);
        else if (wide) { WCH *ow = utf16(o); rc = p(stmt, (L)ow, SQL_NTS); free(ow); }
        else rc = p(stmt, (L)o, SQL_NTS);
        free(last);
        last = o;
        char state[6], msg[512], *q;
        int native = 0;
        short ml;
        if (rc != SQL_ERROR || nn == 8 || !diag || diag(3, stmt, 1, (L)state, (L)&native, (L)msg, sizeof msg, (L)&ml) < 0
            || native != 1054 || !(q = strstr(msg, "Unknown column '")))
            break;
        q += 16;
        names[nn++] = strndup(q, strcspn(q, "'"));
    }
    free(last);
    free(s);
    for (int i = 0; i < nn; i++) free(names[i]);
    return rc;
}

SQLRETURN SQLPrepare(L stmt, L t, L len) { return text("SQLPrepare", stmt, t, len, 0); }
SQLRETURN SQLExecDirect(L stmt, L t, L len) { return text("SQLExecDirect", stmt, t, len, 0); }
SQLRETURN SQLPrepareW(L stmt, L t, L len) { return text("SQLPrepareW", stmt, t, len, 1); }
SQLRETURN SQLExecDirectW(L stmt, L t, L len) { return text("SQLExecDirectW", stmt, t, len, 1); }

/* The caller's parameter num binds each of its markers. */
SQLRETURN SQLBindParameter(L stmt, L num, L c, L d, L e, L f, L g, L h, L i, L j)
{
    bind_f p = (bind_f)sym("SQLBindParameter");
    if (!p) return SQL_ERROR;
    int k = (unsigned short)num;
    L b[8] = { c, d, e, f, g, h, i, j };
    st_t *t = find(stmt, 1);
    if (k > t->nbind) {
        t->bind = realloc(t->bind, k * sizeof *t->bind);
        memset(t->bind + t->nbind, 0, (k - t->nbind) * sizeof *t->bind);
        t->nbind = k;
    }
    if (k) memcpy(t->bind[k - 1], b, sizeof b);
    SQLRETURN rc = t->map && k ? bind_all(p, t, k, b) : p(stmt, num, c, d, e, f, g, h, i, j);
    unlock();
    return rc;
}

SQLRETURN SQLNumParams(L stmt, L count)
{
    SQLRETURN (*p)(L, L) = (SQLRETURN (*)(L, L))sym("SQLNumParams");
    if (!p) return SQL_ERROR;
    SQLRETURN rc = p(stmt, count);
    st_t *t = find(stmt, 0);
    if (rc >= 0 && count && t && t->map) *(short *)count = (short)t->ndist;
    unlock();
    return rc;
}

/* A freed statement's handle may come back for another statement: a new one starts without a record. */
SQLRETURN SQLAllocHandle(L type, L in, L out)
{
    SQLRETURN (*p)(L, L, L) = (SQLRETURN (*)(L, L, L))sym("SQLAllocHandle");
    SQLRETURN rc = p ? p(type, in, out) : SQL_ERROR;
    if ((short)type == 3 /* SQL_HANDLE_STMT */ && rc >= 0 && out) drop(*(L *)out);
    return rc;
}

SQLRETURN SQLFreeHandle(L type, L h)
{
    SQLRETURN (*p)(L, L) = (SQLRETURN (*)(L, L))sym("SQLFreeHandle");
    if ((short)type == 3 /* SQL_HANDLE_STMT */) drop(h);
    return p ? p(type, h) : SQL_ERROR;
}

SQLRETURN SQLFreeStmt(L h, L option)
{
    SQLRETURN (*p)(L, L) = (SQLRETURN (*)(L, L))sym("SQLFreeStmt");
    if ((unsigned short)option == 1 /* SQL_DROP */) drop(h);
    else if ((unsigned short)option == 3 /* SQL_RESET_PARAMS */) {
        st_t *t = find(h, 0);
        if (t) { free(t->bind); t->bind = NULL; t->nbind = 0; }
        unlock();
    }
    return p ? p(h, option) : SQL_ERROR;
}

/* MariaDB counts an upserted row that existed as 2. */
SQLRETURN SQLRowCount(L stmt, L count)
{
    SQLRETURN (*p)(L, L) = (SQLRETURN (*)(L, L))sym("SQLRowCount");
    if (!p) return SQL_ERROR;
    SQLRETURN rc = p(stmt, count);
    st_t *t = find(stmt, 0);
    if (rc >= 0 && count && *(long *)count == 2 && t && t->upsert) *(long *)count = 1;
    unlock();
    return rc;
}
