/* Stand-in for the two Windows kernel32 functions LS_Tool calls, LoadLibrary and FreeLibrary, on
   dlopen and dlclose. As on Windows, LoadLibrary looks in the program's folder first: the folder of
   this library, which the build puts beside the program. Mono maps kernel32.dll to this library
   through the dllmap in LS_Tool.exe.config. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

void *LoadLibrary(const char *name)
{
    Dl_info self;
    char path[4096];
    void *handle;
    if (dladdr((void *)LoadLibrary, &self) && self.dli_fname && strrchr(self.dli_fname, '/')) {
        int folder = (int)(strrchr(self.dli_fname, '/') - self.dli_fname);
        snprintf(path, sizeof path, "%.*s/%s", folder, self.dli_fname, name);
        handle = dlopen(path, RTLD_NOW);
        if (handle) return handle;
    }
    return dlopen(name, RTLD_NOW);
}

int FreeLibrary(void *handle)
{
    return handle != NULL && dlclose(handle) == 0;
}
