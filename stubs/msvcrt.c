/* Stands in for msvcrt.dll, the C runtime, where libc has no function of the same name:
   operator new and delete (callers keep the pointers in ints, so memory comes from below 4 GiB:
   MAP_32BIT on x86-64, a low hint address elsewhere) and _putws (a UTF-16 string and a newline
   to stdout, written as UTF-8 through the same stdio buffer as puts). */
#define _GNU_SOURCE
#include <stdio.h>
#include <stddef.h>
#include <stdint.h>
#include <sys/mman.h>

void *new(unsigned int size)
{
    size_t *p;
    size_t length = size + sizeof(size_t);
#ifdef MAP_32BIT
    p = mmap(NULL, length, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
#else
    static char *hint = (char *)0x10000000;
    p = mmap(hint, length, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
    if (p != MAP_FAILED)
        hint = (char *)p + ((length + 0xFFFF) & ~(size_t)0xFFFF); /* next 64 KiB, a page on any Arm */
#endif
    if (p == MAP_FAILED)
        return NULL;
    *p = length;
    return p + 1;
}

void delete(void *memory)
{
    size_t *p = (size_t *)memory - 1;
    if (memory != NULL)
        munmap(p, *p);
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
