/*
 * Stand-in for the Windows shell32 library (shell32.dll) under Mono on Linux.
 * EMPU's frmMain.ShowFileProperties calls ShellExecuteEx with the "properties" verb, which on
 * Windows opens the file's Properties dialog; here the file's name, size and dates are printed
 * to standard output instead. Built as libshell32.so beside EMPU.exe: for [DllImport("shell32.dll")]
 * Mono also tries the name without ".dll" as lib<name>.so in the exe's folder. Mono marshals the
 * CharSet.Auto strings of the structure as UTF-8 char* on Linux.
 */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>

/* SHELLEXECUTEINFO as declared in frmMain.ShellExecuteInfo.cs (sequential, natural alignment). */
typedef struct {
    int cbSize;
    unsigned int fMask;
    void *hwnd;
    const char *lpVerb;
    const char *lpFile;
    const char *lpParameters;
    const char *lpDirectory;
    int nShow;
    void *hInstApp;
    void *lpIDList;
    const char *lpClass;
    void *hkeyClass;
    unsigned int dwHotKey;
    void *hIcon;
    void *hProcess;
} SHELLEXECUTEINFO;

static void print_date(const char *label, time_t when)
{
    char text[64];
    strftime(text, sizeof text, "%Y-%m-%d %H:%M:%S", localtime(&when));
    printf("  %-9s %s\n", label, text);
}

/* Only the "properties" verb is stood in for: true for an existing file, false otherwise. */
int ShellExecuteEx(SHELLEXECUTEINFO *info)
{
    struct stat st;
    const char *name;

    if (info == 0 || info->lpVerb == 0 || info->lpFile == 0
        || strcasecmp(info->lpVerb, "properties") != 0 || stat(info->lpFile, &st) != 0)
        return 0;
    name = strrchr(info->lpFile, '/');
    printf("Properties of %s\n", name ? name + 1 : info->lpFile);
    printf("  %-9s %s\n", "Location:", info->lpFile);
    printf("  %-9s %lld bytes\n", "Size:", (long long)st.st_size);
    print_date("Modified:", st.st_mtime);
    print_date("Accessed:", st.st_atime);
    print_date("Changed:", st.st_ctime);
    fflush(stdout);
    info->hInstApp = (void *)42; /* > 32: success, as ShellExecuteEx reports it */
    return 1;
}
