/* Stand-in for Windows' user32.dll window functions, for running the game's scripts
 * under Mono on Linux. It keeps the state of one game window (its title, position and
 * size) in memory; there is no real window. Strings are char* in UTF-8, which is how
 * Mono marshals `string` for a DllImport that gives no CharSet. Built by user32.targets
 * as libuser32.so, the name Mono probes for "user32.dll". */
#include <stdlib.h>
#include <string.h>

#define GAME_HWND ((void *)0x10000) /* any non-zero handle */
#define SWP_NOSIZE 0x0001
#define SWP_NOMOVE 0x0002

typedef struct { int left, top, right, bottom; } RECT;

static const char *const INITIAL_TITLE = "I hate this game";
enum { INITIAL_X = 0, INITIAL_Y = 0, INITIAL_W = 1280, INITIAL_H = 720 };

static char *title;
static int x = INITIAL_X, y = INITIAL_Y, w = INITIAL_W, h = INITIAL_H;

static const char *current_title(void) { return title ? title : INITIAL_TITLE; }

/* Not in user32: puts the window back as it was at start (for tests). */
void User32StandInReset(void)
{
    free(title);
    title = NULL;
    x = INITIAL_X; y = INITIAL_Y; w = INITIAL_W; h = INITIAL_H;
}

/* Class name is ignored; the window name must equal the current title exactly. */
void *FindWindow(const char *className, const char *windowName)
{
    (void)className;
    return windowName && strcmp(windowName, current_title()) == 0 ? GAME_HWND : NULL;
}

/* The game's own window, as GetActiveWindow gives it in a running game. */
void *GetActiveWindow(void) { return GAME_HWND; }

int SetWindowText(void *hwnd, const char *text)
{
    char *copy;
    size_t n;
    if (hwnd != GAME_HWND) return 0;
    if (!text) text = "";
    n = strlen(text) + 1;
    copy = malloc(n);
    if (!copy) return 0;
    memcpy(copy, text, n);
    free(title);
    title = copy;
    return 1;
}

/* Length of the title in bytes (UTF-8), without the terminating NUL. */
int GetWindowTextLength(void *hwnd)
{
    return hwnd == GAME_HWND ? (int)strlen(current_title()) : 0;
}

/* Copies at most maxCount-1 bytes and a NUL into buf; returns the bytes copied. */
int GetWindowText(void *hwnd, char *buf, int maxCount)
{
    int n;
    if (!buf || maxCount <= 0) return 0;
    if (hwnd != GAME_HWND) { buf[0] = '\0'; return 0; }
    n = (int)strlen(current_title());
    if (n > maxCount - 1) n = maxCount - 1;
    memcpy(buf, current_title(), (size_t)n);
    buf[n] = '\0';
    return n;
}

/* hWndInsertAfter (z-order) is ignored. */
int SetWindowPos(void *hwnd, int insertAfter, int newX, int newY, int cx, int cy, int flags)
{
    (void)insertAfter;
    if (hwnd != GAME_HWND) return 0;
    if (!(flags & SWP_NOMOVE)) { x = newX; y = newY; }
    if (!(flags & SWP_NOSIZE)) { w = cx; h = cy; }
    return 1;
}

int GetWindowRect(void *hwnd, RECT *rect)
{
    if (hwnd != GAME_HWND || !rect) return 0;
    rect->left = x; rect->top = y; rect->right = x + w; rect->bottom = y + h;
    return 1;
}
