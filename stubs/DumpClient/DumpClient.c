/*
 * Stand-in for the native crash reporter DumpClient.dll: it writes no dumps, only a text report
 * of each exception the program hands it. The report file is the path given to DumpClient_Init,
 * or crash_report.txt beside the program when that path is empty.
 */
#include <stdio.h>
#include <string.h>
#include <time.h>

#ifdef _WIN32
#include <windows.h>
#define DUMP_API __declspec(dllexport)
#else
#define DUMP_API
#endif

static FILE *g_report = NULL;

static void write_time(void)
{
    char text[32];
    time_t now = time(NULL);
    strftime(text, sizeof(text), "%Y-%m-%d %H:%M:%S", localtime(&now));
    fputs(text, g_report);
}

/* The folder of the running program, with its trailing separator; "" where it is not known. */
static void program_folder(char *folder, size_t size)
{
    folder[0] = '\0';
#ifdef _WIN32
    DWORD length = GetModuleFileNameA(NULL, folder, (DWORD)size);
    if (length == 0 || length >= size)
    {
        folder[0] = '\0';
        return;
    }
    char *slash = strrchr(folder, '\\');
    if (slash != NULL)
    {
        slash[1] = '\0';
    }
#else
    (void)size;
#endif
}

DUMP_API int DumpClient_Init(const char *path, const char *version)
{
    char file[1024];
    if (g_report != NULL)
    {
        return 0;
    }
    if (path == NULL || path[0] == '\0')
    {
        program_folder(file, sizeof(file));
        strncat(file, "crash_report.txt", sizeof(file) - strlen(file) - 1);
        path = file;
    }
    g_report = fopen(path, "a");
    if (g_report == NULL)
    {
        return -1;
    }
    write_time();
    fprintf(g_report, " started, version %s\n", (version != NULL && version[0] != '\0') ? version : "unknown");
    fflush(g_report);
    return 0;
}

DUMP_API void DumpClient_CSharpException(const char *stackTrace, const char *source, const char *message)
{
    if (g_report == NULL)
    {
        return;
    }
    write_time();
    fprintf(g_report, " exception\nsource: %s\nmessage: %s\nstack trace:\n%s\n\n",
            source ? source : "", message ? message : "", stackTrace ? stackTrace : "");
    fflush(g_report);
}

DUMP_API int DumpClient_UnInit(void)
{
    if (g_report == NULL)
    {
        return 0;
    }
    write_time();
    fputs(" ended\n", g_report);
    fclose(g_report);
    g_report = NULL;
    return 0;
}
