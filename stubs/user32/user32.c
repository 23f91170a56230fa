/*
 * Stand-in for user32.dll on Linux: this is not Windows' library. It implements only the calls
 * that DolphinTextEditorMenu.Classes.DllImport declares, on the X display in $DISPLAY:
 * - RegisterHotKey / UnregisterHotKey grab the key on the root window and post WM_HOTKEY to the
 *   window as the ClientMessage that Mono's Windows Forms turns into a window message;
 * - GetForegroundWindow / SetForegroundWindow read and set the X input focus;
 * - keybd_event presses or releases a key through the XTEST extension.
 * Built by src/DolphinTextEditorMenu.csproj as libuser32.so, which Mono finds for "user32.dll".
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>
#include <pthread.h>
#include <poll.h>
#include <stdint.h>

#define WM_HOTKEY 0x312
#define MOD_ALT 0x1
#define MOD_CONTROL 0x2
#define MOD_SHIFT 0x4
#define KEYEVENTF_KEYUP 0x2
#define MAX_HOTKEYS 32

typedef struct
{
    int used;
    Window window;
    int id;
    unsigned int modifiers, vk, xmodifiers;
    KeyCode keycode;
} HotKey;

static Display *display;
static pthread_mutex_t displayLock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t listener;
static int listening;
static HotKey hotKeys[MAX_HOTKEYS];
static int lastError;
static int (*previousErrorHandler)(Display *, XErrorEvent *);

/* NumLock and CapsLock must not stop a hotkey, so each grab is made with and without them. */
static const unsigned int lockMasks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

static int OnXError(Display *d, XErrorEvent *e)
{
    if (d == display)
    {
        lastError = e->error_code;
        return 0;
    }
    return previousErrorHandler ? previousErrorHandler(d, e) : 0;
}

/* Called with displayLock held. */
static int OpenDisplay(void)
{
    if (display == NULL)
    {
        display = XOpenDisplay(NULL);
        if (display == NULL)
            return 0;
        previousErrorHandler = XSetErrorHandler(OnXError);
    }
    return 1;
}

/* Windows virtual-key codes to X keysyms, for the keys that the program offers and sends. */
static KeySym VirtualKeyToKeySym(unsigned int vk)
{
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
    if (vk >= 0x60 && vk <= 0x69) return XK_KP_0 + (vk - 0x60);
    if (vk >= 0x70 && vk <= 0x7B) return XK_F1 + (vk - 0x70);
    switch (vk)
    {
        case 0x09: return XK_Tab;
        case 0x0D: return XK_Return;
        case 0x10: return XK_Shift_L;
        case 0x11: return XK_Control_L;
        case 0x12: return XK_Alt_L;
        case 0x13: return XK_Pause;
        case 0x1B: return XK_Escape;
        case 0x20: return XK_space;
        case 0x21: return XK_Prior;
        case 0x22: return XK_Next;
        case 0x23: return XK_End;
        case 0x24: return XK_Home;
        case 0x2C: return XK_Print;
        case 0x2D: return XK_Insert;
        case 0x2E: return XK_Delete;
        case 0x6A: return XK_KP_Multiply;
        case 0x6B: return XK_KP_Add;
        case 0x6D: return XK_KP_Subtract;
        case 0x6E: return XK_KP_Decimal;
        case 0x6F: return XK_KP_Divide;
    }
    return NoSymbol;
}

static unsigned int ToXModifiers(unsigned int modifiers)
{
    return ((modifiers & MOD_ALT) ? Mod1Mask : 0) | ((modifiers & MOD_CONTROL) ? ControlMask : 0)
        | ((modifiers & MOD_SHIFT) ? ShiftMask : 0);
}

static void Grab(HotKey *hotKey, int grab)
{
    Window root = DefaultRootWindow(display);
    for (int i = 0; i < 4; i++)
    {
        if (grab)
            XGrabKey(display, hotKey->keycode, hotKey->xmodifiers | lockMasks[i], root, False, GrabModeAsync, GrabModeAsync);
        else
            XUngrabKey(display, hotKey->keycode, hotKey->xmodifiers | lockMasks[i], root);
    }
    XSync(display, False);
}

static void PostHotKey(HotKey *hotKey)
{
    XEvent event = { 0 };
    event.xclient.type = ClientMessage;
    event.xclient.window = hotKey->window;
    event.xclient.message_type = XInternAtom(display, "_SWF_PostMessageAtom", False);
    event.xclient.format = 32;
    event.xclient.data.l[0] = (long)hotKey->window;
    event.xclient.data.l[1] = WM_HOTKEY;
    event.xclient.data.l[2] = hotKey->id;
    event.xclient.data.l[3] = (long)((hotKey->vk << 16) | hotKey->modifiers);
    XSendEvent(display, hotKey->window, False, NoEventMask, &event);
    XFlush(display);
}

static void *Listen(void *unused)
{
    (void)unused;
    for (;;)
    {
        struct pollfd fd = { ConnectionNumber(display), POLLIN, 0 };
        poll(&fd, 1, 100);
        pthread_mutex_lock(&displayLock);
        while (XPending(display))
        {
            XEvent event;
            XNextEvent(display, &event);
            if (event.type != KeyPress)
                continue;
            unsigned int state = event.xkey.state & (ShiftMask | ControlMask | Mod1Mask);
            for (int i = 0; i < MAX_HOTKEYS; i++)
            {
                if (hotKeys[i].used && hotKeys[i].keycode == event.xkey.keycode && hotKeys[i].xmodifiers == state)
                    PostHotKey(&hotKeys[i]);
            }
        }
        pthread_mutex_unlock(&displayLock);
    }
    return NULL;
}

int RegisterHotKey(void *hWnd, int id, unsigned int fsModifiers, unsigned int vk)
{
    int result = 0;
    pthread_mutex_lock(&displayLock);
    KeySym keysym = VirtualKeyToKeySym(vk);
    KeyCode keycode = OpenDisplay() && keysym != NoSymbol ? XKeysymToKeycode(display, keysym) : 0;
    HotKey *slot = NULL;
    for (int i = 0; keycode && i < MAX_HOTKEYS; i++)
    {
        HotKey *hotKey = &hotKeys[i];
        if (!hotKey->used)
        {
            if (slot == NULL)
                slot = hotKey;
        }
        else if ((hotKey->window == (Window)hWnd && hotKey->id == id)
            || (hotKey->keycode == keycode && hotKey->xmodifiers == ToXModifiers(fsModifiers)))
        {
            slot = NULL;
            break;
        }
    }
    if (keycode && slot != NULL)
    {
        HotKey hotKey = { 1, (Window)hWnd, id, fsModifiers, vk, ToXModifiers(fsModifiers), keycode };
        lastError = 0;
        Grab(&hotKey, 1);
        if (lastError == 0)
        {
            *slot = hotKey;
            result = 1;
            if (!listening)
                listening = pthread_create(&listener, NULL, Listen, NULL) == 0;
        }
        else
        {
            /* Another client holds the key: take back whatever part of the grab went through. */
            Grab(&hotKey, 0);
        }
    }
    pthread_mutex_unlock(&displayLock);
    return result;
}

int UnregisterHotKey(void *hWnd, int id)
{
    int result = 0;
    pthread_mutex_lock(&displayLock);
    for (int i = 0; i < MAX_HOTKEYS; i++)
    {
        if (hotKeys[i].used && hotKeys[i].window == (Window)hWnd && hotKeys[i].id == id)
        {
            Grab(&hotKeys[i], 0);
            hotKeys[i].used = 0;
            result = 1;
        }
    }
    pthread_mutex_unlock(&displayLock);
    return result;
}

void *GetForegroundWindow(void)
{
    Window focus = None;
    int revert;
    pthread_mutex_lock(&displayLock);
    if (OpenDisplay())
        XGetInputFocus(display, &focus, &revert);
    pthread_mutex_unlock(&displayLock);
    return focus == PointerRoot ? NULL : (void *)(uintptr_t)focus;
}

int SetForegroundWindow(void *hWnd)
{
    int result = 0;
    pthread_mutex_lock(&displayLock);
    if (OpenDisplay())
    {
        lastError = 0;
        XRaiseWindow(display, (Window)hWnd);
        XSetInputFocus(display, (Window)hWnd, RevertToParent, CurrentTime);
        XSync(display, False);
        result = lastError == 0;
    }
    pthread_mutex_unlock(&displayLock);
    return result;
}

void keybd_event(unsigned char bVk, unsigned char bScan, unsigned int dwFlags, uintptr_t dwExtraInfo)
{
    (void)bScan;
    (void)dwExtraInfo;
    pthread_mutex_lock(&displayLock);
    KeySym keysym = VirtualKeyToKeySym(bVk);
    if (OpenDisplay() && keysym != NoSymbol)
    {
        XTestFakeKeyEvent(display, XKeysymToKeycode(display, keysym), !(dwFlags & KEYEVENTF_KEYUP), CurrentTime);
        XSync(display, False);
    }
    pthread_mutex_unlock(&displayLock);
}
