/* Stands in for msvcrt.dll, the C runtime, where libc has no function of the same name:
   operator new and delete (callers keep the pointers in ints, so memory comes from below 4 GiB:
   MAP_32BIT on x86-64, a low hint address elsewhere) and _putws (a UTF-16 string and a newline
   to stdout, written as UTF-8 through the same stdio buffer as puts). */
#include "lowmem.h"
#include <stdio.h>
#include <stdint.h>

void *new(unsigned int size)
{
    return low_alloc(size);
}

void delete(void *memory)
{
    if (memory != NULL)
        low_free(memory);
}

int _putws(const uint16_t *text)
{
    for (; *text; text++) {
        uint32_t c = *text;
        if (c >= 0xD800 && c < 0xDC00 && text[1] >= 0xDC00 && text[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++text - 0xDC00);
        if (c < 0x80)
            putchar(c);
        else if (c < 0x800)
            putchar(0xC0 | c >> 6), putchar(0x80 | (c & 0x3F));
        else if (c < 0x10000)
            putchar(0xE0 | c >> 12), putchar(0x80 | (c >> 6 & 0x3F)), putchar(0x80 | (c & 0x3F));
        else
            putchar(0xF0 | c >> 18), putchar(0x80 | (c >> 12 & 0x3F)), putchar(0x80 | (c >> 6 & 0x3F)),
                putchar(0x80 | (c & 0x3F));
    }
    return putchar('\n') == EOF ? 0xFFFF : 0;
}
