/* Probe_API_Library stand-in: a plain stand-in for the wireless ultrasound probe and its SDK.
 * This file: the probe's preset table (GetPresetOptions, SQLInsertPreset, SQLDeletePreset; the user's own
 * presets are kept in probe_presets.tsv) and the patient/exam records behind the string ids 603-609
 * (kept in probe_records.tsv). Both files live in the user folder given to Initialize (or by
 * DalvovikSetStr 601), the working folder before that, so they survive a restart. */
#include "probe.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static pthread_mutex_t store_lock = PTHREAD_MUTEX_INITIALIZER;

/* ---- answers handed to the app (valid until the same slot comes round again) ---- */

#define SLOTS 16
static char **slots[SLOTS];
static int slot_n[SLOTS], slot_next;

char **answer_strings(int n)
{
    pthread_mutex_lock(&store_lock);
    int s = slot_next++ % SLOTS;
    for (int i = 0; slots[s] && i < 2 * slot_n[s]; i++) free(slots[s][i]);
    free(slots[s]);
    slots[s] = calloc(2 * n + 1, sizeof(char *));
    slot_n[s] = n;
    pthread_mutex_unlock(&store_lock);
    return slots[s];
}

/* ---- presets ---- */

typedef struct { int part; const char *title, *icon; int status; float depth, gain; const char *measure, *ai, *special, *group; } builtin_t;

/* depth status: 0 top level, 2 folder, 1 in the folder above; group: body mark folder and annotation set */
static const builtin_t convex_presets[] = {
    { 3101, "Abdomen", "preset_abdomen", 0, 16, 30, "", "", "", "Abdomen" },
    { 3102, "Bladder Meas.", "preset_bladder_measure", 0, 12, 30, "Bladder", "", "", "Abdomen" },
    { 3103, "OB", "preset_gyn", 2, 16, 30, "", "", "", "OBGYN" },
    { 3104, "OB Early", "preset_ob_early", 1, 12, 30, "ObEarly", "", "", "OBGYN" },
    { 3105, "OB Mid Late", "preset_ob_mid_late", 1, 16, 30, "ObMidLate", "", "", "OBGYN" },
    { 3106, "Cardiac", "preset_cardiac", 0, 16, 32, "Cardiac", "Ef,Ivc", "Tdi", "Cardiac" },
    { 3107, "Renal", "preset_renal", 0, 14, 30, "Renal", "", "", "Abdomen" },
    { 3108, "Lung", "preset_lung", 0, 12, 28, "", "", "", "Abdomen" },
    { 3109, "FAST", "preset_fast", 0, 18, 30, "", "", "", "Abdomen" },
    { 3110, "Pelvis", "preset_pelvis", 0, 14, 30, "PelvisGYN", "", "", "OBGYN" },
};
static const builtin_t linear_presets[] = {
    { 6101, "MSK", "preset_msk", 0, 4, 30, "Msk", "", "", "MSK" },
    { 6102, "Thyroid", "preset_thyroid", 0, 4, 30, "Thyroid", "", "", "SmallParts" },
    { 6103, "Carotid", "preset_carotid", 0, 4, 30, "Carotid", "", "", "Vascular" },
    { 6104, "Peripheral Vessels", "preset_peripheral_vessels", 0, 4, 30, "PeripheralVessels", "", "", "Vascular" },
    { 6105, "Breast", "preset_breast", 0, 4, 30, "Superficial", "", "", "SmallParts" },
    { 6106, "Nerve", "preset_nerve", 0, 3, 30, "", "", "", "MSK" },
    { 6107, "Superficial", "preset_superficial", 0, 3, 30, "Superficial", "", "", "SmallParts" },
    { 6108, "Ocular", "preset_ocular", 0, 4, 26, "Ocular", "", "", "SmallParts" },
};
#define NCONVEX (int)(sizeof convex_presets / sizeof *convex_presets)
#define NLINEAR (int)(sizeof linear_presets / sizeof *linear_presets)
#define CUSTOM_FIRST 10001
#define CUSTOM_LAST 11999

static preset_t builtins[NCONVEX + NLINEAR];
static preset_t customs[256];
static int ncustoms, presets_loaded;
static char presets_path[600];

static void to_preset(preset_t *p, const builtin_t *b, int probe_id)
{
    memset(p, 0, sizeof *p);
    p->part_id = p->setting_id = b->part;
    p->probe_id = probe_id;
    p->depth_status = b->status;
    snprintf(p->title, sizeof p->title, "%s", b->title);
    snprintf(p->icon, sizeof p->icon, "%s", b->icon);
    p->depth = b->depth; p->gain = b->gain;
    p->measure = b->measure; p->ai = b->ai; p->special = b->special; p->group = b->group;
}

/* A user preset answers the preset questions like the built-in one it was made from. */
static void inherit(preset_t *p)
{
    const preset_t *base = NULL;
    for (int i = 0; i < NCONVEX + NLINEAR; i++)
        if (builtins[i].setting_id == p->base_part) base = &builtins[i];
    if (!base)
        for (int i = 0; i < NCONVEX + NLINEAR; i++)
            if (builtins[i].probe_id == p->probe_id) { base = &builtins[i]; break; }
    p->measure = base ? base->measure : "";
    p->ai = base ? base->ai : "";
    p->special = base ? base->special : "";
    p->group = base ? base->group : "Abdomen";
}

static const preset_t *builtin_by_id(int id)
{
    for (int i = 0; i < NCONVEX + NLINEAR; i++)
        if (builtins[i].setting_id == id) return &builtins[i];
    return NULL;
}

static void presets_save(void)
{
    char tmp[640];
    snprintf(tmp, sizeof tmp, "%s.tmp", presets_path);
    FILE *f = fopen(tmp, "w");
    if (!f) return;
    for (int i = 0; i < ncustoms; i++) {
        const preset_t *p = &customs[i];
        fprintf(f, "%d\t%d\t%d\t%s\t%s\t%g\t%g\t%d\n", p->probe_id, p->setting_id, p->part_id, p->title, p->icon,
                p->depth, p->gain, p->base_part);
    }
    fclose(f);
    rename(tmp, presets_path);
}

/* (Re)reads the user's presets when the folder changed; call with store_lock held. */
static void presets_load(void)
{
    char path[600];
    path_join(path, sizeof path, g_probe.user_dir[0] ? g_probe.user_dir : ".", "probe_presets.tsv");
    if (!presets_loaded) {
        for (int i = 0; i < NCONVEX; i++) to_preset(&builtins[i], &convex_presets[i], 0x31);
        for (int i = 0; i < NLINEAR; i++) to_preset(&builtins[NCONVEX + i], &linear_presets[i], 0x61);
    }
    if (presets_loaded && !strcmp(path, presets_path)) return;
    snprintf(presets_path, sizeof presets_path, "%s", path);
    presets_loaded = 1;
    ncustoms = 0;
    FILE *f = fopen(path, "r");
    if (!f) return;
    char line[512];
    while (ncustoms < 256 && fgets(line, sizeof line, f)) {
        preset_t *p = &customs[ncustoms];
        memset(p, 0, sizeof *p);
        char *fld[8] = { 0 }, *save = NULL;
        line[strcspn(line, "\r\n")] = 0;
        fld[0] = strtok_r(line, "\t", &save);
        for (int k = 1; k < 8 && fld[k - 1]; k++) fld[k] = strtok_r(NULL, "\t", &save);
        if (!fld[7]) continue;
        p->probe_id = atoi(fld[0]); p->setting_id = atoi(fld[1]); p->part_id = atoi(fld[2]);
        snprintf(p->title, sizeof p->title, "%s", fld[3]);
        snprintf(p->icon, sizeof p->icon, "%s", fld[4]);
        p->depth = (float)atof(fld[5]); p->gain = (float)atof(fld[6]);
        p->base_part = atoi(fld[7]);
        inherit(p);
        ncustoms++;
    }
    fclose(f);
}

int presets_list(preset_t *out, int cap)
{
    pthread_mutex_lock(&store_lock);
    presets_load();
    int n = 0;
    for (int i = 0; i < NCONVEX + NLINEAR && n < cap; i++)
        if (builtins[i].probe_id == g_probe.real_id) out[n++] = builtins[i];
    for (int i = 0; i < ncustoms && n < cap; i++)
        if (customs[i].probe_id == g_probe.real_id) out[n++] = customs[i];
    pthread_mutex_unlock(&store_lock);
    return n;
}

/* A preset by setting id or part id; -1 gives the connected probe's default preset. */
const preset_t *preset_find(int id)
{
    const preset_t *r = NULL;
    pthread_mutex_lock(&store_lock);
    presets_load();
    if (id == -1) id = g_probe.linear ? 6102 : 3101;
    r = builtin_by_id(id);
    for (int i = 0; !r && i < ncustoms; i++)
        if (customs[i].setting_id == id) r = &customs[i];
    pthread_mutex_unlock(&store_lock);
    return r;
}

int preset_next_custom_id(void)
{
    pthread_mutex_lock(&store_lock);
    presets_load();
    int next = CUSTOM_FIRST;
    for (int i = 0; i < ncustoms; i++)
        if (customs[i].setting_id >= next) next = customs[i].setting_id + 1;
    pthread_mutex_unlock(&store_lock);
    return next;
}

/* A user preset: the current depth and gain under a new name. Returns its id, or -1. */
int preset_insert(int sid, const char *title, const char *icon)
{
    if (sid < CUSTOM_FIRST || sid > CUSTOM_LAST || !title || !*title) return -1;
    float depth = param_get(MODE_B, P_DEPTH), gain = param_get(MODE_B, P_GAIN);
    int base = (int)param_get(MODE_B, S_USING_PRESET);
    pthread_mutex_lock(&store_lock);
    presets_load();
    int ok = ncustoms < 256;
    for (int i = 0; ok && i < ncustoms; i++)
        if (customs[i].setting_id == sid) ok = 0;
    if (ok) {
        preset_t *p = &customs[ncustoms++];
        memset(p, 0, sizeof *p);
        p->probe_id = g_probe.real_id;
        p->setting_id = p->part_id = sid;
        snprintf(p->title, sizeof p->title, "%s", title);
        snprintf(p->icon, sizeof p->icon, "%s", icon && *icon ? icon : "preset_customization");
        p->depth = depth; p->gain = gain;
        p->base_part = base;
        inherit(p);
        presets_save();
    }
    pthread_mutex_unlock(&store_lock);
    return ok ? sid : -1;
}

bool preset_delete(int sid)
{
    pthread_mutex_lock(&store_lock);
    presets_load();
    int found = 0;
    for (int i = 0; i < ncustoms; i++)
        if (customs[i].setting_id == sid) {
            memmove(&customs[i], &customs[i + 1], sizeof *customs * (ncustoms - i - 1));
            ncustoms--;
            found = 1;
            break;
        }
    if (found) presets_save();
    pthread_mutex_unlock(&store_lock);
    return found;
}

/* rows x 6 table after a header row: partId, probeId, settingId, Name_title, icon file, depth status */
void *GetPresetOptions(int *rows, int *cols, int head_index)
{
    static char **table;
    static int table_n;
    static const char *header[6] = { "partId", "probeId", "settingId", "Name_title", "Name_icon_file", "depthStatus" };
    preset_t list[300];
    int n = head_index == 0 ? presets_list(list, 300) : 0;
    pthread_mutex_lock(&store_lock);
    for (int i = 0; table && i < table_n; i++) free(table[i]);
    free(table);
    table_n = (n + 1) * 6;
    table = calloc(table_n, sizeof(char *));
    for (int c = 0; c < 6; c++) table[c] = strdup(header[c]);
    for (int r = 0; r < n; r++) {
        char buf[4][32];
        snprintf(buf[0], 32, "%d", list[r].part_id);
        snprintf(buf[1], 32, "%d", list[r].probe_id);
        snprintf(buf[2], 32, "%d", list[r].setting_id);
        snprintf(buf[3], 32, "%d", list[r].depth_status);
        char **row = table + (r + 1) * 6;
        row[0] = strdup(buf[0]); row[1] = strdup(buf[1]); row[2] = strdup(buf[2]);
        row[3] = strdup(list[r].title); row[4] = strdup(list[r].icon); row[5] = strdup(buf[3]);
    }
    pthread_mutex_unlock(&store_lock);
    if (rows) *rows = n;
    if (cols) *cols = 6;
    return table;
}

int SQLInsertPreset(int sid, const char *title, const char *icon) { return preset_insert(sid, title, icon); }
bool SQLDeletePreset(int sid) { return preset_delete(sid); }

/* ---- patient / exam records ---- */

static const char *field_names[PATIENT_FIELDS] = {
    "patientId", "MRN", "firstName", "lastName", "birthday", "date", "time", "duration", "startTime",
    "imagePath", "performedBy", "measureData", "ellipseData", "polygonData", "pixelSpacing", "sex", "rowsNum",
    "columnsNum", "ssid", "frameTime", "series", "instance", "accessionNumber", "stationName",
    "referringPhysicianName", "referringRecord", "indication", "scheduledStationName", "studyDescription",
    "bladderLeftData", "bladderRightData", "bladderVolumeData", "middleName", "fullName", "studyInstanceUid",
    "studyId", "specificCharacterSet", "pwInfoPath", "mVerticalMeasureData", "reviewReEditImagePath",
    "reviewReEditInfoPath" };

typedef struct { long id; char *f[PATIENT_FIELDS]; } record_t;
static record_t *recs;
static int nrecs, caprecs, recs_loaded;
static char recs_path[600];

static void rec_free(record_t *r) { for (int i = 0; i < PATIENT_FIELDS; i++) free(r->f[i]); }

static void put_escaped(FILE *f, const char *s)
{
    for (; s && *s; s++) {
        if (*s == '\\') fputs("\\\\", f);
        else if (*s == '\t') fputs("\\t", f);
        else if (*s == '\n') fputs("\\n", f);
        else if (*s == '\r') fputs("\\r", f);
        else fputc(*s, f);
    }
}

static void records_save(void)
{
    char tmp[640];
    snprintf(tmp, sizeof tmp, "%s.tmp", recs_path);
    FILE *f = fopen(tmp, "w");
    if (!f) return;
    for (int i = 0; i < nrecs; i++) {
        for (int k = 0; k < PATIENT_FIELDS; k++) {
            if (k) fputc('\t', f);
            put_escaped(f, recs[i].f[k]);
        }
        fputc('\n', f);
    }
    fclose(f);
    rename(tmp, recs_path);
}

static void add_record(char **fields, int n)
{
    if (nrecs == caprecs) {
        caprecs = caprecs ? caprecs * 2 : 64;
        recs = realloc(recs, sizeof *recs * caprecs);
    }
    record_t *r = &recs[nrecs++];
    for (int k = 0; k < PATIENT_FIELDS; k++) r->f[k] = strdup(k < n && fields[k] ? fields[k] : "");
    r->id = atol(r->f[0]);
}

/* Reads the records when the folder changed; call with store_lock held. */
static void records_load(void)
{
    char path[600];
    path_join(path, sizeof path, g_probe.user_dir[0] ? g_probe.user_dir : ".", "probe_records.tsv");
    if (recs_loaded && !strcmp(path, recs_path)) return;
    for (int i = 0; i < nrecs; i++) rec_free(&recs[i]);
    nrecs = 0;
    snprintf(recs_path, sizeof recs_path, "%s", path);
    recs_loaded = 1;
    FILE *f = fopen(path, "r");
    if (!f) return;
    char *line = NULL;
    size_t cap = 0;
    ssize_t len;
    while ((len = getline(&line, &cap, f)) > 0) {
        char *fields[PATIENT_FIELDS] = { 0 }, *out = malloc(len + 1), *o = out;
        int n = 0;
        fields[n++] = out;
        for (char *p = line; *p && *p != '\n'; p++) {
            if (*p == '\t' && n < PATIENT_FIELDS) { *o++ = 0; fields[n++] = o; }
            else if (*p == '\\' && p[1]) {
                p++;
                *o++ = *p == 't' ? '\t' : *p == 'n' ? '\n' : *p == 'r' ? '\r' : *p;
            } else *o++ = *p;
        }
        *o = 0;
        add_record(fields, n);
        free(out);
    }
    free(line);
    fclose(f);
}

static int find_record(long id)
{
    for (int i = 0; i < nrecs; i++)
        if (recs[i].id == id) return i;
    return -1;
}

static int by_id_desc(const void *a, const void *b)
{
    long x = ((const record_t *)a)->id, y = ((const record_t *)b)->id;
    return x < y ? 1 : x > y ? -1 : 0;
}

long records_total(void)
{
    pthread_mutex_lock(&store_lock);
    records_load();
    long n = nrecs;
    pthread_mutex_unlock(&store_lock);
    return n;
}

long records_max_id(void)
{
    pthread_mutex_lock(&store_lock);
    records_load();
    long m = 0;
    for (int i = 0; i < nrecs; i++)
        if (recs[i].id > m) m = recs[i].id;
    pthread_mutex_unlock(&store_lock);
    return m;
}

/* 604: the record with id data_id; 609: the record at offset data_id, newest (highest id) first;
 * 603 / 608: the highest id / the number of records. */
char **records_query(int str_id, int data_id, int *count)
{
    if (str_id == STR_PATIENT_MAX_ID || str_id == STR_PATIENT_TOTAL) {
        char num[32];
        snprintf(num, sizeof num, "%ld", str_id == STR_PATIENT_MAX_ID ? records_max_id() : records_total());
        char **a = answer_strings(*count = 1);
        a[0] = strdup(str_id == STR_PATIENT_MAX_ID ? "maxId" : "total");
        a[1] = strdup(num);
        return a;
    }
    pthread_mutex_lock(&store_lock);
    records_load();
    int at = -1;
    if (str_id == STR_PATIENT_QUERY) at = find_record(data_id);
    else if (data_id >= 0 && data_id < nrecs) {
        qsort(recs, nrecs, sizeof *recs, by_id_desc);
        at = data_id;
    }
    char *copy[PATIENT_FIELDS];
    if (at >= 0)
        for (int k = 0; k < PATIENT_FIELDS; k++) copy[k] = strdup(recs[at].f[k]);
    pthread_mutex_unlock(&store_lock);
    if (at < 0) { *count = 0; return NULL; }
    char **a = answer_strings(*count = PATIENT_FIELDS);
    for (int k = 0; k < PATIENT_FIELDS; k++) {
        a[k] = strdup(field_names[k]);
        a[PATIENT_FIELDS + k] = copy[k];
    }
    return a;
}

/* 606 inserts a new record (its id must be new), 605 replaces the record with the same id. */
bool records_store(int str_id, char **fields, int n)
{
    if (n < 1 || !fields[0] || !*fields[0]) return false;
    long id = atol(fields[0]);
    pthread_mutex_lock(&store_lock);
    records_load();
    int at = find_record(id), ok = 0;
    if (str_id == STR_PATIENT_INSERT && at < 0) {
        add_record(fields, n);
        ok = 1;
    } else if (str_id == STR_PATIENT_UPDATE && at >= 0) {
        rec_free(&recs[at]);
        for (int k = 0; k < PATIENT_FIELDS; k++) recs[at].f[k] = strdup(k < n && fields[k] ? fields[k] : "");
        ok = 1;
    }
    if (ok) records_save();
    pthread_mutex_unlock(&store_lock);
    return ok;
}

bool records_delete(long id)
{
    pthread_mutex_lock(&store_lock);
    records_load();
    int at = find_record(id);
    if (at >= 0) {
        rec_free(&recs[at]);
        memmove(&recs[at], &recs[at + 1], sizeof *recs * (nrecs - at - 1));
        nrecs--;
        records_save();
    }
    pthread_mutex_unlock(&store_lock);
    return at >= 0;
}
