/* Stands in for thunklib.dll, an outside DLL: Conv is handed a function pointer (a marshalled
   delegate taking an int), calls it with the pointer's own address as an int, and returns that
   value. */
#include <stdint.h>

int Conv(void (*f)(int))
{
    int address = (int)(intptr_t)f;
    f(address);
    return address;
}
