/* Stands in for user32.dll, the Windows desktop: EnumWindows, GetWindowTextLength and
   GetWindowText over the top-level windows of the X display named by DISPLAY. A window handle is
   the X window id; a title is the window's _NET_WM_NAME (UTF-8), else its WM_NAME. Link with -lX11. */
#include <stdlib.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>

typedef int (*WNDENUMPROC)(void *hwnd, void *lParam);

static Display *display;

static Display *open_display(void)
{
    if (display == NULL)
        display = XOpenDisplay(NULL);
    return display;
}

/* The title as a malloc'd UTF-8 string, "" when the window has none. */
static char *title(void *hwnd)
{
    Display *d = open_display();
    Atom type;
    int format;
    unsigned long count, after;
    unsigned char *data = NULL;
    char *text = NULL;

    if (d == NULL)
        return strdup("");
    if (XGetWindowProperty(d, (Window)hwnd, XInternAtom(d, "_NET_WM_NAME", False), 0, 65536, False,
                           XInternAtom(d, "UTF8_STRING", False), &type, &format, &count, &after, &data) == Success
        && data != NULL && format == 8)
        text = strndup((char *)data, count);
    if (data != NULL)
        XFree(data);
    if (text == NULL && XFetchName(d, (Window)hwnd, (char **)&data) && data != NULL) {
        text = strdup((char *)data);
        XFree(data);
    }
    return text != NULL ? text : strdup("");
}

/* Calls enumProc for each top-level window, topmost first, until it returns 0. */
int EnumWindows(WNDENUMPROC enumProc, void *lParam)
{
    Display *d = open_display();
    Window root, parent, *children = NULL;
    unsigned int n;
    int i;

    if (d == NULL || !XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &n))
        return 0;
    for (i = (int)n - 1; i >= 0; i--)
        if (!enumProc((void *)children[i], lParam))
            break;
    if (children != NULL)
        XFree(children);
    return 1;
}

/* The length of the title in bytes, without the terminating zero. */
int GetWindowTextLength(void *hwnd)
{
    char *text = title(hwnd);
    int length = (int)strlen(text);
    free(text);
    return length;
}

/* Copies at most max - 1 bytes of the title and a zero into str; returns the bytes copied. */
int GetWindowText(void *hwnd, char *str, int max)
{
    char *text = title(hwnd);
    int length = (int)strlen(text);

    if (max <= 0) {
        free(text);
        return 0;
    }
    if (length > max - 1)
        length = max - 1;
    memcpy(str, text, length);
    str[length] = 0;
    free(text);
    return length;
}
