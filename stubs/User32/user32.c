/* Stand-in for the Windows user32.dll call that LormeVan's till makes (GetLastInputInfo, FShopStatic and FDisplayClient):
   Mono loads this library in its place through the dllmap in LormeVan.exe.config (LormeVan/App.config).
   The last input is what the X server knows of it: its MIT-SCREEN-SAVER idle time (libXss), on the display in DISPLAY.
   dwTime is a tick count in milliseconds on Mono's Environment.TickCount clock (CLOCK_MONOTONIC). */
#include <dlfcn.h>
#include <stdlib.h>
#include <time.h>

typedef struct { unsigned int cbSize; unsigned int dwTime; } LASTINPUTINFO;
typedef struct { unsigned long window; int state, kind; unsigned long til_or_since, idle, eventMask; } XScreenSaverInfo;

static void *display;
static XScreenSaverInfo *(*alloc_info)(void);
static int (*query_info)(void *, unsigned long, XScreenSaverInfo *);
static unsigned long (*default_root)(void *);

static int open_display(void)
{
    if (display)
        return 1;
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY), *xss = dlopen("libXss.so.1", RTLD_LAZY);
    if (!x11 || !xss)
        return 0;
    void *(*open)(const char *) = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
    default_root = (unsigned long (*)(void *))dlsym(x11, "XDefaultRootWindow");
    alloc_info = (XScreenSaverInfo *(*)(void))dlsym(xss, "XScreenSaverAllocInfo");
    query_info = (int (*)(void *, unsigned long, XScreenSaverInfo *))dlsym(xss, "XScreenSaverQueryInfo");
    if (open && default_root && alloc_info && query_info)
        display = open(getenv("DISPLAY"));
    return display != 0;
}

int GetLastInputInfo(LASTINPUTINFO *plii)
{
    struct timespec now;
    if (!plii || plii->cbSize != sizeof(LASTINPUTINFO) || !open_display())
        return 0;
    XScreenSaverInfo *info = alloc_info();
    if (!info || !query_info(display, default_root(display), info))
        return 0;
    clock_gettime(CLOCK_MONOTONIC, &now);
    plii->dwTime = (unsigned int)((unsigned long long)now.tv_sec * 1000 + now.tv_nsec / 1000000 - info->idle);
    free(info);
    return 1;
}
