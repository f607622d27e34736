/* Stands in for advapi32.dll's event-log calls, the Windows event log being the host:
   RegisterEventSourceW, ReportEventW and DeregisterEventSource. Each reported event becomes one
   line appended to Application.log in the current folder: time, source, type, category, event
   id, then the event's strings, each after a tab. A handle is 1 + an index into the open sources. */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>
#include <time.h>

static char **sources;
static unsigned int count;

/* Writes the UTF-16 string text to f as UTF-8. */
static void put_utf16(FILE *f, const uint16_t *text)
{
    for (; *text; text++) {
        uint32_t c = *text;
        if (c >= 0xD800 && c < 0xDC00 && text[1] >= 0xDC00 && text[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++text - 0xDC00);
        if (c < 0x80)
            fputc(c, f);
        else if (c < 0x800)
            fputc(0xC0 | c >> 6, f), fputc(0x80 | (c & 0x3F), f);
        else if (c < 0x10000)
            fputc(0xE0 | c >> 12, f), fputc(0x80 | (c >> 6 & 0x3F), f), fputc(0x80 | (c & 0x3F), f);
        else
            fputc(0xF0 | c >> 18, f), fputc(0x80 | (c >> 12 & 0x3F), f), fputc(0x80 | (c >> 6 & 0x3F), f),
                fputc(0x80 | (c & 0x3F), f);
    }
}

/* Opens the source on this machine (the server name is not used). Returns 0 on failure. */
unsigned int RegisterEventSourceW(const uint16_t *server, const uint16_t *source)
{
    char *name = NULL;
    size_t size = 0;
    FILE *f;
    char **grown;

    if ((f = open_memstream(&name, &size)) == NULL)
        return 0;
    put_utf16(f, source);
    fclose(f);
    grown = realloc(sources, (count + 1) * sizeof(char *));
    if (grown == NULL) {
        free(name);
        return 0;
    }
    sources = grown;
    sources[count] = name;
    return ++count;
}

unsigned char ReportEventW(unsigned int log, uint16_t type, uint16_t category, uint16_t id,
                           void *user, uint16_t nstrings, unsigned int datasize, uint16_t **strings, void *data)
{
    FILE *f;
    char stamp[32];
    time_t now = time(NULL);
    int i;

    if (log == 0 || log > count || sources[log - 1] == NULL || (f = fopen("Application.log", "a")) == NULL)
        return 0;
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&now));
    fprintf(f, "%s\t%s\ttype %u\tcategory %u\tevent %u", stamp, sources[log - 1], type, category, id);
    for (i = 0; i < nstrings; i++) {
        fputc('\t', f);
        put_utf16(f, strings[i]);
    }
    fputc('\n', f);
    return fclose(f) == 0;
}

unsigned char DeregisterEventSource(unsigned int log)
{
    if (log == 0 || log > count || sources[log - 1] == NULL)
        return 0;
    free(sources[log - 1]);
    sources[log - 1] = NULL;
    return 1;
}
