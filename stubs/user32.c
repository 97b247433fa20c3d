/*
 * Stand-in for the two cursor calls of Windows (user32.dll) that mainForm.CreateCursor makes.
 * Mono loads it as libuser32.so beside the program. GetIconInfo answers success and
 * CreateIconIndirect gives no cursor, so Mono keeps the default one.
 */
#include <stdint.h>

int GetIconInfo(intptr_t icon, void *info) { return 1; }

intptr_t CreateIconIndirect(void *info) { return 0; }
