/*
 * Stand-in for the Windows user32 window-message functions, over X11 (Xlib).
 *
 * Mono maps DllImport("user32.dll") to libuser32.so beside the exe. This
 * library implements just what the report tool and the viewer use to talk:
 * RegisterWindowMessage, FindWindow and PostMessage, in the form Mono's
 * Windows Forms X11 driver (XplatUIX11) receives them: a ClientMessage of
 * type _SWF_PostMessageAtom whose data.l is {hwnd, msg, wParam, lParam}
 * is delivered by Mono to the WndProc of the window whose Handle is hwnd.
 *
 * Build: gcc -shared -fPIC -O2 -o libuser32.so user32.c -lX11
 */
#include <stdint.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

static Display *dpy;
static int x_error;

static Display *display(void)
{
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    return dpy;
}

/* Same number for the same name in every process on the display. */
intptr_t RegisterWindowMessage(const char *name)
{
    Display *d = display();
    if (!d || !name)
        return 0;
    Atom a = XInternAtom(d, name, False);
    return (intptr_t)(0xC000 + (a & 0x3FFF));
}

static int has_title(Display *d, Window w, const char *title)
{
    char *name = NULL;
    int match = 0;
    if (XFetchName(d, w, &name) && name) {
        match = strcmp(name, title) == 0;
        XFree(name);
    }
    return match;
}

static Window find_titled(Display *d, Window w, const char *title)
{
    Window root, parent, *kids = NULL, found = 0;
    unsigned int n = 0, i;

    if (has_title(d, w, title))
        return w;
    if (!XQueryTree(d, w, &root, &parent, &kids, &n))
        return 0;
    for (i = n; i-- > 0 && !found;)     /* top of the stacking order first, as Windows does */
        found = find_titled(d, kids[i], title);
    if (kids)
        XFree(kids);
    return found;
}

/* Xlib's error handler is per process (Mono has its own): swap it only
   around our own calls, so a window that vanishes meanwhile is no crash. */
static int ignore_errors(Display *d, XErrorEvent *e)
{
    (void)d; (void)e;
    x_error = 1;
    return 0;
}

/* The titled X window is Mono's outer frame; its Handle is the first child. */
intptr_t FindWindow(const char *cls, const char *title)
{
    Display *d = display();
    Window frame, root, parent, *kids = NULL, client = 0;
    unsigned int n = 0;
    int (*old)(Display *, XErrorEvent *);
    (void)cls;

    if (!d || !title)
        return 0;
    old = XSetErrorHandler(ignore_errors);
    frame = find_titled(d, DefaultRootWindow(d), title);
    if (frame && XQueryTree(d, frame, &root, &parent, &kids, &n) && n > 0)
        client = kids[0];
    if (kids)
        XFree(kids);
    XSync(d, False);
    XSetErrorHandler(old);
    return (intptr_t)client;
}

intptr_t PostMessage(intptr_t hwnd, intptr_t msg, int wParam, int lParam)
{
    Display *d = display();
    XEvent ev;
    Status ok;
    int (*old)(Display *, XErrorEvent *);

    if (!d || !hwnd)
        return 0;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.display = d;
    ev.xclient.window = (Window)hwnd;
    ev.xclient.message_type = XInternAtom(d, "_SWF_PostMessageAtom", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = (long)hwnd;
    ev.xclient.data.l[1] = (long)msg;
    ev.xclient.data.l[2] = (long)wParam;
    ev.xclient.data.l[3] = (long)lParam;
    old = XSetErrorHandler(ignore_errors);
    x_error = 0;
    ok = XSendEvent(d, (Window)hwnd, False, NoEventMask, &ev);
    XSync(d, False);    /* flushes, and collects a BadWindow here */
    XSetErrorHandler(old);
    return ok && !x_error ? 1 : 0;
}
