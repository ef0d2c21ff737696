/*
 * Stand-in for the Windows user32 library (user32.dll) under Mono on Linux.
 * EMPU's NativeMethods.cs imports RegisterWindowMessage and PostMessage from "user32";
 * Mono loads this file built as libuser32.so from the folder of EMPU.exe.
 * Mono hands strings to "user32" imports as UTF-8 char* (its default CharSet).
 */
#include <ctype.h>
#include <stdint.h>

/* The same name gives the same id in 0xC000-0xFFFF in every process (a hash of the
 * name, case-insensitive as on Windows), so two EMPU processes agree on WM_SHOWME. */
int RegisterWindowMessage(const char *name)
{
    uint32_t hash = 2166136261u;
    if (name == 0)
        return 0;
    for (; *name; name++) {
        hash ^= (uint32_t)tolower((unsigned char)*name);
        hash *= 16777619u;
    }
    return 0xC000 + (int)(hash % 0x4000);
}

/* No other window can receive a message here: nothing is posted, so report failure. */
int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}
