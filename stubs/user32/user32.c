/* Stand-in for the two Windows user32 calls DockMan's Program.cs imports, so Mono can start it.
 * RegisterWindowMessage gives every process the same id for the same name (0xC000-0xFFFF, as
 * Windows does). PostMessage has no windows to reach on X11: nothing is posted and it returns 0.
 * Build: gcc -shared -fPIC -o libuser32.so user32.c
 */
#include <stdint.h>

int RegisterWindowMessage(const char *message)
{
    uint32_t h = 2166136261u;                 /* FNV-1a over the name */
    for (; message && *message; message++)
        h = (h ^ (unsigned char)*message) * 16777619u;
    return 0xC000 + (int)(h % 0x4000);
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}
