/*
 * Stand-in for the Windows shell library function StrFormatByteSize
 * (Shlwapi.dll), for Mono on Linux.
 *
 * Mono maps DllImport("Shlwapi.dll") to libShlwapi.so; with CharSet.Auto /
 * LPTStr the StringBuilder buffer arrives as a UTF-8 char*. The size is
 * written as short text: "512 bytes", "1.50 KB", "2.00 MB", "3.25 GB".
 * Integer arithmetic keeps the '.' independent of the process locale.
 *
 * Build: gcc -shared -fPIC -O2 -o libShlwapi.so Shlwapi.c
 */
#include <stdint.h>
#include <stdio.h>

__attribute__((visibility("default")))
int64_t StrFormatByteSize(int64_t size, char *buf, int bufSize)
{
    static const struct { int64_t unit; const char *name; } units[] = {
        { 1LL << 30, "GB" }, { 1LL << 20, "MB" }, { 1LL << 10, "KB" }
    };
    size_t i;

    if (!buf || bufSize <= 0)
        return (int64_t)(intptr_t)buf;
    for (i = 0; i < sizeof units / sizeof units[0]; i++) {
        if (size >= units[i].unit) {
            int64_t unit = units[i].unit;
            int64_t whole = size / unit;
            int64_t hundredths = (size % unit * 100 + unit / 2) / unit;
            if (hundredths == 100) {            /* rounds up to the next whole */
                whole++;
                hundredths = 0;
            }
            snprintf(buf, (size_t)bufSize, "%lld.%02lld %s",
                     (long long)whole, (long long)hundredths, units[i].name);
            return (int64_t)(intptr_t)buf;
        }
    }
    snprintf(buf, (size_t)bufSize, "%lld bytes", (long long)size);
    return (int64_t)(intptr_t)buf;
}
