/*
 * Stand-in for the user32 window functions IMDesktop declares (FindWindowW, IsIconic, ShowWindow,
 * SetForegroundWindow), working on the X display the program's windows are on: Mono names each window
 * after its title, so a top-level window is found by its title, and a handle is its X window id.
 * Mapped to user32.dll with a Mono dllmap (IMDesktop.exe.config). libX11 is opened when first needed,
 * so building it needs no X development files.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef unsigned long XID;
typedef XID Window;
typedef XID Atom;
typedef struct _XDisplay Display;

static Display *(*pXOpenDisplay)(const char *);
static Window (*pXDefaultRootWindow)(Display *);
static int (*pXQueryTree)(Display *, Window, Window *, Window *, Window **, unsigned int *);
static int (*pXFetchName)(Display *, Window, char **);
static int (*pXGetWindowAttributes)(Display *, Window, int *);
static Atom (*pXInternAtom)(Display *, const char *, int);
static int (*pXGetWindowProperty)(Display *, Window, Atom, long, long, int, Atom, Atom *, int *,
                                  unsigned long *, unsigned long *, unsigned char **);
static int (*pXMapRaised)(Display *, Window);
static int (*pXUnmapWindow)(Display *, Window);
static int (*pXSetInputFocus)(Display *, Window, int, unsigned long);
static int (*pXFree)(void *);
static int (*pXFlush)(Display *);
static int (*pXSync)(Display *, int);

static Display *display;

/* The display connection (one for the process), or NULL when there is no X display. */
static Display *x(void)
{
    static int tried;
    void *lib;
    if (tried)
        return display;
    tried = 1;
    if (!(lib = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL)))
        return NULL;
#define SYM(f) if (!(p##f = dlsym(lib, #f))) return NULL
    SYM(XOpenDisplay); SYM(XDefaultRootWindow); SYM(XQueryTree); SYM(XFetchName);
    SYM(XGetWindowAttributes); SYM(XInternAtom); SYM(XGetWindowProperty); SYM(XMapRaised);
    SYM(XUnmapWindow); SYM(XSetInputFocus); SYM(XFree); SYM(XFlush); SYM(XSync);
#undef SYM
    display = pXOpenDisplay(NULL);
    return display;
}

/* Whether the window is mapped and viewable (map_state of XWindowAttributes, IsViewable = 2). */
static int viewable(Window w)
{
    int attrs[64];
    memset(attrs, 0, sizeof attrs);
    return pXGetWindowAttributes(display, w, attrs) && attrs[23] == 2;
}

/* The window's title: _NET_WM_NAME (UTF-8), else WM_NAME. The result is freed by the caller. */
static char *title(Window w)
{
    Atom type;
    int format;
    unsigned long n, after;
    unsigned char *data = NULL;
    char *name = NULL;
    if (pXGetWindowProperty(display, w, pXInternAtom(display, "_NET_WM_NAME", 0), 0, 1024, 0,
                            pXInternAtom(display, "UTF8_STRING", 0), &type, &format, &n, &after, &data) == 0 && data) {
        if (format == 8 && n > 0)
            name = strndup((char *)data, n);
        pXFree(data);
    }
    if (!name && pXFetchName(display, w, (char **)&data) && data) {
        name = strdup((char *)data);
        pXFree(data);
    }
    return name;
}

/* Searches the top-level windows (children of the root, and of a window manager's frames) for a
   viewable one with the title. */
static Window find(Window parent, const char *want, int depth)
{
    Window root, up, *kids = NULL, found = 0;
    unsigned int n = 0, i;
    if (!pXQueryTree(display, parent, &root, &up, &kids, &n))
        return 0;
    for (i = n; i-- > 0 && !found;) {
        char *name = title(kids[i]);
        if (name && strcmp(name, want) == 0 && viewable(kids[i]))
            found = kids[i];
        free(name);
        if (!found && depth > 0)
            found = find(kids[i], want, depth - 1);
    }
    if (kids)
        pXFree(kids);
    return found;
}

/* The top-level window (a child of the root) holding w, or 0 when w is not on the display. */
static Window top(Window w)
{
    Window root, parent, *kids = NULL;
    unsigned int n;
    for (;;) {
        if (!w || !pXQueryTree(display, w, &root, &parent, &kids, &n))
            return 0;
        if (kids)
            pXFree(kids);
        if (parent == root)
            return w;
        w = parent;
    }
}

static char *utf8(const uint16_t *s)
{
    size_t n = 0, i, o = 0;
    char *r;
    while (s[n])
        n++;
    if (!(r = malloc(n * 4 + 1)))
        return NULL;
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) r[o++] = c;
        else if (c < 0x800) { r[o++] = 0xC0 | c >> 6; r[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { r[o++] = 0xE0 | c >> 12; r[o++] = 0x80 | (c >> 6 & 0x3F); r[o++] = 0x80 | (c & 0x3F); }
        else { r[o++] = 0xF0 | c >> 18; r[o++] = 0x80 | (c >> 12 & 0x3F); r[o++] = 0x80 | (c >> 6 & 0x3F); r[o++] = 0x80 | (c & 0x3F); }
    }
    r[o] = 0;
    return r;
}

/* The viewable top-level window with this title (the class name is not looked at), or 0. */
void *FindWindowW(const uint16_t *classname, const uint16_t *windowname)
{
    char *want;
    Window w;
    (void)classname;
    if (!windowname || !x() || !(want = utf8(windowname)))
        return NULL;
    pXSync(display, 0);
    w = find(pXDefaultRootWindow(display), want, 1);
    free(want);
    return (void *)(uintptr_t)w;
}

/* Whether the window is minimized: WM_STATE IconicState (3) or _NET_WM_STATE_HIDDEN. */
int IsIconic(void *hwnd)
{
    Window w;
    Atom type, hidden;
    int format, iconic = 0;
    unsigned long n, after, i;
    unsigned char *data = NULL;
    if (!x() || !(w = top((Window)(uintptr_t)hwnd)))
        return 0;
    if (pXGetWindowProperty(display, w, pXInternAtom(display, "WM_STATE", 0), 0, 2, 0, 0,
                            &type, &format, &n, &after, &data) == 0 && data) {
        iconic = format == 32 && n > 0 && ((long *)data)[0] == 3;
        pXFree(data);
        data = NULL;
    }
    hidden = pXInternAtom(display, "_NET_WM_STATE_HIDDEN", 0);
    if (!iconic && pXGetWindowProperty(display, w, pXInternAtom(display, "_NET_WM_STATE", 0), 0, 64, 0, 4 /* XA_ATOM */,
                                       &type, &format, &n, &after, &data) == 0 && data) {
        for (i = 0; i < n && format == 32; i++)
            if (((Atom *)data)[i] == hidden)
                iconic = 1;
        pXFree(data);
    }
    return iconic;
}

/* SW_HIDE (0) hides the window; every other command shows it on top. Returns whether it was visible. */
int ShowWindow(void *hwnd, int cmd)
{
    Window w;
    int was;
    if (!x() || !(w = top((Window)(uintptr_t)hwnd)))
        return 0;
    was = viewable(w);
    if (cmd == 0)
        pXUnmapWindow(display, w);
    else
        pXMapRaised(display, w);
    pXFlush(display);
    return was;
}

/* Brings the window to the front and gives it the keyboard focus. */
int SetForegroundWindow(void *hwnd)
{
    Window w;
    if (!x() || !(w = top((Window)(uintptr_t)hwnd)))
        return 0;
    pXMapRaised(display, w);
    if (viewable(w))
        pXSetInputFocus(display, w, 2 /* RevertToParent */, 0 /* CurrentTime */);
    pXFlush(display);
    return 1;
}
