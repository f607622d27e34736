/* Memory below 4 GiB for the stand-ins whose callers keep pointers in ints: MAP_32BIT on x86-64,
   a low hint address elsewhere. Included by kernel32.c and msvcrt.c. */
#define _GNU_SOURCE
#include <stddef.h>
#include <sys/mman.h>

/* size bytes below 4 GiB; the mapping's length is kept just before the returned memory. */
static void *low_alloc(size_t size)
{
    size_t *p;
    size += sizeof(size_t);
#ifdef MAP_32BIT
    p = mmap(NULL, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
#else
    static char *hint = (char *)0x10000000;
    p = mmap(hint, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
    if (p != MAP_FAILED)
        hint = (char *)p + ((size + 0xFFFF) & ~(size_t)0xFFFF); /* next 64 KiB, a page on any Arm */
#endif
    if (p == MAP_FAILED)
        return NULL;
    *p = size;
    return p + 1;
}

static void low_free(void *memory)
{
    size_t *p = (size_t *)memory - 1;
    munmap(p, *p);
}
