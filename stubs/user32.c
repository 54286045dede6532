/*
 * Stand-in for the three functions of Windows' user32.dll that the library calls
 * (EnumWindows, GetWindowText, ShowWindow), working on the X server that DISPLAY names.
 * A window handle is an X window id; the top-level windows are the root window's children.
 * stubs/run builds it to stubs/libuser32.so, where Mono finds DllImport("user32.dll").
 */
#include <stdint.h>
#include <string.h>
#include <X11/Xlib.h>

typedef int (*EnumWindowsProc)(intptr_t hWnd, intptr_t lParam);

static Display *display;

/* Windows answers 0 for a window that is gone; Xlib's own handler would end the process. */
static int ignore_error(Display *d, XErrorEvent *e)
{
    return 0;
}

static Display *get_display(void)
{
    if (!display)
    {
        display = XOpenDisplay(NULL);
        XSetErrorHandler(ignore_error);
    }
    return display;
}

int EnumWindows(EnumWindowsProc callback, intptr_t lParam)
{
    Display *d = get_display();
    Window root, parent, *children = NULL;
    unsigned int count = 0, i;
    if (!d || !XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &count))
        return 0;
    for (i = 0; i < count; i++)
    {
        if (!callback((intptr_t)children[i], lParam))
            break;
    }
    if (children)
        XFree(children);
    return 1;
}

int GetWindowText(intptr_t hWnd, char *buffer, int nCount)
{
    Display *d = get_display();
    char *name = NULL;
    int length = 0;
    if (nCount <= 0)
        return 0;
    buffer[0] = '\0';
    if (d && XFetchName(d, (Window)hWnd, &name) && name)
    {
        length = strlen(name);
        if (length > nCount - 1)
            length = nCount - 1;
        memcpy(buffer, name, length);
        buffer[length] = '\0';
        XFree(name);
    }
    return length;
}

int ShowWindow(intptr_t hWnd, int nCmdShow)
{
    Display *d = get_display();
    XWindowAttributes attributes;
    int wasVisible;
    if (!d || !XGetWindowAttributes(d, (Window)hWnd, &attributes))
        return 0;
    wasVisible = attributes.map_state != IsUnmapped;
    if (nCmdShow == 0)
        XUnmapWindow(d, (Window)hWnd);
    else
        XMapWindow(d, (Window)hWnd);
    XSync(d, False);
    return wasVisible;
}
