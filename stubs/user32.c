/*
 * Stand-in for the three Windows user32 calls that DllImportWrapper imports, on the X display:
 * FindWindow finds a top-level window by its name, SetForegroundWindow raises and focuses it, and
 * PostMessage writes the message it was given to standard error. The non-Windows build compiles it
 * into the program's folder as libuser32.so and libUser32.so.
 */
#include <stdio.h>
#include <string.h>
#include <X11/Xlib.h>

static Display *display;
static int failed;

static Display *open_display(void)
{
    if (!display)
        display = XOpenDisplay(NULL);
    return display;
}

static int note_error(Display *d, XErrorEvent *e)
{
    failed = 1;
    return 0;
}

/* The top-level window whose name equals caption, else 0; the class name is not used. */
unsigned long FindWindow(const char *class_name, const char *caption)
{
    Window root, parent, *children, found = 0;
    unsigned int count, i;
    char *name;

    if (!open_display() || !caption)
        return 0;
    if (!XQueryTree(display, DefaultRootWindow(display), &root, &parent, &children, &count))
        return 0;
    for (i = 0; i < count && !found; i++) {
        if (XFetchName(display, children[i], &name)) {
            if (strcmp(name, caption) == 0)
                found = children[i];
            XFree(name);
        }
    }
    if (children)
        XFree(children);
    return found;
}

/* Raises and focuses the window; non-zero when the display took both. */
int SetForegroundWindow(unsigned long window)
{
    int (*previous)(Display *, XErrorEvent *);

    if (!open_display() || !window)
        return 0;
    failed = 0;
    previous = XSetErrorHandler(note_error);
    XRaiseWindow(display, window);
    XSetInputFocus(display, window, RevertToParent, CurrentTime);
    XSync(display, False);
    XSetErrorHandler(previous);
    return !failed;
}

/* Writes one line with the window, message, wParam and lParam, and reports success. */
int PostMessage(unsigned long window, unsigned int message, unsigned int wparam, unsigned int lparam)
{
    fprintf(stderr, "PostMessage hwnd=0x%lx msg=0x%x wParam=0x%x lParam=0x%x\n", window, message, wparam, lparam);
    fflush(stderr);
    return 1;
}
