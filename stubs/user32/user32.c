/* Native stand-in for the user32.dll calls the client makes under Mono (mapped by a <dllmap> in
   Gkk.exe.config). The window-long calls (GetWindowLong, GetWindowLongPtr, SetWindowLong,
   SetWindowLongPtr), which Mono's own user32 lacks: ListViewEx.WndProc reads and clears the
   GWL_STYLE scroll bar bit with them. There are no native windows here, so each value (per window
   and index) is kept in a small table: Set returns the old value, Get the last value set (0 before
   any). */
#include <stdint.h>

#define SLOTS 256
static struct { void *hwnd; int index; intptr_t value; } table[SLOTS];
static int used;

static int find(void *hwnd, int index, int add)
{
    for (int i = 0; i < used; i++)
        if (table[i].hwnd == hwnd && table[i].index == index) return i;
    if (!add || used == SLOTS) return -1;
    table[used].hwnd = hwnd; table[used].index = index; table[used].value = 0;
    return used++;
}

intptr_t GetWindowLongPtr(void *hwnd, int index)
{
    int i = find(hwnd, index, 0);
    return i < 0 ? 0 : table[i].value;
}

/* The callers pass the new value as a 32-bit int. */
intptr_t SetWindowLongPtr(void *hwnd, int index, int value)
{
    int i = find(hwnd, index, 1);
    if (i < 0) return 0;
    intptr_t old = table[i].value;
    table[i].value = value;
    return old;
}

intptr_t GetWindowLong(void *hwnd, int index) { return GetWindowLongPtr(hwnd, index); }

intptr_t SetWindowLong(void *hwnd, int index, int value) { return SetWindowLongPtr(hwnd, index, value); }

/* A dllmap entry for one user32 function sends every user32 call here (Mono takes the first mapped
   library for the whole DLL), so this also answers SendMessage (TopicFrm's card spacing, the rich
   text boxes' paragraph, link and scroll messages) as Mono's own user32 does: nothing is sent, 0. */
intptr_t SendMessage(void *hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    (void)hwnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}
