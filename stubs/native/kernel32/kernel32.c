/* Stand-in for kernel32.dll (Windows' base services), plain: only the entry point the program
 * calls, GlobalMemoryStatusEx, answered from /proc/meminfo. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

typedef struct {
    uint32_t dwLength;
    uint32_t dwMemoryLoad;
    uint64_t ullTotalPhys;
    uint64_t ullAvailPhys;
    uint64_t ullTotalPageFile;
    uint64_t ullAvailPageFile;
    uint64_t ullTotalVirtual;
    uint64_t ullAvailVirtual;
    uint64_t ullAvailExtendedVirtual;
} MEMORYSTATUSEX;

int GlobalMemoryStatusEx(MEMORYSTATUSEX *ms)
{
    char name[64];
    unsigned long long kb, total = 0, avail = 0, swap_total = 0, swap_free = 0;
    FILE *f;
    if (!ms || ms->dwLength < sizeof(MEMORYSTATUSEX))
        return 0;
    f = fopen("/proc/meminfo", "r");
    if (!f)
        return 0;
    while (fscanf(f, "%63s %llu kB\n", name, &kb) == 2) {
        if (strcmp(name, "MemTotal:") == 0) total = kb * 1024;
        else if (strcmp(name, "MemAvailable:") == 0) avail = kb * 1024;
        else if (strcmp(name, "SwapTotal:") == 0) swap_total = kb * 1024;
        else if (strcmp(name, "SwapFree:") == 0) swap_free = kb * 1024;
    }
    fclose(f);
    if (total == 0)
        return 0;
    ms->ullTotalPhys = total;
    ms->ullAvailPhys = avail;
    ms->dwMemoryLoad = (uint32_t)((total - avail) * 100 / total);
    ms->ullTotalPageFile = total + swap_total;
    ms->ullAvailPageFile = avail + swap_free;
    ms->ullTotalVirtual = (uint64_t)1 << 47;
    ms->ullAvailVirtual = ms->ullTotalVirtual;
    ms->ullAvailExtendedVirtual = 0;
    return 1;
}
