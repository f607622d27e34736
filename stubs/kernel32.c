/* Stands in for kernel32.dll: GetEnvironmentStringsW and FreeEnvironmentStringsW. The block is
   this process's environment as UTF-16 "name=value" strings, each ending in a zero, with an empty
   string after the last. Callers keep the pointer in an int, so the block lies below 4 GiB
   (MAP_32BIT on x86-64, a low hint address elsewhere). */
#include "lowmem.h"
#include <stdint.h>

extern char **environ;

/* Decodes one UTF-8 character at *s, advancing *s; invalid bytes are taken as Latin-1. */
static uint32_t utf8_next(const unsigned char **s)
{
    const unsigned char *p = *s;
    uint32_t c = *p++;
    int more = c >= 0xF0 && c < 0xF8 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;

    if (c >= 0xF8)
        more = 0;
    if (more) {
        uint32_t v = c & (0x3F >> more);
        int i;
        for (i = 0; i < more; i++) {
            if ((p[i] & 0xC0) != 0x80)
                break;
            v = (v << 6) | (p[i] & 0x3F);
        }
        if (i == more) {
            *s = p + more;
            return v;
        }
    }
    *s = p;
    return c;
}

/* Writes c as UTF-16 to out (when not NULL); returns the number of units. */
static size_t utf16_put(uint16_t *out, uint32_t c)
{
    if (c < 0x10000) {
        if (out)
            out[0] = (uint16_t)c;
        return 1;
    }
    c -= 0x10000;
    if (out) {
        out[0] = (uint16_t)(0xD800 | (c >> 10));
        out[1] = (uint16_t)(0xDC00 | (c & 0x3FF));
    }
    return 2;
}

uint16_t *GetEnvironmentStringsW(void)
{
    size_t units = 1;
    uint16_t *block, *q;
    char **e;
    const unsigned char *s;

    for (e = environ; *e; e++) {
        for (s = (const unsigned char *)*e; *s;)
            units += utf16_put(NULL, utf8_next(&s));
        units++;
    }
    block = low_alloc(units * sizeof(uint16_t));
    if (block == NULL)
        return NULL;
    q = block;
    for (e = environ; *e; e++) {
        for (s = (const unsigned char *)*e; *s;)
            q += utf16_put(q, utf8_next(&s));
        *q++ = 0;
    }
    *q = 0;
    return block;
}

int FreeEnvironmentStringsW(uint16_t *block)
{
    low_free(block);
    return 1;
}
