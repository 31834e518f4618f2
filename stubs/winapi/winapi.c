/*
 * Stand-in for the parts of the Windows API (kernel32, ws2_32) that the TorteNia service side
 * calls through DllImport and that Mono on Linux does not have:
 *   kernel32 GetPrivateProfileString / WritePrivateProfileString - read and write an ini file
 *   (sections and keys matched without regard to case, ';' comments, other lines kept as they are);
 *   ws2_32 WSAGetLastError - the last socket error, here the C library's errno.
 * Mapped to the DllImport names with Mono dllmap entries (TorteNiaLib.dll.config and the like).
 * Strings arrive as UTF-8 (Mono's marshalling of ANSI strings on Unix).
 */
#include <ctype.h>
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* One line of the file; the text has no line ending. */
struct line { char *text; };

struct ini {
    struct line *lines;
    size_t count;
    int crlf;               /* the file uses \r\n line endings */
};

static void ini_free(struct ini *ini)
{
    for (size_t i = 0; i < ini->count; i++)
        free(ini->lines[i].text);
    free(ini->lines);
}

static int ini_add(struct ini *ini, size_t at, const char *text, size_t len)
{
    struct line *l = realloc(ini->lines, (ini->count + 1) * sizeof *l);
    if (!l)
        return 0;
    ini->lines = l;
    memmove(&l[at + 1], &l[at], (ini->count - at) * sizeof *l);
    l[at].text = malloc(len + 1);
    if (!l[at].text)
        return 0;
    memcpy(l[at].text, text, len);
    l[at].text[len] = 0;
    ini->count++;
    return 1;
}

/* Reads the file; a missing file gives no lines. Returns 0 on an error other than a missing file. */
static int ini_load(const char *file, struct ini *ini)
{
    memset(ini, 0, sizeof *ini);
    FILE *f = fopen(file, "rb");
    if (!f)
        return errno == ENOENT;
    char *buf = NULL;
    size_t len = 0, cap = 0, n;
    char chunk[4096];
    while ((n = fread(chunk, 1, sizeof chunk, f)) > 0) {
        if (len + n > cap) {
            cap = (len + n) * 2;
            char *b = realloc(buf, cap);
            if (!b) { free(buf); fclose(f); return 0; }
            buf = b;
        }
        memcpy(buf + len, chunk, n);
        len += n;
    }
    fclose(f);
    size_t start = 0;
    if (len >= 3 && (unsigned char)buf[0] == 0xEF && (unsigned char)buf[1] == 0xBB && (unsigned char)buf[2] == 0xBF)
        start = 3;
    for (size_t i = start; i <= len; i++) {
        if (i == len || buf[i] == '\n') {
            size_t e = i;
            if (e > start && buf[e - 1] == '\r') { e--; ini->crlf = 1; }
            if (i < len || e > start)
                ini_add(ini, ini->count, buf + start, e - start);
            start = i + 1;
        }
    }
    free(buf);
    return 1;
}

static int ini_save(const char *file, const struct ini *ini)
{
    FILE *f = fopen(file, "wb");
    if (!f)
        return 0;
    for (size_t i = 0; i < ini->count; i++)
        fprintf(f, "%s%s", ini->lines[i].text, ini->crlf ? "\r\n" : "\n");
    return fclose(f) == 0;
}

/* Span of s without leading and trailing blanks. */
static void trim(const char *s, size_t len, const char **b, size_t *n)
{
    while (len && isspace((unsigned char)*s)) { s++; len--; }
    while (len && isspace((unsigned char)s[len - 1])) len--;
    *b = s; *n = len;
}

static int same(const char *a, size_t alen, const char *b)
{
    return alen == strlen(b) && strncasecmp(a, b, alen) == 0;
}

/* If the line is a section header, sets its name and returns 1. */
static int section_name(const char *text, const char **name, size_t *n)
{
    const char *t; size_t len;
    trim(text, strlen(text), &t, &len);
    if (len < 2 || t[0] != '[')
        return 0;
    const char *close = memchr(t, ']', len);
    if (!close)
        return 0;
    trim(t + 1, close - t - 1, name, n);
    return 1;
}

/* If the line is "key=value", sets key and value (both trimmed) and returns 1. */
static int key_value(const char *text, const char **key, size_t *klen, const char **val, size_t *vlen)
{
    const char *t; size_t len;
    trim(text, strlen(text), &t, &len);
    if (len == 0 || t[0] == ';' || t[0] == '[')
        return 0;
    const char *eq = memchr(t, '=', len);
    if (!eq)
        return 0;
    trim(t, eq - t, key, klen);
    trim(eq + 1, t + len - eq - 1, val, vlen);
    return 1;
}

/* Index of the section header line, or -1. */
static long find_section(const struct ini *ini, const char *app)
{
    const char *name; size_t n;
    for (size_t i = 0; i < ini->count; i++)
        if (section_name(ini->lines[i].text, &name, &n) && same(name, n, app))
            return (long)i;
    return -1;
}

/* One past the last line of the section starting at header line sec. */
static size_t section_end(const struct ini *ini, long sec)
{
    const char *name; size_t n;
    size_t i = (size_t)sec + 1;
    while (i < ini->count && !section_name(ini->lines[i].text, &name, &n))
        i++;
    return i;
}

/* Appends a NUL-terminated item to a double-NUL-terminated list; returns 0 once it no longer fits. */
static int list_add(char *buf, unsigned size, unsigned *pos, const char *s, size_t n)
{
    if (*pos + n + 2 > size) {
        size_t room = size - *pos >= 2 ? size - *pos - 2 : 0;
        memcpy(buf + *pos, s, room);
        *pos += room;
        buf[(*pos)++] = 0;
        buf[*pos] = 0;
        return 0;
    }
    memcpy(buf + *pos, s, n);
    *pos += n;
    buf[(*pos)++] = 0;
    buf[*pos] = 0;
    return 1;
}

static unsigned copy_out(char *buf, unsigned size, const char *s, size_t n)
{
    if (n >= size)
        n = size - 1;
    memcpy(buf, s, n);
    buf[n] = 0;
    return (unsigned)n;
}

unsigned GetPrivateProfileString(const char *app, const char *key, const char *def,
                                 char *buf, unsigned size, const char *file)
{
    struct ini ini;
    const char *name, *k, *v;
    size_t n, kl, vl;
    unsigned pos = 0;

    if (!buf || size == 0)
        return 0;
    buf[0] = 0;
    if (size > 1) buf[1] = 0;
    if (!file || !ini_load(file, &ini))
        return 0;

    if (!app) {                     /* all section names */
        for (size_t i = 0; i < ini.count; i++)
            if (section_name(ini.lines[i].text, &name, &n) && !list_add(buf, size, &pos, name, n)) {
                ini_free(&ini);
                return size - 2;
            }
        ini_free(&ini);
        return pos;
    }

    long sec = find_section(&ini, app);
    if (!key) {                     /* all keys of the section */
        if (sec >= 0)
            for (size_t i = sec + 1, end = section_end(&ini, sec); i < end; i++)
                if (key_value(ini.lines[i].text, &k, &kl, &v, &vl) && !list_add(buf, size, &pos, k, kl)) {
                    ini_free(&ini);
                    return size - 2;
                }
        ini_free(&ini);
        return pos;
    }

    if (sec >= 0)
        for (size_t i = sec + 1, end = section_end(&ini, sec); i < end; i++)
            if (key_value(ini.lines[i].text, &k, &kl, &v, &vl) && same(k, kl, key)) {
                if (vl >= 2 && (v[0] == '"' || v[0] == '\'') && v[vl - 1] == v[0]) {
                    v++;
                    vl -= 2;
                }
                unsigned r = copy_out(buf, size, v, vl);
                ini_free(&ini);
                return r;
            }
    ini_free(&ini);
    if (!def)
        def = "";
    n = strlen(def);
    while (n && def[n - 1] == ' ')
        n--;
    return copy_out(buf, size, def, n);
}

int WritePrivateProfileString(const char *app, const char *key, const char *str, const char *file)
{
    struct ini ini;
    const char *k, *v;
    size_t kl, vl;
    int ok;

    if (!app || !file || !ini_load(file, &ini))
        return 0;
    long sec = find_section(&ini, app);

    if (!key) {                     /* delete the section */
        if (sec >= 0) {
            size_t end = section_end(&ini, sec);
            for (size_t i = sec; i < end; i++)
                free(ini.lines[i].text);
            memmove(&ini.lines[sec], &ini.lines[end], (ini.count - end) * sizeof *ini.lines);
            ini.count -= end - sec;
        }
    } else {
        size_t end = 0, found = (size_t)-1;
        if (sec >= 0) {
            end = section_end(&ini, sec);
            for (size_t i = sec + 1; i < end; i++)
                if (key_value(ini.lines[i].text, &k, &kl, &v, &vl) && same(k, kl, key)) {
                    found = i;
                    break;
                }
        }
        if (!str) {                 /* delete the key */
            if (found != (size_t)-1) {
                free(ini.lines[found].text);
                memmove(&ini.lines[found], &ini.lines[found + 1], (ini.count - found - 1) * sizeof *ini.lines);
                ini.count--;
            }
        } else {
            size_t len = strlen(key) + 1 + strlen(str);
            char *line = malloc(len + 1);
            if (!line) { ini_free(&ini); return 0; }
            sprintf(line, "%s=%s", key, str);
            if (found != (size_t)-1) {
                free(ini.lines[found].text);
                ini.lines[found].text = line;
            } else {
                if (sec < 0) {
                    char *hdr = malloc(strlen(app) + 3);
                    if (!hdr) { free(line); ini_free(&ini); return 0; }
                    sprintf(hdr, "[%s]", app);
                    ini_add(&ini, ini.count, hdr, strlen(hdr));
                    free(hdr);
                    end = ini.count;
                } else {
                    /* after the section's last key, before blank lines that end it */
                    while (end > (size_t)sec + 1 && ini.lines[end - 1].text[strspn(ini.lines[end - 1].text, " \t")] == 0)
                        end--;
                }
                ini_add(&ini, end, line, len);
                free(line);
            }
        }
    }
    ok = ini_save(file, &ini);
    ini_free(&ini);
    return ok;
}

int WSAGetLastError(void)
{
    return errno;
}
