/* Stand-in for the system part of Windows CE's coredll.dll: registry flush, free disk space,
 * library loading, the system clock and window styles. Paths arrive as Windows paths ("\" separated). */
#include <stdint.h>
#include <string.h>
#include <time.h>
#include <sys/time.h>
#include <sys/statvfs.h>

typedef struct {
    uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

/* Difference in milliseconds between the device clock set by SetSystemTime and the host clock. */
static int64_t clock_offset_ms = 0;

int RegFlushKey(uint32_t hKey)
{
    return 0; /* ERROR_SUCCESS: Mono's registry is written through at once. */
}

int GetDiskFreeSpaceEx(const char *dir, int64_t *freeAvailable, int64_t *total, int64_t *totalFree)
{
    char path[4096];
    struct statvfs st;
    size_t i;
    strncpy(path, dir ? dir : "/", sizeof(path) - 1);
    path[sizeof(path) - 1] = 0;
    for (i = 0; path[i]; i++)
        if (path[i] == '\\')
            path[i] = '/';
    if (path[0] == 0 || statvfs(path, &st) != 0)
        return 0;
    if (freeAvailable) *freeAvailable = (int64_t)st.f_bavail * st.f_frsize;
    if (total) *total = (int64_t)st.f_blocks * st.f_frsize;
    if (totalFree) *totalFree = (int64_t)st.f_bfree * st.f_frsize;
    return 1;
}

/* The native framework's DLLs are themselves stand-ins (libframeworklib.so, mapped by dllmap), so
 * loading only hands out a handle. */
intptr_t LoadLibrary(const char *name)
{
    return 1;
}

/* FALSE: the callers free in a loop until the library is gone. */
int FreeLibrary(intptr_t module)
{
    return 0;
}

static int64_t host_now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return (int64_t)tv.tv_sec * 1000 + tv.tv_usec / 1000;
}

void GetSystemTime(SYSTEMTIME *st)
{
    int64_t ms = host_now_ms() + clock_offset_ms;
    time_t secs = (time_t)(ms / 1000);
    struct tm tm;
    gmtime_r(&secs, &tm);
    st->wYear = tm.tm_year + 1900;
    st->wMonth = tm.tm_mon + 1;
    st->wDayOfWeek = tm.tm_wday;
    st->wDay = tm.tm_mday;
    st->wHour = tm.tm_hour;
    st->wMinute = tm.tm_min;
    st->wSecond = tm.tm_sec;
    st->wMilliseconds = ms % 1000;
}

/* Sets the device clock (UTC); the host clock is left alone. */
uint32_t SetSystemTime(const SYSTEMTIME *st)
{
    struct tm tm;
    memset(&tm, 0, sizeof(tm));
    tm.tm_year = st->wYear - 1900;
    tm.tm_mon = st->wMonth - 1;
    tm.tm_mday = st->wDay;
    tm.tm_hour = st->wHour;
    tm.tm_min = st->wMinute;
    tm.tm_sec = st->wSecond;
    if (st->wMonth < 1 || st->wMonth > 12 || st->wDay < 1 || st->wDay > 31)
        return 0;
    clock_offset_ms = ((int64_t)timegm(&tm) * 1000 + st->wMilliseconds) - host_now_ms();
    return 1;
}

/* No window styles on this side: the callers then measure the panel themselves. */
int GetWindowLong(intptr_t hWnd, int index)
{
    return 0;
}
