/* Replacement for the Windows API functions the program imports (kernel32 INI files, shell32 SHFileOperation,
   netapi32, user32, gdi32 DC calls), built into libwinapi.so and bound through Mono dllmap entries (winapi.targets).
   INI files are read and written as UTF-8; paths may use backslashes. */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <ftw.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

/* ---- kernel32: INI files ---- */

static char *unixpath(const char *p)
{
    char *r = strdup(p), *c;
    for (c = r; *c; c++)
        if (*c == '\\') *c = '/';
    return r;
}

/* The whole file, NUL-terminated; an empty text when it can't be read. */
static char *load(const char *file)
{
    char *path = unixpath(file), *buf = NULL;
    size_t len = 0;
    FILE *f = fopen(path, "rb");
    if (f) {
        fseek(f, 0, SEEK_END);
        len = ftell(f);
        fseek(f, 0, SEEK_SET);
        buf = malloc(len + 1);
        len = fread(buf, 1, len, f);
        fclose(f);
    }
    free(path);
    if (!buf) buf = malloc(1);
    buf[len] = 0;
    return buf;
}

/* [s, e) without surrounding blanks equals name (ASCII letters compared without case, as Windows does) */
static int same(const char *s, const char *e, const char *name)
{
    while (s < e && isspace((unsigned char)*s)) s++;
    while (e > s && isspace((unsigned char)e[-1])) e--;
    return (size_t)(e - s) == strlen(name) && !strncasecmp(s, name, e - s);
}

/* Where section sec (its first occurrence) and its key are in the text. */
struct pos { const char *hdr, *tail, *kl, *ke, *val; };

static struct pos scan(const char *buf, const char *sec, const char *key)
{
    struct pos r = { 0 };
    const char *l, *e, *p, *q;
    int in = 0;
    if (!strncmp(buf, "\xEF\xBB\xBF", 3)) buf += 3;
    for (l = buf; *l; l = e) {
        e = strchr(l, '\n');
        e = e ? e + 1 : l + strlen(l);
        for (p = l; p < e && (*p == ' ' || *p == '\t'); p++);
        if (*p == '[') {
            if (in) break;
            q = memchr(p, ']', e - p);
            if ((in = q && same(p + 1, q, sec))) r.hdr = r.tail = e;
        } else if (in) {
            if (!isspace((unsigned char)*p)) r.tail = e;
            q = memchr(p, '=', e - p);
            if (key && q && !r.kl && same(p, q, key)) { r.kl = l; r.ke = e; r.val = q + 1; }
        }
    }
    return r;
}

/* nSize and the return value count bytes, as the ANSI function (the one these declarations bind to) does:
   Mono hands a StringBuilder of capacity n over as a buffer of n + 1 bytes. A value cut short ends on a whole
   UTF-8 character. Listing sections or keys (a NULL section or key) is not used by the program: it gets the default. */
int GetPrivateProfileString(const char *sec, const char *key, const char *def, char *out, unsigned size,
                            const char *file)
{
    char *buf = load(file);
    struct pos r = sec && key ? scan(buf, sec, key) : (struct pos){ 0 };
    const char *v = r.val ? r.val : def ? def : "", *e = r.val ? r.ke : v + strlen(v);
    size_t n;
    if (r.val) while (v < e && (*v == ' ' || *v == '\t')) v++;
    while (e > v && isspace((unsigned char)e[-1])) e--;
    if (r.val && e - v >= 2 && (*v == '"' || *v == '\'') && e[-1] == *v) { v++; e--; }
    n = e - v;
    if (size == 0) n = 0;
    else if (n > size - 1)
        for (n = size - 1; n > 0 && (v[n] & 0xC0) == 0x80; n--);
    if (size) { memcpy(out, v, n); out[n] = 0; }
    free(buf);
    return (int)n;
}

/* Sets key=value in the section, in place when the key is there, else at the end of the section (a new section
   goes at the end of the file, a new file is created). A NULL value removes the key. Returns 0 on failure. */
int WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *file)
{
    char *buf, *path;
    const char *nl, *cut, *rest;
    struct pos r;
    FILE *f;
    if (!sec || !key) return 0;
    buf = load(file);
    r = scan(buf, sec, key);
    nl = strstr(buf, "\r\n") || !*buf ? "\r\n" : "\n";
    cut = r.kl ? r.kl : r.hdr ? r.tail : buf + strlen(buf);
    rest = r.kl ? r.ke : cut;
    path = unixpath(file);
    f = fopen(path, "wb");
    free(path);
    if (!f) { free(buf); return 0; }
    fwrite(buf, 1, cut - buf, f);
    if (cut > buf && cut[-1] != '\n') fputs(nl, f);
    if (!r.hdr && val) fprintf(f, "[%s]%s", sec, nl);
    if (val) fprintf(f, "%s=%s%s", key, val, nl);
    fputs(rest, f);
    free(buf);
    return fclose(f) == 0;
}

/* ---- shell32: SHFileOperation on files and folders ---- */

typedef unsigned short wchar16;
typedef struct {
    void *hwnd;
    unsigned wFunc;
    const wchar16 *pFrom, *pTo;
    unsigned short fFlags;
    int fAnyOperationsAborted;
    void *hNameMappings;
    const wchar16 *lpszProgressTitle;
} SHFILEOPSTRUCTW;

enum { FO_MOVE = 1, FO_COPY, FO_DELETE, FO_RENAME };

static size_t len16(const wchar16 *s)
{
    size_t n = 0;
    while (s[n]) n++;
    return n;
}

/* One entry of a UTF-16 list as a UTF-8 path, '/' for '\', no trailing '/'. */
static char *utf8path(const wchar16 *s)
{
    size_t i, n = len16(s);
    char *r = malloc(n * 3 + 1), *o = r;
    for (i = 0; i < n; i++) {
        unsigned c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c == '\\') c = '/';
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 63); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 63); *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
    }
    while (o > r + 1 && o[-1] == '/') o--;
    *o = 0;
    return r;
}

static char *join(const char *dir, const char *name)
{
    char *r;
    if (asprintf(&r, "%s/%s", dir, name) < 0) return NULL;
    return r;
}

/* Creates the folders leading to path. */
static void mkparents(char *path)
{
    char *c;
    for (c = path + 1; *c; c++)
        if (*c == '/') { *c = 0; mkdir(path, 0777); *c = '/'; }
}

/* Copies a file, or a folder with everything in it, merging into an existing folder and replacing files. */
static int copy_tree(const char *src, const char *dst)
{
    struct stat st;
    char data[65536];
    ssize_t n;
    int in, out, r = 0;
    if (stat(src, &st)) return -1;
    if (S_ISDIR(st.st_mode)) {
        DIR *d;
        struct dirent *e;
        if ((mkdir(dst, st.st_mode & 07777) && errno != EEXIST) || !(d = opendir(src))) return -1;
        while (!r && (e = readdir(d))) {
            char *s, *t;
            if (!strcmp(e->d_name, ".") || !strcmp(e->d_name, "..")) continue;
            s = join(src, e->d_name);
            t = join(dst, e->d_name);
            r = copy_tree(s, t);
            free(s);
            free(t);
        }
        closedir(d);
        return r;
    }
    if ((in = open(src, O_RDONLY)) < 0) return -1;
    if ((out = open(dst, O_WRONLY | O_CREAT | O_TRUNC, st.st_mode & 0777)) < 0) { close(in); return -1; }
    while ((n = read(in, data, sizeof data)) > 0)
        if (write(out, data, n) != n) { r = -1; break; }
    if (n < 0) r = -1;
    close(in);
    return close(out) || r ? -1 : 0;
}

static int rm_one(const char *path, const struct stat *st, int type, struct FTW *ftw)
{
    return remove(path);
}

static int remove_tree(const char *path)
{
    return nftw(path, rm_one, 16, FTW_DEPTH | FTW_PHYS);
}

/* errno as the Windows error SHFileOperation reports */
static int werr(void)
{
    if (errno == ENOENT || errno == ENOTDIR) return 2;   /* ERROR_FILE_NOT_FOUND */
    if (errno == EEXIST || errno == ENOTEMPTY) return 183; /* ERROR_ALREADY_EXISTS */
    if (errno == EACCES || errno == EPERM) return 5;     /* ERROR_ACCESS_DENIED */
    return 0x402;                                        /* unknown error */
}

/* Every entry of pFrom goes to the first entry of pTo. Copy and move put the source into pTo when pTo is an
   existing folder, else make it pTo (creating the folders above). Confirmations are taken as "yes to all";
   deletion is permanent. Returns 0 on success, else a Windows error code. */
int SHFileOperation(SHFILEOPSTRUCTW *op)
{
    const wchar16 *f = op->pFrom;
    char *to = op->pTo && *op->pTo ? utf8path(op->pTo) : NULL;
    int r = 0;
    op->fAnyOperationsAborted = 0;
    if (!f || !*f || (op->wFunc != FO_DELETE && !to)) r = 0x402;
    for (; !r && *f; f += len16(f) + 1) {
        char *s = utf8path(f), *t = NULL, *b = strrchr(s, '/');
        struct stat st;
        size_t n = strlen(s);
        if (to) t = op->wFunc != FO_RENAME && !stat(to, &st) && S_ISDIR(st.st_mode) ? join(to, b ? b + 1 : s) : strdup(to);
        if (lstat(s, &st)) r = 2;
        else if (op->wFunc == FO_DELETE) r = remove_tree(s) ? werr() : 0;
        else if (op->wFunc == FO_RENAME) r = !lstat(t, &st) ? 183 : rename(s, t) ? werr() : 0;
        else if (op->wFunc != FO_COPY && op->wFunc != FO_MOVE) r = 87;   /* ERROR_INVALID_PARAMETER */
        else if (!strncmp(t, s, n) && (!t[n] || t[n] == '/')) r = t[n] ? 0x76 : 0x71; /* into itself / same file */
        else {
            mkparents(t);
            if (op->wFunc == FO_MOVE && !rename(s, t)) r = 0;
            else r = copy_tree(s, t) || (op->wFunc == FO_MOVE && remove_tree(s)) ? werr() : 0;
        }
        free(s);
        free(t);
    }
    free(to);
    return r;
}

/* ---- netapi32: no network file server here ---- */

int NetShareAdd(const char *server, int level, void *info, int *parm_err)
{
    return 0; /* NERR_Success */
}

/* ---- user32: window, scroll and clipboard stand-ins ---- */

int SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, unsigned flags)
{
    return 1;
}

typedef struct { int cbSize, fMask, nMin, nMax, nPage, nPos, nTrackPos; } SCROLLINFO;

/* Reports a bar at position 0 with an empty range. */
int GetScrollInfo(void *hwnd, int bar, SCROLLINFO *si)
{
    si->nMin = si->nMax = si->nPage = si->nPos = si->nTrackPos = 0;
    return 1;
}

int SetScrollPos(void *hwnd, int bar, int pos, int redraw)
{
    return 0; /* the previous position */
}

int OpenClipboard(void *hwnd) { return 1; }
int EmptyClipboard(void) { return 1; }
void *SetClipboardData(int format, void *data) { return data; }
int CloseClipboard(void) { return 1; }

/* The window's DC is a token (the window handle itself); nothing can be drawn from it. */
void *GetWindowDC(void *hwnd) { return hwnd; }
int ReleaseDC(void *hwnd, void *hdc) { return 1; }

/* ---- gdi32: the DC calls libgdiplus lacks (its BitBlt stays bound through Mono's own gdi32 map) ---- */

/* There are no memory DCs or GDI bitmaps here: both return NULL (failure), so callers skip the BitBlt, which in
   libgdiplus only works on DCs taken from a Graphics. */
void *CreateCompatibleDC(void *hdc) { return NULL; }
void *CreateCompatibleBitmap(void *hdc, int w, int h) { return NULL; }
void *SelectObject(void *hdc, void *obj) { return NULL; }
int DeleteDC(void *hdc) { return hdc != NULL; }
