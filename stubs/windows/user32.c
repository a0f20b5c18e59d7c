/*
 * Stand-in for Windows' user32.dll, as ProjectTreeControl calls it: SendMessage (its scrolling
 * while dragging) does nothing here.
 */
#include <stdint.h>

int SendMessage(void *window, int message, void *wparam, int lparam)
{
    (void)window; (void)message; (void)wparam; (void)lparam;
    return 0;
}
