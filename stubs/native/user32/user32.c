/* Stand-in for user32.dll (Windows' window manager), plain: only the entry points the program
 * calls. The work area of SystemParametersInfo is the whole X screen (no task bar), read from
 * the X server of $DISPLAY through libX11 when it can be loaded. */
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>

#define SPI_GETWORKAREA 0x0030

typedef struct { int32_t left, top, right, bottom; } RECT;

intptr_t SetProcessDPIAware(void)
{
    return 1;
}

static int screen_size(int *width, int *height)
{
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
    void *(*open_display)(const char *);
    int (*default_screen)(void *);
    int (*display_width)(void *, int);
    int (*display_height)(void *, int);
    int (*close_display)(void *);
    void *display;
    if (!x11)
        return 0;
    open_display = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
    default_screen = (int (*)(void *))dlsym(x11, "XDefaultScreen");
    display_width = (int (*)(void *, int))dlsym(x11, "XDisplayWidth");
    display_height = (int (*)(void *, int))dlsym(x11, "XDisplayHeight");
    close_display = (int (*)(void *))dlsym(x11, "XCloseDisplay");
    if (!open_display || !default_screen || !display_width || !display_height || !close_display)
        return 0;
    display = open_display(NULL);
    if (!display)
        return 0;
    *width = display_width(display, default_screen(display));
    *height = display_height(display, default_screen(display));
    close_display(display);
    return 1;
}

int SystemParametersInfo(int action, int param, void *pv, int winIni)
{
    int width = 1920, height = 1080;
    RECT *rect = pv;
    (void)param; (void)winIni;
    if (action != SPI_GETWORKAREA || !rect)
        return 0;
    screen_size(&width, &height);
    rect->left = 0;
    rect->top = 0;
    rect->right = width;
    rect->bottom = height;
    return 1;
}

/* Window styles and layering are the X server's business here: accepted, nothing changes. */
int GetWindowLong(intptr_t hwnd, int index)
{
    (void)hwnd; (void)index;
    return 0;
}

int SetWindowLong(intptr_t hwnd, int index, int value)
{
    (void)hwnd; (void)index; (void)value;
    return 0;
}

int SetLayeredWindowAttributes(intptr_t hwnd, uint32_t key, uint8_t alpha, uint32_t flags)
{
    (void)hwnd; (void)key; (void)alpha; (void)flags;
    return 1;
}

/* Messages between instances of the program (IPC, XMutex): there is no Windows message queue;
 * a posted message is accepted and dropped, a sent one is not handled. */
int PostMessage(intptr_t hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    (void)hwnd; (void)msg; (void)wParam; (void)lParam;
    return 1;
}
