/*
 * Stand-in for Windows' kernel32.dll, the parts HXUpdateExe calls through DllImport:
 * GetPrivateProfileString (IniHelp, reading HXOnlineUpdate.ini) and
 * LoadLibrary / GetProcAddress / FreeLibrary (DllRegister, calling a library's DllRegisterServer).
 * Mono reaches it through the <dllmap> entries in HXUpdateExe.exe.config.
 * Strings arrive as UTF-8 (Mono's marshalling of ANSI strings).
 */
#include <ctype.h>
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Copies the value of key in [section] of the ini file (or def when absent) into ret; returns its length. */
int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char line[4096];
    const char *val = def ? def : "";
    static char found[4096];
    int in = 0, n;
    FILE *f = path ? fopen(path, "r") : NULL;
    if (f) {
        while (fgets(line, sizeof line, f)) {
            char *s = trim(line), *eq;
            if (*s == '[') {
                char *end = strchr(s, ']');
                if (end) *end = 0;
                in = strcasecmp(trim(s + 1), section) == 0;
            } else if (in && *s != ';' && (eq = strchr(s, '=')) != NULL) {
                *eq = 0;
                if (strcasecmp(trim(s), key) == 0) {
                    strncpy(found, trim(eq + 1), sizeof found - 1);
                    val = found;
                    break;
                }
            }
        }
        fclose(f);
    }
    if (size <= 0) return 0;
    n = (int)strlen(val);
    if (n > size - 1) n = size - 1;
    memcpy(ret, val, n);
    ret[n] = 0;
    return n;
}

void *LoadLibrary(const char *path)
{
    return dlopen(path, RTLD_NOW | RTLD_LOCAL);
}

void *GetProcAddress(void *lib, const char *name)
{
    return lib ? dlsym(lib, name) : NULL;
}

int FreeLibrary(void *lib)
{
    return lib ? dlclose(lib) == 0 : 0;
}
