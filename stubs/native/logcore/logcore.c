/* Stand-in for logcore.dll, the native log core behind Pelravio.LogCore (LogCoreNative.cs).
 * A small working replacement: it writes each log line to the file of its log folder
 * (<logDir>/<filePrefix><yyyyMMdd>.log) and/or to the console, as the config says, drops lines
 * below the minimum level and removes log files older than maxDays. Only the entry points the
 * program calls. */
#define _GNU_SOURCE
#include <dirent.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/syscall.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

/* Same layout as LogCoreNative.LogConfig (sequential, natural alignment). */
typedef struct {
    const char *log_dir;
    const char *file_prefix;
    int32_t max_days;
    int64_t max_file_bytes;
    int32_t min_level;
    int32_t sinks;
    int32_t format;
    const char *upload_url;
    int32_t upload_interval_sec;
    int32_t encrypt;
    int32_t max_queue_size;
    int32_t queue_full_policy;
    int32_t ring_buffer_size;
    int32_t compress_rotated;
    const char *encrypt_public_key_hex;
} log_config;

enum { SINK_CONSOLE = 1, SINK_FILE = 2 };

typedef struct {
    pthread_mutex_t lock;
    char dir[4096];
    char prefix[256];
    int min_level;
    int sinks;
    int max_days;
    char day[16];   /* yyyyMMdd of the open file */
    FILE *file;
} log_instance;

static void *kernel_handle;
static const char LEVELS[] = "VDIWEF";

void *log_create(void)
{
    log_instance *log = calloc(1, sizeof(log_instance));
    pthread_mutex_init(&log->lock, NULL);
    log->min_level = 1;
    log->sinks = SINK_CONSOLE | SINK_FILE;
    return log;
}

/* Removes <prefix>*.log files of the folder last changed more than max_days ago. */
static void remove_old_files(log_instance *log)
{
    DIR *d = opendir(log->dir);
    struct dirent *e;
    time_t limit = time(NULL) - (time_t)log->max_days * 24 * 3600;
    size_t plen = strlen(log->prefix);
    if (!d)
        return;
    while ((e = readdir(d)) != NULL) {
        char path[4096 + 256];
        struct stat st;
        size_t n = strlen(e->d_name);
        if (strncmp(e->d_name, log->prefix, plen) != 0 || n < 4 || strcmp(e->d_name + n - 4, ".log") != 0)
            continue;
        snprintf(path, sizeof path, "%s/%s", log->dir, e->d_name);
        if (stat(path, &st) == 0 && S_ISREG(st.st_mode) && st.st_mtime < limit)
            unlink(path);
    }
    closedir(d);
}

void log_init(void *handle, const log_config *cfg)
{
    log_instance *log = handle;
    if (!log || !cfg)
        return;
    pthread_mutex_lock(&log->lock);
    snprintf(log->dir, sizeof log->dir, "%s", cfg->log_dir ? cfg->log_dir : ".");
    snprintf(log->prefix, sizeof log->prefix, "%s", cfg->file_prefix ? cfg->file_prefix : "");
    log->min_level = cfg->min_level;
    log->sinks = cfg->sinks;
    log->max_days = cfg->max_days;
    if (log->max_days > 0)
        remove_old_files(log);
    pthread_mutex_unlock(&log->lock);
}

int64_t log_current_tid(void)
{
    return (int64_t)syscall(SYS_gettid);
}

/* The day's file, opened (appending) on the first line of each day. */
static FILE *day_file(log_instance *log, const struct tm *now)
{
    char day[16], path[4096 + 300];
    strftime(day, sizeof day, "%Y%m%d", now);
    if (log->file && strcmp(day, log->day) == 0)
        return log->file;
    if (log->file)
        fclose(log->file);
    snprintf(path, sizeof path, "%s/%s%s.log", log->dir, log->prefix, day);
    log->file = fopen(path, "a");
    strcpy(log->day, day);
    return log->file;
}

void log_write(void *handle, int level, const char *tag, const char *cls, const char *func,
               int line, int64_t tid, const char *msg)
{
    log_instance *log = handle;
    struct timeval tv;
    struct tm now;
    char stamp[32];
    if (!log || level < log->min_level)
        return;
    gettimeofday(&tv, NULL);
    localtime_r(&tv.tv_sec, &now);
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", &now);
    pthread_mutex_lock(&log->lock);
    for (int sink = SINK_CONSOLE; sink <= SINK_FILE; sink <<= 1) {
        FILE *out;
        if (!(log->sinks & sink))
            continue;
        out = sink == SINK_CONSOLE ? stdout : day_file(log, &now);
        if (!out)
            continue;
        fprintf(out, "%s.%03d %c/%s [%lld] %s.%s:%d %s\n", stamp, (int)(tv.tv_usec / 1000),
                level >= 0 && level <= 5 ? LEVELS[level] : '?', tag ? tag : "", (long long)tid,
                cls ? cls : "", func ? func : "", line, msg ? msg : "");
        if (level >= 4)
            fflush(out);
    }
    pthread_mutex_unlock(&log->lock);
}

void log_flush(void *handle)
{
    log_instance *log = handle;
    if (!log)
        return;
    pthread_mutex_lock(&log->lock);
    if (log->file)
        fflush(log->file);
    fflush(stdout);
    pthread_mutex_unlock(&log->lock);
}

void log_set_min_level(void *handle, int level)
{
    log_instance *log = handle;
    if (log)
        log->min_level = level;
}

int log_get_min_level(void *handle)
{
    log_instance *log = handle;
    return log ? log->min_level : 0;
}

void log_shutdown(void *handle)
{
    log_instance *log = handle;
    if (!log)
        return;
    pthread_mutex_lock(&log->lock);
    if (log->file)
        fclose(log->file);
    log->file = NULL;
    pthread_mutex_unlock(&log->lock);
}

void log_destroy(void *handle)
{
    log_instance *log = handle;
    if (!log)
        return;
    if (kernel_handle == log)
        kernel_handle = NULL;
    pthread_mutex_destroy(&log->lock);
    free(log);
}

/* The instance the probe SDK (the "kernel") logs to. */
void kernel_log_set_handle(void *handle)
{
    kernel_handle = handle;
}
