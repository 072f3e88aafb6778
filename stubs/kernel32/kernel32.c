/*
 * Stand-in for the kernel32 functions that Windows32 (CommonLibrary) declares, for Mono on
 * Linux. CommonLibrary.dll.config maps kernel32.dll to this libkernel32.so.
 * Files and disk images are opened read-only whatever access is asked; reads complete at once
 * at the OVERLAPPED offset; waits return at once; the other calls answer as Windows does for a
 * local fixed disk.
 */
#define _FILE_OFFSET_BITS 64
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <string.h>
#include <unistd.h>

#define EVENT_BASE ((intptr_t)0x40000000)

typedef struct {
    uintptr_t Internal;
    uintptr_t InternalHigh;
    int64_t Offset; /* Offset and OffsetHigh */
    intptr_t hEvent;
} OVERLAPPED;

static intptr_t next_event = EVENT_BASE;

/* A file handle is the descriptor plus one: never 0, never -1 (INVALID_HANDLE_VALUE). */
intptr_t CreateFile(const char *name, uint32_t access, uint32_t share, void *security,
                    uint32_t disposition, uint32_t flags, void *template_file)
{
    int fd;
    if (name == NULL) { errno = ENOENT; return -1; }
    fd = open(name, O_RDONLY);
    return fd < 0 ? -1 : (intptr_t)fd + 1;
}

int ReadFile(intptr_t handle, void *buffer, uint32_t count, uint32_t *read_count, OVERLAPPED *ov)
{
    int64_t offset = ov != NULL ? ov->Offset : 0;
    uint32_t done = 0;
    int ok = 1;
    if (handle <= 0 || handle >= EVENT_BASE) { errno = EBADF; return 0; }
    while (done < count) {
        ssize_t n = pread((int)(handle - 1), (char *)buffer + done, count - done, offset + done);
        if (n < 0 && errno == EINTR) continue;
        if (n < 0) ok = 0;
        if (n <= 0) break;
        done += (uint32_t)n;
    }
    if (read_count != NULL) *read_count = done;
    if (ov != NULL) { ov->Internal = 0; ov->InternalHigh = done; }
    return ok;
}

intptr_t CreateEvent(void *security, int manual_reset, int initial_state, const char *name)
{
    return __sync_add_and_fetch(&next_event, 1);
}

uint32_t WaitForSingleObject(intptr_t handle, uint32_t milliseconds) { return 0; /* WAIT_OBJECT_0 */ }
int ResetEvent(intptr_t handle) { return 1; }
int CancelIo(intptr_t handle) { return 1; }

int CloseHandle(intptr_t handle)
{
    if (handle > 0 && handle < EVENT_BASE) return close((int)(handle - 1)) == 0;
    return handle != 0 && handle != -1;
}

uint32_t SetThreadExecutionState(uint32_t flags) { return 0x80000000u; /* ES_CONTINUOUS */ }

int GetVolumeInformation(const char *root, char *volume_name, uint32_t volume_name_size, uint32_t *serial,
                         uint32_t *max_component, uint32_t *fs_flags, char *fs_name, uint32_t fs_name_size)
{
    if (volume_name != NULL && volume_name_size > 0) volume_name[0] = 0;
    if (fs_name != NULL && fs_name_size > 0) fs_name[0] = 0;
    if (serial != NULL) *serial = 0;
    if (max_component != NULL) *max_component = 255;
    if (fs_flags != NULL) *fs_flags = 0;
    return 1;
}

uint32_t GetDriveType(const char *root) { return 3; /* DRIVE_FIXED */ }
