/* Probe_API_Library stand-in: a plain stand-in for the wireless ultrasound probe and its SDK, so that the
 * program runs on Linux without the device. STUB_PROBE_FPGA_UPDATE=1 in the environment makes the probe's
 * FPGA image out of date until an update has run (probe_core.c). Shared declarations of the files in this
 * folder. */
#ifndef PROBE_STANDIN_H
#define PROBE_STANDIN_H

#include <pthread.h>
#include <stdbool.h>
#include <stdint.h>

/* Listener.EnumMode */
enum { MODE_B, MODE_M, MODE_C, MODE_PW, MODE_PD, MODE_COUNT = 12 };

/* Ids of Listener.ParamId the stand-in gives a meaning to */
enum {
    P_FREQ = 0, P_FREQ_THI = 1, P_DEPTH = 3, P_ENHANCE = 4, P_DR = 5, P_GRAY_MAP = 6, P_GAIN = 7, P_PRF = 10,
    P_FRAME_RATE = 13, P_PERSISTENCE = 15, P_COLOR_ANGLE = 16, P_FOCUS_METHOD = 24, P_VOLTAGE = 25,
    P_GATE_NUM = 29, P_GATE_ANGLE = 31, P_DECIMATION = 32, P_VTI_ENV = 35, P_VTI_POINT = 36, P_PW_WIDTH = 37,
    P_PW_SWEEP = 38, P_SPATIAL_COMPOUND = 39, P_NEEDLE = 41, P_MULTI_FOCUS = 49, P_MULTI_FOCUS_POINT = 50,
    P_AUTO_IQ = 51, P_PW_DUPLEX_LOCATION = 52, P_VIEW_EXT = 53, P_VIEW_EXT_MAX_DEPTH = 55, P_TGC = 58,
    P_TGC_DEFAULT = 59, P_SCI_ANGLE = 80, P_M_SCANLINE = 84, P_SCI_MAX_DEPTH = 85,
    S_PROBE_ANGLE = 201, S_COLOR_MAP = 202, S_FREEZE_TIMER = 203, S_FEATURES = 214, S_RECONNECT = 215,
    S_RECONNECT_OK = 216, S_UPSIDE_DOWN = 217, S_CH_24G = 221, S_CH_5G = 222, S_MI = 225, S_TI = 226,
    X_MEDIA_BUF_NUM = 102, X_THI_INDEX = 104, X_MODALITY = 107, X_REGISTERS_LOG = 400,
    S_IS_DUAL = 241, S_DEFAULT_SETTING_ID = 242, S_DEFAULT_PRESET_ID = 243, S_MAX_CUSTOM_PRESET = 249,
    S_ELASTO_BAR = 256, S_IS_LINEAR = 266, S_IS_CONVEX = 267, S_SUPPORT_THI = 271, S_USING_PRESET = 276,
    S_SELFTEST_START = 279, S_SELFTEST_PROGRESS = 280, S_SELFTEST_STATUS = 281, S_FREEZE_READY = 287,
    STR_WORK_DIR = 600, STR_DB_DIR = 601, STR_DB_UTF8_DIR = 602, STR_PATIENT_MAX_ID = 603,
    STR_PATIENT_QUERY = 604, STR_PATIENT_UPDATE = 605, STR_PATIENT_INSERT = 606, STR_PATIENT_DELETE = 607,
    STR_PATIENT_TOTAL = 608, STR_PATIENT_LIMIT_OFFSET = 609, STR_PROBE_NAME = 610, STR_PROBE_NAME_HEAD1 = 620,
    STR_PROBE_NAME_HEAD2 = 621, STR_PRODUCT_NAME = 628, STR_PRESET_MEASUREMENT = 629, STR_PRESET_AI = 630,
    STR_PRESET_SPECIAL_MODE = 631, STR_PRESET_BODYMARK = 632, STR_PRESET_ANNOTATION = 634,
    STR_PROBE_UNIQUE_ID = 636, NPARAM = 700
};

#define PATIENT_FIELDS 41
#define CINE_BYTES_MAX (96 * 1024 * 1024)
#define FULL_MAX 1024                 /* full-resolution frames are at most FULL_MAX x FULL_MAX */
#define UI_MAX 2048                   /* UI-resolution frames are at most UI_MAX x UI_MAX */
#define LINE_ROWS 512                 /* rows of the M and PW strips */
#define M_WIDTH 640
#define PW_WIDTH_MAX 4096
#define PW_HISTORY 8192

typedef void (*probe_cb)(void *param, unsigned int event_id);

/* Listener.ParamScanListener, 64-bit layout */
typedef struct {
    uint8_t *display; int width, height;
    uint8_t *display_ui; int width_ui, height_ui;
    uint8_t *raw_b, *raw_c;
    void *motion_data[24];
    void *bug_message, *fi_data, *fq_data;
    int gate_pw, ensemble_pw;
    float color_prf, frame_time;
    int connection_status, scan_status, mode, ui_event_done_id;
    bool status_flags[22];
} scan_param_t;

/* Scan geometry of the current frame; all lengths in pixels of the full-resolution frame unless named */
typedef struct {
    int linear, width, height, elements;
    float depth_cm, px_per_cm, radius_mm, r_px, theta, origin_x, origin_y, width_cm;
} geometry_t;

typedef struct {
    pthread_mutex_t lock;
    char work_dir[512], user_dir[512];
    probe_cb cb_sys, cb_info, cb_scan;
    int initialized, connected, scanning, mode;
    int linear, real_id;                      /* which of the two probes is connected */
    char ssid[100], name[32], unique_id[32];
    bool mirror, do_not_upgrade;
    int wifi_channel, ui_w, ui_h;
    double start_time, selftest_start;
    geometry_t geo;
} probe_t;

extern probe_t g_probe;

/* probe_core.c */
double now_sec(void);
void queue_scan_event(unsigned id, int delay_ms, int ui_event_id);
void path_join(char *out, size_t n, const char *dir, const char *name);
int GetMode(void);
void regs_export(void);

/* probe_image.c */
void image_reset(void);
void image_update_geometry(void);
void image_render(double t, scan_param_t *out);
void image_fill_param(scan_param_t *out);
void image_restart_strips(void);
float pw_nyquist_cm_s(void);
float color_nyquist_cm_s(void);
int cine_count(void);

/* probe_params.c */
void params_reset(void);
float param_get(int mode, int id);
void param_set(int mode, int id, float v);
int param_array(int mode, int id, float *out, int cap);
void preset_apply(int setting_id);

/* probe_store.c */
typedef struct {
    int part_id, probe_id, setting_id, depth_status;
    char title[64], icon[64];
    float depth, gain;
    int base_part;                            /* a user preset: the built-in preset it was made from */
    const char *measure, *ai, *special, *group;
} preset_t;
int presets_list(preset_t *out, int cap);
const preset_t *preset_find(int setting_or_part_id);
int preset_insert(int sid, const char *title, const char *icon);
bool preset_delete(int sid);
int preset_next_custom_id(void);
char **answer_strings(int n);
char **records_query(int str_id, int data_id, int *count);
bool records_store(int str_id, char **fields, int n);
bool records_delete(long id);
long records_total(void);
long records_max_id(void);

/* probe_dicom.c (nothing shared) */

#endif
