/*
 * Stand-in for the three user32.dll calls that LanroVio.AppInit declares
 * (SetParent, SetWindowLong, GetWindowLong). Mono on X11 has no user32.dll;
 * this library only keeps the parent and the window values it is given and
 * hands back the previous ones (0 when none). It moves no real window.
 * Built by stubs/LogoHost as libuser32.so, next to LogoHost.exe.
 */
#include <stdint.h>
#include <limits.h>

#define PARENT_KEY INT_MIN
#define MAX_VALUES 1024

static struct { intptr_t hwnd; int key; intptr_t value; } values[MAX_VALUES];
static int count;

/* stores value under (hwnd, key) and returns the one it replaces */
static intptr_t swap_value(intptr_t hwnd, int key, intptr_t value)
{
    for (int i = 0; i < count; i++) {
        if (values[i].hwnd == hwnd && values[i].key == key) {
            intptr_t previous = values[i].value;
            values[i].value = value;
            return previous;
        }
    }
    if (count < MAX_VALUES) {
        values[count].hwnd = hwnd;
        values[count].key = key;
        values[count].value = value;
        count++;
    }
    return 0;
}

static intptr_t get_value(intptr_t hwnd, int key)
{
    for (int i = 0; i < count; i++)
        if (values[i].hwnd == hwnd && values[i].key == key)
            return values[i].value;
    return 0;
}

intptr_t SetParent(intptr_t child, intptr_t new_parent)
{
    return swap_value(child, PARENT_KEY, new_parent);
}

int32_t SetWindowLong(intptr_t hwnd, int32_t index, intptr_t new_long)
{
    return (int32_t)swap_value(hwnd, index, (intptr_t)(uint32_t)new_long);
}

uint32_t GetWindowLong(intptr_t hwnd, int32_t index)
{
    return (uint32_t)get_value(hwnd, index);
}
