/* Probe_API_Library stand-in: a plain stand-in for the wireless ultrasound probe and its SDK.
 * This file: the imaging parameters. A float table [mode][id] (ids of Listener.ParamId) with defaults for
 * the connected probe and preset, option lists and other arrays, the events that follow some settings
 * (depth 411, colour angle 421, UI settings 456 ..., the register export 400), the default TGC (59) made
 * current when it is read, preset application, the PW VTI trace, the self test, and the string ids
 * (DalvovikGetStr/SetStr, DalvovikGetStrArray/SetStrArray). */
#include "probe.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

void colormap(int kind, int gray_map, int i, float out[4]);
int GetBaselinePWmode(void);

static float vals[MODE_COUNT][NPARAM];
static int vals_ready;

typedef struct { int mode, id, n; float *v; } arr_t;
static arr_t arrays[64];
static int narrays;
static struct { float canvas_w, canvas_h, last_x, last_v, sum; int has_last; } vti;
static char *str_tab[64];                       /* free-form strings of ids 600..663 */

static int per_mode(int id)
{
    static const int ids[] = { P_FREQ, P_FREQ_THI, 2, P_ENHANCE, P_DR, P_GRAY_MAP, P_GAIN, 8, P_PRF, 11,
                               P_PERSISTENCE, 17, 18, 19, 22, 27, 28, 33, S_MI, S_TI };
    for (unsigned i = 0; i < sizeof ids / sizeof *ids; i++)
        if (ids[i] == id) return 1;
    return 0;
}

static int norm_mode(int mode) { return mode < 0 || mode >= MODE_COUNT ? 0 : mode; }

static float default_value(int mode, int id)
{
    int lin = g_probe.linear, doppler = mode == MODE_C || mode == MODE_PD || mode == MODE_PW;
    const preset_t *p = preset_find(-1);
    switch (id) {
    case P_FREQ: case 2: return lin ? (doppler ? 6.25f : 10) : (doppler ? 2.5f : 3.5f);
    case P_FREQ_THI: return lin ? 5 : 2.5f;
    case P_DEPTH: return p ? p->depth : lin ? 4 : 16;
    case P_ENHANCE: return 1;
    case P_DR: return 60;
    case P_GRAY_MAP: return 2;
    case P_GAIN: case 8: return mode == MODE_B || mode == MODE_M ? (p ? p->gain : 30) : 50;
    case P_PRF: return mode == MODE_M ? 128 : mode == MODE_C ? (lin ? 3 : 2) : mode == MODE_PD ? 1 : mode == MODE_PW ? 3 : 0;
    case 11: return 2;
    case 12: return 1;
    case P_FRAME_RATE: case 14: return 20;
    case P_PERSISTENCE: return 1;
    case 17: case 18: return 2;
    case 23: return 128;
    case P_FOCUS_METHOD: return 2;
    case P_VOLTAGE: return 40;
    case 27: return 1;
    case 28: return 50;
    case P_GATE_NUM: return 4;
    case P_DECIMATION: return 2;
    case 33: return 8;
    case P_PW_WIDTH: return 888;
    case P_PW_SWEEP: return 6;
    case P_MULTI_FOCUS_POINT: return 50;
    case P_VIEW_EXT_MAX_DEPTH: return lin ? 6 : 20;
    case P_M_SCANLINE: return 64;
    case P_SCI_MAX_DEPTH: return lin ? 6 : 18;
    case 90: return 3.9f;
    case 91: return 3.3f;
    case S_PROBE_ANGLE: return lin ? 0 : 60;
    case S_FREEZE_TIMER: return 600;
    case 206: return 1;
    case 208: return 1;
    case 209: return 2;
    case S_MI: return mode == MODE_PW ? 1.1f : doppler ? 0.9f : 0.7f;
    case S_TI: return mode == MODE_PW ? 0.6f : doppler ? 0.4f : 0.2f;
    case 236: return 1;
    case S_DEFAULT_SETTING_ID: return p ? p->setting_id : 0;
    case S_DEFAULT_PRESET_ID: return p ? p->part_id : 0;
    case S_IS_LINEAR: return lin;
    case S_IS_CONVEX: return !lin;
    case S_SUPPORT_THI: return !lin;
    case 272: return 1;
    case 273: case 274: return lin;
    case S_USING_PRESET: return p ? p->part_id : 0;
    case 285: return 1;
    default: return 0;
    }
}

void params_reset(void)
{
    static float fresh[MODE_COUNT][NPARAM];
    for (int m = 0; m < MODE_COUNT; m++)
        for (int id = 0; id < NPARAM; id++) fresh[m][id] = default_value(m, id);
    pthread_mutex_lock(&g_probe.lock);
    for (int i = 0; i < narrays; i++) free(arrays[i].v);
    narrays = 0;
    memset(&vti, 0, sizeof vti);
    memcpy(vals, fresh, sizeof vals);
    vals_ready = 1;
    pthread_mutex_unlock(&g_probe.lock);
}

static float selftest_progress(void)
{
    if (g_probe.selftest_start <= 0) return 0;
    float p = (float)((now_sec() - g_probe.selftest_start) / 3.0 * 100);
    return p > 100 ? 100 : p;
}

float param_get(int mode, int id)
{
    if (!vals_ready) params_reset();
    mode = norm_mode(mode);
    switch (id) {
    case S_MAX_CUSTOM_PRESET: return (float)preset_next_custom_id();
    case X_MEDIA_BUF_NUM: return (float)cine_count();
    case X_MODALITY: return (float)g_probe.mode;
    case S_FREEZE_READY: return (float)cine_count();
    case S_SELFTEST_PROGRESS: return selftest_progress();
    case STR_PATIENT_MAX_ID: return (float)records_max_id();
    case STR_PATIENT_TOTAL: return (float)records_total();
    case P_VTI_POINT: return vti.sum;
    case 30: return param_get(MODE_PW, P_GATE_NUM) * param_get(MODE_PW, P_DECIMATION) * g_probe.geo.depth_cm * 10 / LINE_ROWS;
    }
    if (id < 0 || id >= NPARAM) return 0;
    pthread_mutex_lock(&g_probe.lock);
    float v = vals[mode][id];
    pthread_mutex_unlock(&g_probe.lock);
    return v;
}

void param_set(int mode, int id, float v)
{
    if (!vals_ready) params_reset();
    if (id < 0 || id >= NPARAM) return;
    mode = norm_mode(mode);
    pthread_mutex_lock(&g_probe.lock);
    if (per_mode(id)) vals[mode][id] = v;
    else
        for (int m = 0; m < MODE_COUNT; m++) vals[m][id] = v;
    if (id == P_GAIN) vals[mode][8] = v;
    pthread_mutex_unlock(&g_probe.lock);
}

static int fill(float *out, int cap, const float *src, int n)
{
    if (n > cap) n = cap;
    memcpy(out, src, sizeof(float) * n);
    return n;
}

/* Option lists and other arrays; an id without a list answers its value. */
int param_array(int mode, int id, float *out, int cap)
{
    if (!vals_ready) params_reset();
    mode = norm_mode(mode);
    int lin = g_probe.linear;
    pthread_mutex_lock(&g_probe.lock);
    for (int pass = 0; pass < 2; pass++)
        for (int i = 0; i < narrays; i++)
            if (arrays[i].id == id && arrays[i].mode == (pass ? -1 : mode)) {
                int n = fill(out, cap, arrays[i].v, arrays[i].n);
                pthread_mutex_unlock(&g_probe.lock);
                return n;
            }
    pthread_mutex_unlock(&g_probe.lock);
    static const float depth_lin[] = { 2, 3, 4, 5, 6, 7, 8 }, depth_cvx[] = { 4, 6, 8, 10, 12, 14, 16, 18, 20, 24 };
    static const float freq_lin[] = { 7.5f, 10, 12 }, freq_cvx[] = { 2.5f, 3.5f, 5 }, thi_lin[] = { 4.5f, 5, 6 };
    static const float thi_cvx[] = { 2, 2.5f }, fdop_lin[] = { 5, 6.25f }, fdop_cvx[] = { 2.5f, 3 };
    static const float enh[] = { 0, 1, 2, 3 }, dr[] = { 30, 40, 50, 60, 70, 80, 90 }, gm[] = { 0, 1, 2, 3, 4, 5, 6, 7 };
    static const float prf_c[] = { 0.5f, 1, 1.5f, 2, 2.5f, 3, 4, 5, 6 }, prf_pw[] = { 1, 2, 3, 4, 5, 6, 8, 10 };
    static const float fr[] = { 10, 20, 30 }, pers[] = { 0, 1, 2, 3, 4 }, steer[] = { -20, 0, 20 }, zero[] = { 0 };
    static const float volt[] = { 40, 50 }, gate_angle[] = { -60, -45, -30, 0, 30, 45, 60 };
    static const float sweep[] = { 2, 4, 6, 8, 10 }, tgc[8] = { 0 }, freeze[] = { 0, 60, 120, 180, 300, 600 };
    static const float ch24[] = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
    static const float mf_ratio[] = { 10, 20, 30, 40, 50, 60, 70, 80, 90 };   /* second focus, % of the first's depth */
    static const float ch5[] = { 36, 40, 44, 48, 149, 153, 157, 161, 165 };
    int doppler = mode == MODE_C || mode == MODE_PD || mode == MODE_PW;
    switch (id) {
    case P_FREQ: return doppler ? (lin ? fill(out, cap, fdop_lin, 2) : fill(out, cap, fdop_cvx, 2))
                                : (lin ? fill(out, cap, freq_lin, 3) : fill(out, cap, freq_cvx, 3));
    case P_FREQ_THI: return lin ? fill(out, cap, thi_lin, 3) : fill(out, cap, thi_cvx, 2);
    case P_DEPTH: return lin ? fill(out, cap, depth_lin, 7) : fill(out, cap, depth_cvx, 10);
    case P_ENHANCE: return fill(out, cap, enh, 4);
    case P_DR: return fill(out, cap, dr, 7);
    case P_GRAY_MAP: return fill(out, cap, gm, 8);
    case P_PRF: return mode == MODE_PW ? fill(out, cap, prf_pw, 8) : fill(out, cap, prf_c, 9);
    case P_FRAME_RATE: return fill(out, cap, fr, 3);
    case P_PERSISTENCE: return fill(out, cap, pers, 5);
    case 67: return fill(out, cap, pers, 5);                /* C-mode persistence coefficient */
    case 68: return fill(out, cap, enh, 4);                 /* C-mode enhance kernel size */
    case P_COLOR_ANGLE: return lin ? fill(out, cap, steer, 3) : fill(out, cap, zero, 1);
    case P_VOLTAGE: return fill(out, cap, volt, 2);
    case P_GATE_ANGLE: return fill(out, cap, gate_angle, 7);
    case P_PW_SWEEP: return fill(out, cap, sweep, 5);
    case P_MULTI_FOCUS_POINT: return fill(out, cap, mf_ratio, 9);
    case P_TGC: case P_TGC_DEFAULT: return fill(out, cap, tgc, 8);
    case S_CH_24G: return fill(out, cap, ch24, 11);
    case S_CH_5G: return fill(out, cap, ch5, 9);
    case 220: case 109: { float v[8] = { 0 }; return fill(out, cap, v, 8); }
    case 105: case 106: return 0;                /* no channel was refused */
    case S_FREEZE_TIMER: return fill(out, cap, freeze, 6);
    case S_FEATURES: {                          /* B, M, C, PW, PD and DICOM */
        float f[32] = { 0 };
        f[0] = f[1] = f[2] = f[3] = f[4] = f[31] = 1;
        return fill(out, cap, f, 32);
    }
    case S_COLOR_MAP: case S_ELASTO_BAR: {       /* 256 colours as A, R, G, B */
        int gray = (int)param_get(mode, P_GRAY_MAP), n = cap < 1024 ? cap : 1024;
        for (int i = 0; i < n / 4; i++)
            colormap(id == S_ELASTO_BAR ? -1 : mode == MODE_C || mode == MODE_PD ? mode : MODE_B, gray, i, out + 4 * i);
        return n / 4 * 4;
    }
    case P_VTI_ENV: case P_VTI_POINT: return 0;
    }
    if (cap < 1) return 0;
    out[0] = param_get(mode, id);
    return 1;
}

static void store_array(int mode, int id, const float *v, int n)
{
    if (n < 0) n = 0;
    int key = per_mode(id) ? norm_mode(mode) : -1;
    pthread_mutex_lock(&g_probe.lock);
    int i;
    for (i = 0; i < narrays; i++)
        if (arrays[i].id == id && arrays[i].mode == key) break;
    if (i == narrays && narrays < 64) narrays++;
    if (i < 64) {
        free(arrays[i].v);
        arrays[i].v = malloc(sizeof(float) * (n ? n : 1));
        memcpy(arrays[i].v, v, sizeof(float) * n);
        arrays[i].mode = key; arrays[i].id = id; arrays[i].n = n;
    }
    pthread_mutex_unlock(&g_probe.lock);
}

/* ---- exports ---- */

float DalvovikGetParam(int mode, int id, int index)
{
    if (id == S_SELFTEST_STATUS) {              /* power at 10 %, transducer at 90 %, link at 100 % */
        static const float at[3] = { 10, 90, 100 };
        return selftest_progress() >= at[index >= 0 && index < 3 ? index : 2] ? 2 : 1;
    }
    return param_get(mode, id);
}

void *DalvovikGetParamInt(int mode, int id) { return (void *)(intptr_t)(int)param_get(mode, id); }

void DalvovikSetParam(int mode, int id, float v, int callback_id)
{
    param_set(mode, id, v);
    if (callback_id >= 1 && callback_id <= 6) queue_scan_event(456, 30, callback_id);   /* UI setting done */
    switch (id) {
    case P_DEPTH: image_update_geometry(); queue_scan_event(411, 30, 0); break;
    case P_COLOR_ANGLE: queue_scan_event(421, 30, 0); break;
    case P_VIEW_EXT: queue_scan_event(460, 40, 0); break;
    case P_AUTO_IQ: queue_scan_event(458, 30, 0); break;
    case P_PW_DUPLEX_LOCATION: queue_scan_event(459, 30, 0); break;
    case P_SCI_ANGLE: queue_scan_event(465, 30, 0); break;
    case P_GRAY_MAP: if (mode == MODE_C || mode == MODE_PD) queue_scan_event(461, 30, 0); break;
    case S_SELFTEST_START: if (v >= 1) g_probe.selftest_start = now_sec(); break;
    case X_REGISTERS_LOG: regs_export(); break;
    case P_VTI_POINT: if (v == 0) { vti.sum = 0; vti.has_last = 0; } break;
    }
}

void DalvovikGetParamArray(int mode, int id, float *data, int *len)
{
    int n = param_array(mode, id, data, id == S_COLOR_MAP || id == S_ELASTO_BAR ? 1024 : 32);
    if (id == P_TGC_DEFAULT) store_array(MODE_B, P_TGC, data, n);   /* reading the default TGC makes it current */
    if (len) *len = n;
}

/* One point (x, y in canvas pixels) of the traced PW envelope: adds its strip to the VTI. */
static void vti_point(float x, float y)
{
    if (vti.canvas_w <= 0 || vti.canvas_h <= 0) return;
    float vn = pw_nyquist_cm_s(), base = vti.canvas_h * (1 - GetBaselinePWmode() / 100.0f);
    float v = fabsf((base - y) / vti.canvas_h * 2 * vn);
    if (vti.has_last && x > vti.last_x) {
        float cols = (x - vti.last_x) * param_get(MODE_PW, P_PW_WIDTH) / vti.canvas_w;
        float sweep = param_get(MODE_PW, P_PW_SWEEP);
        vti.sum += (v + vti.last_v) / 2 * cols / (74 * (sweep > 0 ? sweep : 6));
    }
    vti.last_x = x; vti.last_v = v; vti.has_last = 1;
}

void DalvovikSetParamArray(int mode, int id, const float *data, int len)
{
    if (!data) return;
    if (id == P_VTI_ENV && len >= 2) { vti.canvas_w = data[0]; vti.canvas_h = data[1]; vti.sum = 0; vti.has_last = 0; return; }
    if (id == P_VTI_POINT && len >= 2) { vti_point(data[0], data[1]); return; }
    store_array(mode, id, data, len);
}

bool SetTgcArray(const float *data, int len) { if (!data || len <= 0) return false; store_array(MODE_B, P_TGC, data, len); return true; }

float SetGain(int mode, int gain) { param_set(mode, P_GAIN, (float)gain); return param_get(mode, P_GAIN); }

/* The preset's values as PreSettings.DB_SettingsParas reads them (63 values). */
static int setting_values(float *o)
{
    int i = 0;
    float tgc[12] = { 0 };
    param_array(MODE_B, P_TGC, tgc, 12);
    o[i++] = param_get(MODE_B, P_DEPTH); o[i++] = param_get(MODE_B, P_FREQ); o[i++] = param_get(MODE_B, P_FREQ_THI);
    o[i++] = param_get(MODE_B, P_GAIN); o[i++] = param_get(MODE_PW, P_GAIN); o[i++] = param_get(MODE_B, P_ENHANCE);
    o[i++] = param_get(MODE_B, P_DR); o[i++] = param_get(MODE_B, P_GRAY_MAP); o[i++] = param_get(MODE_B, 12);
    o[i++] = param_get(MODE_B, P_FRAME_RATE); o[i++] = param_get(MODE_B, 11); o[i++] = param_get(MODE_B, 11);
    o[i++] = 0;
    for (int k = 0; k < 12; k++) o[i++] = tgc[k];
    o[i++] = param_get(MODE_B, 23); o[i++] = param_get(MODE_B, P_FOCUS_METHOD); o[i++] = param_get(MODE_B, P_VOLTAGE);
    o[i++] = param_get(MODE_B, 2);
    o[i++] = param_get(MODE_C, P_FRAME_RATE); o[i++] = param_get(MODE_C, 11); o[i++] = param_get(MODE_C, 18);
    o[i++] = param_get(MODE_C, P_PRF); o[i++] = param_get(MODE_C, 17); o[i++] = param_get(MODE_C, P_COLOR_ANGLE);
    o[i++] = param_get(MODE_C, P_PERSISTENCE); o[i++] = 0; o[i++] = param_get(MODE_C, P_GAIN); o[i++] = 0;
    o[i++] = param_get(MODE_C, 19); o[i++] = param_get(MODE_C, 27); o[i++] = param_get(MODE_C, P_FREQ);
    o[i++] = param_get(MODE_PW, P_FREQ); o[i++] = param_get(MODE_PW, P_DR); o[i++] = param_get(MODE_PW, P_GAIN);
    o[i++] = param_get(MODE_PW, P_PRF); o[i++] = param_get(MODE_PW, 11); o[i++] = param_get(MODE_PW, P_DECIMATION);
    o[i++] = param_get(MODE_PW, P_GATE_NUM); o[i++] = param_get(MODE_PW, P_GATE_ANGLE); o[i++] = param_get(MODE_PW, 33);
    o[i++] = param_get(MODE_B, 61); o[i++] = 0; o[i++] = param_get(MODE_B, P_DR);
    o[i++] = param_get(MODE_B, P_GRAY_MAP); o[i++] = param_get(MODE_M, P_GAIN); o[i++] = param_get(MODE_M, P_DR);
    o[i++] = 0; o[i++] = param_get(MODE_M, P_PRF);
    o[i++] = param_get(MODE_M, P_GRAY_MAP); o[i++] = param_get(MODE_PW, P_GRAY_MAP);
    o[i++] = param_get(MODE_B, P_SPATIAL_COMPOUND); o[i++] = param_get(MODE_B, P_PERSISTENCE);
    return i;
}

void preset_apply(int setting_id)
{
    const preset_t *p = preset_find(setting_id);
    if (!p) return;
    param_set(MODE_B, P_DEPTH, p->depth);
    param_set(MODE_B, P_GAIN, p->gain);
    param_set(MODE_M, P_GAIN, p->gain);
}

int applyParamsOfModes(int mode, float *buf)
{
    (void)mode;
    float v[100];
    int n = setting_values(v);
    if (buf) memcpy(buf, v, sizeof(float) * n);
    return n;
}

void *GetSettingParamsById(int id, int *len)
{
    static float v[100];
    const preset_t *p = preset_find(id);
    int n = setting_values(v);
    if (p) { v[0] = p->depth; v[3] = p->gain; }
    if (len) *len = n;
    return v;
}

/* ---- strings ---- */

static const char *str_value(int id)
{
    static char num[32];
    switch (id) {
    case STR_WORK_DIR: return g_probe.work_dir;
    case STR_DB_DIR: case STR_DB_UTF8_DIR: return g_probe.user_dir;
    case STR_PROBE_NAME: case STR_PROBE_NAME_HEAD1: case STR_PROBE_NAME_HEAD2: return g_probe.name;
    case 611: return "US";
    case 616: return "standin";
    case STR_PRODUCT_NAME: return "Ultrasound Probe Stand-in";
    case STR_PROBE_UNIQUE_ID: return g_probe.unique_id;
    case STR_PATIENT_MAX_ID: snprintf(num, sizeof num, "%ld", records_max_id()); return num;
    case STR_PATIENT_TOTAL: snprintf(num, sizeof num, "%ld", records_total()); return num;
    }
    return id >= 600 && id < 664 && str_tab[id - 600] ? str_tab[id - 600] : NULL;
}

void DalvovikSetStr(int id, const char *s, int val)
{
    if (id == STR_PATIENT_DELETE) { records_delete(val); return; }
    if (id == STR_WORK_DIR || id == STR_DB_DIR || id == STR_DB_UTF8_DIR) {
        pthread_mutex_lock(&g_probe.lock);
        char *dst = id == STR_WORK_DIR ? g_probe.work_dir : g_probe.user_dir;
        snprintf(dst, 512, "%s", s && *s ? s : ".");
        for (char *q = dst; *q; q++)
            if (*q == '\\') *q = '/';
        pthread_mutex_unlock(&g_probe.lock);
        return;
    }
    if (id >= 600 && id < 664) {
        free(str_tab[id - 600]);
        str_tab[id - 600] = strdup(s ? s : "");
    }
}

char *DalvovikGetStr(int id, int *val)
{
    static char buf[1024];
    const char *v = str_value(id);
    snprintf(buf, sizeof buf, "%s", v ? v : "");
    if (val) *val = (int)strlen(buf);
    return buf;
}

/* Answers are 2*n string pointers: n labels, then the n values; col and row both say n. */
char **DalvovikGetStrArray(int id, int data_id, int *col, int *row)
{
    int n = 0;
    char **a = NULL;
    const preset_t *p;
    switch (id) {
    case STR_PATIENT_QUERY: case STR_PATIENT_LIMIT_OFFSET: case STR_PATIENT_MAX_ID: case STR_PATIENT_TOTAL:
        a = records_query(id, data_id, &n);
        break;
    case STR_PRESET_MEASUREMENT: case STR_PRESET_AI: case STR_PRESET_SPECIAL_MODE:
        p = preset_find(data_id);
        if (p) {
            const char *v = id == STR_PRESET_MEASUREMENT ? p->measure : id == STR_PRESET_AI ? p->ai : p->special;
            a = answer_strings(n = 1);
            a[0] = strdup("value"); a[1] = strdup(v ? v : "");
        }
        break;
    case STR_PRESET_BODYMARK: case STR_PRESET_ANNOTATION:
        p = preset_find(data_id);
        if (p) {
            a = answer_strings(n = 1);
            a[0] = strdup("preset"); a[1] = strdup(p->group);
        }
        break;
    case 623: case 624:                         /* probe name by probe id */
        a = answer_strings(n = 1);
        a[0] = strdup("name"); a[1] = strdup(data_id == 0x61 ? "L7-4 Linear" : "C5-2 Convex");
        break;
    case 625: case 626:
        a = answer_strings(n = 1);
        a[0] = strdup("icon"); a[1] = strdup(data_id == 0x61 ? "probe_linear" : "probe_convex");
        break;
    default: {
        const char *v = str_value(id);
        if (v) {
            a = answer_strings(n = 1);
            a[0] = strdup("value"); a[1] = strdup(v);
        }
    }
    }
    if (!a) a = answer_strings(n = 0);
    if (col) *col = n;
    if (row) *row = n;
    return a;
}

/* UTF-16 (as Mono passes CharSet.Unicode strings) to UTF-8. */
static char *utf16_to_utf8(const uint16_t *w)
{
    size_t n = 0;
    while (w && w[n]) n++;
    char *o = malloc(n * 3 + 1), *q = o;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) *q++ = (char)c;
        else if (c < 0x800) { *q++ = (char)(0xC0 | c >> 6); *q++ = (char)(0x80 | (c & 63)); }
        else if (c < 0x10000) { *q++ = (char)(0xE0 | c >> 12); *q++ = (char)(0x80 | (c >> 6 & 63)); *q++ = (char)(0x80 | (c & 63)); }
        else { *q++ = (char)(0xF0 | c >> 18); *q++ = (char)(0x80 | (c >> 12 & 63)); *q++ = (char)(0x80 | (c >> 6 & 63)); *q++ = (char)(0x80 | (c & 63)); }
    }
    *q = 0;
    return o;
}

void DalvovikSetStrArray(int id, uint16_t **data, int len, int *result)
{
    int ok = 0;
    if (data && len > 0) {
        char **s = calloc(len, sizeof(char *));
        for (int i = 0; i < len; i++) s[i] = utf16_to_utf8(data[i]);
        if (id == STR_PATIENT_UPDATE || id == STR_PATIENT_INSERT) ok = records_store(id, s, len);
        else if (id == STR_PATIENT_DELETE) ok = records_delete(atol(s[0]));
        else if (id >= 600 && id < 664) { DalvovikSetStr(id, s[0], 0); ok = 1; }
        for (int i = 0; i < len; i++) free(s[i]);
        free(s);
    }
    if (result) *result = ok;
}
