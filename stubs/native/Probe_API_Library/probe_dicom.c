/* Probe_API_Library stand-in: a plain stand-in for the wireless ultrasound probe and its SDK.
 * This file: the SDK's DICOM part. AddDICOM writes a DICOM Part 10 file (explicit VR little endian,
 * secondary capture, one or more frames) from the pixels and patient fields it is given; the network
 * calls hand on to the dcmtk tools (echoscu, storescu, findscu, dcmdump; Debian package dcmtk).
 *
 * AddDICOM(img, len, frameWidth, patient_count, patientData, idx, frame_count_max, path, outputType):
 *   img: one frame of 32-bit BGRA pixels (len bytes, frameWidth pixels wide); frames idx = 0 .. max-1 are
 *   collected and the file is written when the last one arrives. patientData: "GGGGEEEE=value" entries
 *   (the tag codes of Listener.STR_ID_*). outputType 1 writes MONOCHROME2, anything else RGB. path: the
 *   file to write, or a folder to write <SOPInstanceUID>.dcm into. Returns 1, or < 0 on an error.
 * GetWorkList(item, n): field item of worklist answer n of the last SendFINDRequest:
 *   0 PatientName, 1 PatientID, 2 BirthDate, 3 Sex, 4 AccessionNumber, 5 StudyInstanceUID,
 *   6 RequestedProcedureDescription, 7 ScheduledStationAETitle, 8 SPS start date, 9 SPS start time,
 *   10 Modality, 11 ScheduledPerformingPhysicianName, 12 SPS description, 13 ReferringPhysicianName,
 *   14 ScheduledStationName, 15 RequestedProcedureID, 16 ScheduledProcedureStepID. */
#include "probe.h"
#include <dirent.h>
#include <fcntl.h>
#include <signal.h>
#include <spawn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

extern char **environ;

static pthread_mutex_t dicom_lock = PTHREAD_MUTEX_INITIALIZER;
static char manufacturer[64] = "Ultrasound Probe Stand-in";

/* ---- running the dcmtk tools ---- */

static int run_tool(char *const argv[], const char *out_path, int timeout_s)
{
    posix_spawn_file_actions_t fa;
    posix_spawn_file_actions_init(&fa);
    posix_spawn_file_actions_addopen(&fa, 1, out_path ? out_path : "/dev/null", O_WRONLY | O_CREAT | O_TRUNC, 0644);
    posix_spawn_file_actions_adddup2(&fa, 1, 2);
    pid_t pid;
    int rc = posix_spawnp(&pid, argv[0], &fa, NULL, argv, environ);
    posix_spawn_file_actions_destroy(&fa);
    if (rc) return -1;
    for (int waited = 0; waited < timeout_s * 20; waited++) {
        int status;
        pid_t r = waitpid(pid, &status, WNOHANG);
        if (r == pid) return WIFEXITED(status) ? WEXITSTATUS(status) : -1;
        if (r < 0) return -2;                   /* reaped elsewhere: unknown */
        usleep(50000);
    }
    kill(pid, SIGKILL);
    waitpid(pid, NULL, 0);
    return -1;
}

/* Exit status, or (when the status was lost) whether the tool's output shows no error. */
static int tool_ok(char *const argv[], int timeout_s)
{
    char out[64];
    snprintf(out, sizeof out, "/tmp/probe-dcm-%d.log", (int)getpid());
    int rc = run_tool(argv, out, timeout_s);
    if (rc == -2) {
        FILE *f = fopen(out, "r");
        char line[512];
        rc = 0;
        while (f && fgets(line, sizeof line, f))
            if (!strncmp(line, "E:", 2) || !strncmp(line, "F:", 2)) rc = 1;
        if (f) fclose(f);
    }
    unlink(out);
    return rc == 0;
}

/* ---- the SCU ---- */

static struct { int set; char ip[64], port[8], called[20], calling[20]; } peer;

int ResetDICOM(const char *company)
{
    if (company && *company) snprintf(manufacturer, sizeof manufacturer, "%s", company);
    return 1;
}

static int echo(void)
{
    char *argv[] = { "echoscu", "-aet", peer.calling, "-aec", peer.called, "-to", "10", "-ta", "10", "-td", "10",
                     peer.ip, peer.port, NULL };
    return peer.set && tool_ok(argv, 40);
}

/* Sets the peer and checks it with a C-ECHO: 1 connected, -1 no answer, -2 bad arguments. */
int ResetDICOMSCU(const char *ip, uint16_t port, const char *called_ae, const char *calling_ae)
{
    if (!ip || !*ip || !port) return -2;
    pthread_mutex_lock(&dicom_lock);
    snprintf(peer.ip, sizeof peer.ip, "%s", ip);
    snprintf(peer.port, sizeof peer.port, "%u", port);
    snprintf(peer.called, sizeof peer.called, "%s", called_ae && *called_ae ? called_ae : "ANY-SCP");
    snprintf(peer.calling, sizeof peer.calling, "%s", calling_ae && *calling_ae ? calling_ae : "STANDIN");
    peer.set = 1;
    int ok = echo();
    pthread_mutex_unlock(&dicom_lock);
    return ok ? 1 : -1;
}

int SendECHORequest(void)
{
    pthread_mutex_lock(&dicom_lock);
    int ok = echo();
    pthread_mutex_unlock(&dicom_lock);
    return ok;
}

/* C-STORE of one file: 1 stored, -1 not stored, -3 no peer set, -4 no such file. */
int SendSTORERequest(const char *file)
{
    char path[1024];
    snprintf(path, sizeof path, "%s", file ? file : "");
    for (char *p = path; *p; p++)
        if (*p == '\\') *p = '/';
    if (access(path, R_OK)) return -4;
    pthread_mutex_lock(&dicom_lock);
    int set = peer.set, ok = 0;
    if (set) {
        char *argv[] = { "storescu", "-aet", peer.calling, "-aec", peer.called, "-to", "10", "-ta", "10", "-td", "30",
                         peer.ip, peer.port, path, NULL };
        ok = tool_ok(argv, 120);
    }
    pthread_mutex_unlock(&dicom_lock);
    return !set ? -3 : ok ? 1 : -1;
}

void CloseDICOMSCU(void)
{
    pthread_mutex_lock(&dicom_lock);
    memset(&peer, 0, sizeof peer);
    pthread_mutex_unlock(&dicom_lock);
}

/* ---- modality worklist (C-FIND) ---- */

static const char *wl_keys[] = {
    "0010,0010", "0010,0020", "0010,0030", "0010,0040", "0008,0050", "0020,000D", "0032,1060",
    "0040,0100[0].0040,0001", "0040,0100[0].0040,0002", "0040,0100[0].0040,0003", "0040,0100[0].0008,0060",
    "0040,0100[0].0040,0006", "0040,0100[0].0040,0007", "0008,0090", "0040,0100[0].0040,0010", "0040,1001",
    "0040,0100[0].0040,0009" };
static const uint32_t wl_tags[] = { 0x00100010, 0x00100020, 0x00100030, 0x00100040, 0x00080050, 0x0020000D,
                                    0x00321060, 0x00400001, 0x00400002, 0x00400003, 0x00080060, 0x00400006,
                                    0x00400007, 0x00080090, 0x00400010, 0x00401001, 0x00400009 };
#define WL_FIELDS (int)(sizeof wl_tags / sizeof *wl_tags)
static char (*wl)[WL_FIELDS][80];
static int wl_count;

static void read_dump(const char *dump, char out[WL_FIELDS][80])
{
    FILE *f = fopen(dump, "r");
    char line[1024];
    memset(out, 0, sizeof(char) * WL_FIELDS * 80);
    while (f && fgets(line, sizeof line, f)) {
        unsigned g, e;
        char *s = line;
        while (*s == ' ') s++;
        if (sscanf(s, "(%4x,%4x)", &g, &e) != 2) continue;
        char *open = strchr(s, '['), *close = open ? strchr(open, ']') : NULL;
        if (!open || !close) continue;
        *close = 0;
        for (int k = 0; k < WL_FIELDS; k++)
            if (wl_tags[k] == (g << 16 | e) && !out[k][0]) snprintf(out[k], 80, "%s", open + 1);
    }
    if (f) fclose(f);
}

/* Worklist query with the given keys ("gggg,eeee=value" or "Name=value", as findscu -k takes them);
 * returns the number of answers, or -1. */
int SendFINDRequest(char **conds, int n)
{
    char dir[] = "/tmp/probe-find-XXXXXX";
    if (!mkdtemp(dir)) return -1;
    pthread_mutex_lock(&dicom_lock);
    int result = -1;
    if (peer.set) {
        char *argv[32 + 2 * WL_FIELDS + 64];
        int a = 0;
        argv[a++] = "findscu"; argv[a++] = "-W";
        argv[a++] = "-aet"; argv[a++] = peer.calling; argv[a++] = "-aec"; argv[a++] = peer.called;
        argv[a++] = "-to"; argv[a++] = "10"; argv[a++] = "-ta"; argv[a++] = "10"; argv[a++] = "-td"; argv[a++] = "30";
        argv[a++] = "-X"; argv[a++] = "-od"; argv[a++] = dir;
        for (int k = 0; k < WL_FIELDS; k++) { argv[a++] = "-k"; argv[a++] = (char *)wl_keys[k]; }
        for (int k = 0; conds && k < n && k < 32; k++)
            if (conds[k] && *conds[k]) { argv[a++] = "-k"; argv[a++] = conds[k]; }
        argv[a++] = peer.ip; argv[a++] = peer.port; argv[a] = NULL;
        if (tool_ok(argv, 60)) {
            free(wl);
            wl = NULL;
            wl_count = 0;
            struct dirent **names;
            int m = scandir(dir, &names, NULL, alphasort);
            for (int i = 0; i < m; i++) {
                if (!strncmp(names[i]->d_name, "rsp", 3)) {
                    char file[300], dump[300];
                    snprintf(file, sizeof file, "%s/%s", dir, names[i]->d_name);
                    snprintf(dump, sizeof dump, "%s/dump.txt", dir);
                    char *dargv[] = { "dcmdump", "-q", file, NULL };
                    run_tool(dargv, dump, 20);
                    wl = realloc(wl, sizeof *wl * (wl_count + 1));
                    read_dump(dump, wl[wl_count++]);
                    unlink(dump);
                }
                free(names[i]);
            }
            if (m >= 0) free(names);
            result = wl_count;
        }
    }
    pthread_mutex_unlock(&dicom_lock);
    DIR *d = opendir(dir);
    struct dirent *de;
    while (d && (de = readdir(d))) {
        char file[300];
        snprintf(file, sizeof file, "%s/%s", dir, de->d_name);
        if (de->d_name[0] != '.') unlink(file);
    }
    if (d) closedir(d);
    rmdir(dir);
    return result;
}

char *GetWorkList(int item, int n)
{
    static char value[80];
    pthread_mutex_lock(&dicom_lock);
    value[0] = 0;
    if (item >= 0 && item < WL_FIELDS && n >= 0 && n < wl_count) snprintf(value, sizeof value, "%s", wl[n][item]);
    pthread_mutex_unlock(&dicom_lock);
    return value;
}

/* ---- writing files ---- */

typedef struct { uint32_t tag; char vr[3]; uint8_t *data; uint32_t len; } element_t;
static element_t last[96];
static int nlast;
static uint8_t *frames;
static int frames_n, frames_w, frames_h, frames_grey;
static size_t frames_cap;

static const struct { uint32_t tag; const char *vr; } vrs[] = {
    { 0x00080005, "CS" }, { 0x00080008, "CS" }, { 0x00080016, "UI" }, { 0x00080018, "UI" }, { 0x00080020, "DA" },
    { 0x00080021, "DA" }, { 0x00080023, "DA" }, { 0x00080030, "TM" }, { 0x00080031, "TM" }, { 0x00080033, "TM" },
    { 0x00080050, "SH" }, { 0x00080060, "CS" }, { 0x00080064, "CS" }, { 0x00080070, "LO" }, { 0x00080080, "LO" },
    { 0x00080090, "PN" }, { 0x00081010, "SH" }, { 0x00081030, "LO" }, { 0x00081048, "PN" }, { 0x00100010, "PN" },
    { 0x00100020, "LO" }, { 0x00100030, "DA" }, { 0x00100040, "CS" }, { 0x00142018, "UT" }, { 0x00181063, "DS" },
    { 0x0020000D, "UI" }, { 0x0020000E, "UI" }, { 0x00200010, "SH" }, { 0x00200011, "IS" }, { 0x00200013, "IS" },
    { 0x00200020, "CS" }, { 0x00280004, "CS" }, { 0x00280030, "DS" }, { 0x00400006, "PN" }, { 0x00400007, "LO" }, { 0x00400010, "SH" } };

static const char *vr_of(uint32_t tag, size_t len)
{
    for (unsigned i = 0; i < sizeof vrs / sizeof *vrs; i++)
        if (vrs[i].tag == tag) return vrs[i].vr;
    return len > 64 ? "UT" : "LO";
}

static int long_vr(const char *vr)
{
    return !strcmp(vr, "OB") || !strcmp(vr, "OW") || !strcmp(vr, "SQ") || !strcmp(vr, "UT") || !strcmp(vr, "UN");
}

static void el_put(element_t *els, int *n, uint32_t tag, const char *vr, const void *data, uint32_t len)
{
    int i;
    for (i = 0; i < *n; i++)
        if (els[i].tag == tag) { free(els[i].data); break; }
    if (i == *n) {
        if (*n >= 96) return;
        (*n)++;
    }
    uint32_t padded = len + (len & 1);
    els[i].tag = tag;
    snprintf(els[i].vr, 3, "%s", vr);
    els[i].data = malloc(padded ? padded : 1);
    memcpy(els[i].data, data, len);
    if (len & 1) els[i].data[len] = !strcmp(vr, "UI") || !strcmp(vr, "OB") ? 0 : ' ';
    els[i].len = padded;
}

static void el_str(element_t *els, int *n, uint32_t tag, const char *s)
{
    el_put(els, n, tag, vr_of(tag, strlen(s)), s, (uint32_t)strlen(s));
}

static void el_us(element_t *els, int *n, uint32_t tag, uint16_t v) { el_put(els, n, tag, "US", &v, 2); }

static int by_tag(const void *a, const void *b)
{
    uint32_t x = ((const element_t *)a)->tag, y = ((const element_t *)b)->tag;
    return x < y ? -1 : x > y;
}

static void write_el(FILE *f, const element_t *e)
{
    uint16_t g = (uint16_t)(e->tag >> 16), el = (uint16_t)e->tag;
    fwrite(&g, 2, 1, f);
    fwrite(&el, 2, 1, f);
    fwrite(e->vr, 1, 2, f);
    if (long_vr(e->vr)) {
        uint16_t zero = 0;
        fwrite(&zero, 2, 1, f);
        fwrite(&e->len, 4, 1, f);
    } else {
        uint16_t l = (uint16_t)e->len;
        fwrite(&l, 2, 1, f);
    }
    fwrite(e->data, 1, e->len, f);
}

static void new_uid(char *out, size_t n)
{
    unsigned __int128 v = 0;
    int fd = open("/dev/urandom", O_RDONLY);
    if (fd < 0 || read(fd, &v, sizeof v) != sizeof v) v = ((unsigned __int128)time(NULL) << 64) ^ (uintptr_t)out ^ clock();
    if (fd >= 0) close(fd);
    v &= ~((unsigned __int128)0xF << 124);
    char digits[48];
    int k = 47;
    digits[k] = 0;
    do { digits[--k] = (char)('0' + (int)(v % 10)); v /= 10; } while (v);
    snprintf(out, n, "2.25.%s", digits + k);
}

static int write_file(const char *target, char **patient, int npatient, int grey)
{
    element_t els[96];
    int n = 0;
    char sop[80], study[80], series[80], date[16], tm[16], num[32];
    time_t now = time(NULL);
    struct tm lt;
    localtime_r(&now, &lt);
    strftime(date, sizeof date, "%Y%m%d", &lt);
    strftime(tm, sizeof tm, "%H%M%S", &lt);
    new_uid(sop, sizeof sop); new_uid(study, sizeof study); new_uid(series, sizeof series);
    const char *sop_class = frames_n == 1 ? "1.2.840.10008.5.1.4.1.1.7"
                          : grey ? "1.2.840.10008.5.1.4.1.1.7.2" : "1.2.840.10008.5.1.4.1.1.7.4";
    memset(els, 0, sizeof els);
    el_str(els, &n, 0x00080005, "ISO_IR 192");
    el_str(els, &n, 0x00080008, "DERIVED\\SECONDARY");
    el_str(els, &n, 0x00080016, sop_class);
    el_str(els, &n, 0x00080018, sop);
    el_str(els, &n, 0x00080020, date); el_str(els, &n, 0x00080023, date);
    el_str(els, &n, 0x00080030, tm); el_str(els, &n, 0x00080033, tm);
    el_str(els, &n, 0x00080050, ""); el_str(els, &n, 0x00080060, "US"); el_str(els, &n, 0x00080064, "WSD");
    el_str(els, &n, 0x00080070, manufacturer); el_str(els, &n, 0x00080090, "");
    el_str(els, &n, 0x00100010, ""); el_str(els, &n, 0x00100020, ""); el_str(els, &n, 0x00100030, "");
    el_str(els, &n, 0x00100040, "");
    el_str(els, &n, 0x0020000D, study); el_str(els, &n, 0x0020000E, series);
    el_str(els, &n, 0x00200010, "1"); el_str(els, &n, 0x00200011, "1"); el_str(els, &n, 0x00200013, "1");
    el_str(els, &n, 0x00200020, "");
    if (frames_n > 1) el_str(els, &n, 0x00181063, "50");
    for (int i = 0; i < npatient; i++) {               /* "GGGGEEEE=value" from the app */
        const char *s = patient ? patient[i] : NULL, *eq = s ? strchr(s, '=') : NULL;
        unsigned tag;
        if (!eq || sscanf(s, "%8x", &tag) != 1 || eq - s != 8) continue;
        if ((tag >> 16) == 0x0002 || (tag >> 16) == 0x7FE0 || ((tag >> 16) == 0x0028 && tag != 0x00280030)
            || tag == 0x00080016) continue;
        el_str(els, &n, tag, eq + 1);
    }
    el_us(els, &n, 0x00280002, grey ? 1 : 3);
    el_str(els, &n, 0x00280004, grey ? "MONOCHROME2" : "RGB");
    if (!grey) el_us(els, &n, 0x00280006, 0);
    if (frames_n > 1) {
        snprintf(num, sizeof num, "%d", frames_n);
        el_put(els, &n, 0x00280008, "IS", num, (uint32_t)strlen(num));
        uint16_t at[2] = { 0x0018, 0x1063 };
        el_put(els, &n, 0x00280009, "AT", at, 4);
    }
    el_us(els, &n, 0x00280010, (uint16_t)frames_h);
    el_us(els, &n, 0x00280011, (uint16_t)frames_w);
    el_us(els, &n, 0x00280100, 8); el_us(els, &n, 0x00280101, 8);
    el_us(els, &n, 0x00280102, 7); el_us(els, &n, 0x00280103, 0);
    qsort(els, n, sizeof *els, by_tag);

    char sop_now[80] = "";
    for (int i = 0; i < n; i++)
        if (els[i].tag == 0x00080018) snprintf(sop_now, sizeof sop_now, "%.*s", (int)els[i].len, (char *)els[i].data);
    while (*sop_now && sop_now[strlen(sop_now) - 1] == 0) sop_now[strlen(sop_now) - 1] = 0;
    char path[1100];
    struct stat st;
    if (!stat(target, &st) && S_ISDIR(st.st_mode)) snprintf(path, sizeof path, "%s/%s.dcm", target, sop_now);
    else snprintf(path, sizeof path, "%s", target);

    element_t meta[6];
    int m = 0;
    memset(meta, 0, sizeof meta);
    uint8_t version[2] = { 0, 1 };
    el_put(meta, &m, 0x00020001, "OB", version, 2);
    el_put(meta, &m, 0x00020002, "UI", sop_class, (uint32_t)strlen(sop_class));
    el_put(meta, &m, 0x00020003, "UI", sop_now, (uint32_t)strlen(sop_now));
    el_put(meta, &m, 0x00020010, "UI", "1.2.840.10008.1.2.1", 19);
    el_put(meta, &m, 0x00020012, "UI", "2.25.4711.1", 11);
    el_put(meta, &m, 0x00020013, "SH", "PROBE_STANDIN", 13);
    uint32_t group_len = 0;
    for (int i = 0; i < m; i++) group_len += 8 + (long_vr(meta[i].vr) ? 4 : 0) + meta[i].len;

    FILE *f = fopen(path, "wb");
    int ok = f != NULL;
    if (ok) {
        uint8_t preamble[128] = { 0 };
        fwrite(preamble, 1, 128, f);
        fwrite("DICM", 1, 4, f);
        element_t gl = { 0x00020000, "UL", (uint8_t *)&group_len, 4 };
        write_el(f, &gl);
        for (int i = 0; i < m; i++) write_el(f, &meta[i]);
        for (int i = 0; i < n; i++) write_el(f, &els[i]);
        size_t bytes = (size_t)frames_n * frames_w * frames_h * (grey ? 1 : 3);
        element_t px = { 0x7FE00010, "OB", frames, (uint32_t)(bytes + (bytes & 1)) };
        if (bytes & 1) frames[bytes] = 0;
        write_el(f, &px);
        ok = fclose(f) == 0;
    }
    for (int i = 0; i < m; i++) free(meta[i].data);
    for (int i = 0; i < nlast; i++) free(last[i].data);
    memcpy(last, els, sizeof *els * n);                 /* kept for GetOutputDICOMTagInfo */
    nlast = n;
    return ok ? 1 : -3;
}

int AddDICOM(const uint8_t *img, int len, int frame_width, int patient_count, char **patient, int idx,
             int frame_count_max, const char *path, int output_type)
{
    if (!img || frame_width <= 0 || len < frame_width * 4 || !path || !*path) return -1;
    int w = frame_width, h = len / (frame_width * 4), grey = output_type == 1;
    if (h > 65535 || w > 65535) return -1;
    pthread_mutex_lock(&dicom_lock);
    if (idx <= 0) frames_n = 0;
    if (frames_n && (w != frames_w || h != frames_h || grey != frames_grey)) {
        pthread_mutex_unlock(&dicom_lock);
        return -2;
    }
    frames_w = w; frames_h = h; frames_grey = grey;
    size_t per = (size_t)w * h * (grey ? 1 : 3), need = per * (frames_n + 1) + 1;
    if (need > frames_cap) { frames_cap = need * 2; frames = realloc(frames, frames_cap); }
    uint8_t *dst = frames + per * frames_n++;
    for (size_t i = 0; i < (size_t)w * h; i++) {
        const uint8_t *p = img + i * 4;                 /* B, G, R, A */
        if (grey) dst[i] = (uint8_t)((p[2] * 77 + p[1] * 150 + p[0] * 29) >> 8);
        else { dst[3 * i] = p[2]; dst[3 * i + 1] = p[1]; dst[3 * i + 2] = p[0]; }
    }
    int rc = 1;
    if (idx >= frame_count_max - 1) {
        char target[1024];
        snprintf(target, sizeof target, "%s", path);
        for (char *q = target; *q; q++)
            if (*q == '\\') *q = '/';
        rc = write_file(target, patient, patient_count, grey);
        frames_n = 0;
    }
    pthread_mutex_unlock(&dicom_lock);
    return rc;
}

/* The value of a tag ("GGGGEEEE") in the file AddDICOM wrote last. */
char *GetOutputDICOMTagInfo(const char *tag)
{
    static char value[256];
    unsigned t;
    value[0] = 0;
    if (!tag || sscanf(tag, "%8x", &t) != 1) return value;
    pthread_mutex_lock(&dicom_lock);
    for (int i = 0; i < nlast; i++)
        if (last[i].tag == t) {
            if (!strcmp(last[i].vr, "US")) snprintf(value, sizeof value, "%u", *(uint16_t *)last[i].data);
            else snprintf(value, sizeof value, "%.*s", (int)last[i].len, (char *)last[i].data);
        }
    pthread_mutex_unlock(&dicom_lock);
    size_t l = strlen(value);
    while (l && (value[l - 1] == ' ' || value[l - 1] == 0)) value[--l] = 0;
    return value;
}

/* Millimetres per screen pixel when an image of px_w x px_h is fitted into scr_w x scr_h: "row_col"
 * (the program turns it into the DICOM form "row\col", PatientModel.ConvertToStringArray). */
char *GetDicomPixelSpacing(float depth, int px_w, int px_h, int scr_w, int scr_h)
{
    static char out[64];
    out[0] = 0;
    if (depth <= 0 || px_w <= 0 || px_h <= 0 || scr_w <= 0 || scr_h <= 0) return out;
    float mm = px_h == g_probe.geo.height && g_probe.geo.px_per_cm > 0 ? 10 / g_probe.geo.px_per_cm : depth * 10 / px_h;
    float scale = (float)scr_w / px_w < (float)scr_h / px_h ? (float)scr_w / px_w : (float)scr_h / px_h;
    snprintf(out, sizeof out, "%.6f_%.6f", mm / scale, mm / scale);
    return out;
}

/* Whether DICOM export is among the probe's features (and the spacing given is usable). */
bool GetDICOMFeatureType(const char *pixel_spacing)
{
    float f[32];
    int n = param_array(MODE_B, S_FEATURES, f, 32);
    return n > 31 && f[31] == 1 && pixel_spacing && atof(pixel_spacing) > 0;
}
