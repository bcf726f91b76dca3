/* Stand-in for rapi.dll (and the kernel32.dll entries CRapi.cs calls), which reach a Windows CE device
 * over ActiveSync. The device is the folder named by CE_DEVICE_ROOT: it is connected while that folder
 * exists, and a device path maps into it with every run of '\' turned into one '/'.
 * Only the entries that CRapi.cs declares are here. Strings arrive as UTF-16 (CharSet.Unicode). */
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef struct { int cbsize; void *heRapiInit; uint32_t hrRapiInit; } RAPIINIT;
typedef struct { void *hProcess; void *hThread; int dwProcessID; int dwThreadID; } PROCESS_INFORMATION;

static int init_event; /* its address is the handle CeRapiInitEx gives */
static int last_error;

static int device_present(void)
{
    struct stat st;
    const char *root = getenv("CE_DEVICE_ROOT");
    return root && *root && stat(root, &st) == 0 && S_ISDIR(st.st_mode);
}

/* Turns a UTF-16 device path into a UTF-8 path under CE_DEVICE_ROOT. */
static void map_path(const uint16_t *in, char *out, size_t size)
{
    size_t n = snprintf(out, size, "%s", getenv("CE_DEVICE_ROOT"));
    for (; *in && n + 5 < size; in++) {
        uint32_t c = *in;
        if (c == '\\' || c == '/') {
            if (out[n - 1] != '/') out[n++] = '/';
            continue;
        }
        if (c >= 0xD800 && c < 0xDC00 && in[1] >= 0xDC00 && in[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++in - 0xDC00);
        if (c < 0x80) out[n++] = c;
        else if (c < 0x800) { out[n++] = 0xC0 | c >> 6; out[n++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[n++] = 0xE0 | c >> 12; out[n++] = 0x80 | (c >> 6 & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xF0 | c >> 18; out[n++] = 0x80 | (c >> 12 & 0x3F); out[n++] = 0x80 | (c >> 6 & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
}

uint32_t CeRapiInitEx(RAPIINIT *init)
{
    init->heRapiInit = &init_event;
    init->hrRapiInit = 0;
    return 0;
}

uint32_t WaitForSingleObject(void *handle, uint32_t milliseconds)
{
    struct timespec step = { 0, 50 * 1000000L };
    for (uint32_t waited = 0; !device_present(); waited += 50) {
        if (milliseconds != 0xFFFFFFFF && waited >= milliseconds) return 258; /* WAIT_TIMEOUT */
        nanosleep(&step, NULL);
    }
    return 0; /* WAIT_OBJECT_0 */
}

int CeRapiUninit(void) { return 0; }

int CloseHandle(void *handle) { return 1; }

int CeCloseHandle(void *handle)
{
    if (handle != &init_event && (intptr_t)handle > 0) close((int)(intptr_t)handle);
    return 1;
}

int CeGetLastError(void) { return last_error; }

void *CeCreateFile(const uint16_t *name, uint32_t access, int share, int security, int disposition, int flags, int tmpl)
{
    static const int modes[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC };
    char path[4096];
    int fd;
    if (!device_present()) { last_error = 2; return (void *)(intptr_t)-1; }
    map_path(name, path, sizeof path);
    fd = open(path, ((access & 0x40000000) ? ((access & 0x80000000) ? O_RDWR : O_WRONLY) : O_RDONLY)
                    | (disposition >= 1 && disposition <= 5 ? modes[disposition] : 0), 0644);
    if (fd < 0) { last_error = 80; return (void *)(intptr_t)-1; }
    return (void *)(intptr_t)fd;
}

int CeWriteFile(void *file, const void *buffer, int count, int *written, int overlapped)
{
    ssize_t n = write((int)(intptr_t)file, buffer, count);
    *written = n < 0 ? 0 : (int)n;
    return n == count;
}

int CeCreateProcess(const uint16_t *image, const uint16_t *cmdline, void *sa_process, void *sa_thread, int inherit,
                    int flags, void *env, void *cwd, void *startup, PROCESS_INFORMATION *pi)
{
    char path[4096];
    memset(pi, 0, sizeof *pi);
    if (!device_present()) { last_error = 2; return 0; }
    map_path(image, path, sizeof path);
    if (access(path, F_OK) != 0) { last_error = 2; return 0; }
    return 1;
}
