/* Probe_API_Library stand-in: a plain stand-in for the wireless ultrasound probe and its SDK.
 * This file: the session (Initialize, Connect, StartScan, StopScan, Termination), the worker threads that
 * raise the system/info/scan callbacks, the mode switches and the probe's identity and status getters.
 * Initialize knows the probe from the network the PC joined (the WiFiScan stand-in's SSID). The FPGA
 * update: with STUB_PROBE_FPGA_UPDATE=1 in the environment the probe's FPGA image is out of date, so
 * Initialize raises ON_INITIALIZED_FPGA_SPI_TRIGGER (103), FPGA_SPI_Trigger starts the update and
 * FPGA_SPI_Progress climbs to 100 in FPGA_UPDATE_SEC seconds, after which the image is current. The
 * engineering page's register file; parameter 400 exports it to cfg/<probe type>/RegistersLog.txt. */
#define _GNU_SOURCE
#include "probe.h"
#include <dlfcn.h>
#include <errno.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

/* Until Initialize or Connect names another, the probe is the convex one. */
probe_t g_probe = { .lock = PTHREAD_MUTEX_INITIALIZER, .mode = MODE_B, .wifi_channel = 149, .real_id = 0x31,
                    .name = "C5-2 Convex", .unique_id = "0001" };

/* Listener.ParamSystemListener and Listener.ParamInfoListener */
typedef struct { int init_status, fpga_trigger_status, setting_percentage, system_error_status; } sys_param_t;
typedef struct { uint8_t button_status, new_gsensor, old_gsensor; int status, key_id; } info_param_t;

enum { EV_SYS, EV_INFO, EV_SCAN };
typedef struct { int kind; unsigned id; double due; int arg; } event_t;

#define EVQ 128
static event_t evq[EVQ];
static int evq_head, evq_len;
static pthread_mutex_t cb_lock = PTHREAD_MUTEX_INITIALIZER;   /* one callback at a time */
static pthread_cond_t ev_cond = PTHREAD_COND_INITIALIZER, scan_cond = PTHREAD_COND_INITIALIZER;
static pthread_t ev_thread, scan_thread;
static int threads_running, stopping;

double now_sec(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

/* Joins a folder given by the app (which may use Windows separators) and a file name. */
void path_join(char *out, size_t n, const char *dir, const char *name)
{
    snprintf(out, n, "%s%s%s", dir, (*dir && dir[strlen(dir) - 1] != '/') ? "/" : "", name);
}

static void set_dir(char *dst, const char *src)
{
    snprintf(dst, 512, "%s", (src && *src) ? src : ".");
    for (char *p = dst; *p; p++)
        if (*p == '\\') *p = '/';
}

static void queue_event(int kind, unsigned id, int delay_ms, int arg)
{
    pthread_mutex_lock(&g_probe.lock);
    if (evq_len < EVQ) {
        event_t *e = &evq[(evq_head + evq_len++) % EVQ];
        e->kind = kind; e->id = id; e->due = now_sec() + delay_ms / 1000.0; e->arg = arg;
        pthread_cond_broadcast(&ev_cond);
    }
    pthread_mutex_unlock(&g_probe.lock);
}

void queue_scan_event(unsigned id, int delay_ms, int ui_event_id) { queue_event(EV_SCAN, id, delay_ms, ui_event_id); }

static void deliver(const event_t *e)
{
    static sys_param_t sp;
    static info_param_t ip;
    static scan_param_t sc;
    pthread_mutex_lock(&g_probe.lock);
    probe_cb cb = e->kind == EV_SYS ? g_probe.cb_sys : e->kind == EV_INFO ? g_probe.cb_info : g_probe.cb_scan;
    int connected = g_probe.connected, scanning = g_probe.scanning, mode = g_probe.mode;
    pthread_mutex_unlock(&g_probe.lock);
    if (!cb) return;
    void *param;
    if (e->kind == EV_SYS) {
        memset(&sp, 0, sizeof sp);
        sp.init_status = e->id == 100 || e->id == 102 ? 1 : 0;
        sp.setting_percentage = 100;
        param = &sp;
    } else if (e->kind == EV_INFO) {
        memset(&ip, 0, sizeof ip);
        ip.key_id = e->arg;
        param = &ip;
    } else {
        image_fill_param(&sc);          /* the latest frame rides along with every scan event */
        sc.connection_status = connected;
        sc.scan_status = scanning;
        sc.mode = mode;
        sc.ui_event_done_id = e->arg;
        for (int i = 0; i < 22; i++) sc.status_flags[i] = true;
        param = &sc;
    }
    pthread_mutex_lock(&cb_lock);
    cb(param, e->id);
    pthread_mutex_unlock(&cb_lock);
}

static void *event_loop(void *unused)
{
    (void)unused;
    pthread_mutex_lock(&g_probe.lock);
    while (!stopping) {
        if (!evq_len) { pthread_cond_wait(&ev_cond, &g_probe.lock); continue; }
        event_t e = evq[evq_head];
        double wait = e.due - now_sec();
        if (wait > 0) {
            struct timespec ts;
            clock_gettime(CLOCK_REALTIME, &ts);
            double t = ts.tv_sec + ts.tv_nsec / 1e9 + wait;
            ts.tv_sec = (time_t)t; ts.tv_nsec = (long)((t - ts.tv_sec) * 1e9);
            pthread_cond_timedwait(&ev_cond, &g_probe.lock, &ts);
            continue;
        }
        evq_head = (evq_head + 1) % EVQ; evq_len--;
        pthread_mutex_unlock(&g_probe.lock);
        deliver(&e);
        pthread_mutex_lock(&g_probe.lock);
    }
    pthread_mutex_unlock(&g_probe.lock);
    return NULL;
}

/* Produces the live frames: event 405 every frame, and 406 as well in PW mode. */
static void *scan_loop(void *unused)
{
    (void)unused;
    static scan_param_t sc;
    double next = now_sec();
    pthread_mutex_lock(&g_probe.lock);
    while (!stopping) {
        if (!g_probe.scanning) {
            pthread_cond_wait(&scan_cond, &g_probe.lock);
            next = now_sec();
            continue;
        }
        int mode = g_probe.mode;
        double t = now_sec() - g_probe.start_time;
        pthread_mutex_unlock(&g_probe.lock);

        float fps = param_get(MODE_B, P_FRAME_RATE);
        if (fps < 5) fps = 5;
        if (fps > 30) fps = 30;
        image_render(t, &sc);
        sc.connection_status = 1; sc.scan_status = 1; sc.mode = mode;
        sc.frame_time = 1000.0f / fps;
        sc.color_prf = param_get(MODE_C, P_PRF);
        probe_cb cb;
        pthread_mutex_lock(&g_probe.lock);
        cb = g_probe.scanning && !stopping ? g_probe.cb_scan : NULL;
        pthread_mutex_unlock(&g_probe.lock);
        if (cb) {
            pthread_mutex_lock(&cb_lock);
            cb(&sc, 405);
            if (mode == MODE_PW) cb(&sc, 406);
            pthread_mutex_unlock(&cb_lock);
        }
        next += 1.0 / fps;
        double wait = next - now_sec();
        if (wait < 0) { next = now_sec(); wait = 0; }
        pthread_mutex_lock(&g_probe.lock);
        if (wait > 0 && !stopping) {
            struct timespec ts;
            clock_gettime(CLOCK_REALTIME, &ts);
            double d = ts.tv_sec + ts.tv_nsec / 1e9 + wait;
            ts.tv_sec = (time_t)d; ts.tv_nsec = (long)((d - ts.tv_sec) * 1e9);
            pthread_cond_timedwait(&scan_cond, &g_probe.lock, &ts);
        }
    }
    pthread_mutex_unlock(&g_probe.lock);
    return NULL;
}

static void stop_threads(void)
{
    if (!threads_running) return;
    pthread_mutex_lock(&g_probe.lock);
    stopping = 1;
    g_probe.scanning = 0;
    pthread_cond_broadcast(&ev_cond);
    pthread_cond_broadcast(&scan_cond);
    pthread_mutex_unlock(&g_probe.lock);
    if (!pthread_equal(pthread_self(), ev_thread)) pthread_join(ev_thread, NULL);
    if (!pthread_equal(pthread_self(), scan_thread)) pthread_join(scan_thread, NULL);
    threads_running = 0;
}

/* ---- session ---- */

#define FPGA_UPDATE_SEC 5.0
static int fpga_updated;
static double fpga_update_start;

/* Out of date while STUB_PROBE_FPGA_UPDATE=1 and no update has run to its end. */
static int fpga_outdated(void)
{
    const char *s = getenv("STUB_PROBE_FPGA_UPDATE");
    return s && !strcmp(s, "1") && !fpga_updated;
}

/* The SSID the WiFiScan stand-in (beside this library, loaded by the app) has joined; "" without it. */
static void joined_ssid(char *out, size_t n)
{
    Dl_info self;
    char path[600];
    *out = 0;
    if (!dladdr((void *)joined_ssid, &self) || !self.dli_fname) return;
    const char *slash = strrchr(self.dli_fname, '/');
    snprintf(path, sizeof path, "%.*slibWiFiScan.so", slash ? (int)(slash - self.dli_fname + 1) : 0, self.dli_fname);
    void *wifi = dlopen(path, RTLD_LAZY | RTLD_NOLOAD);
    if (!wifi) return;
    char *(*get)(void) = (char *(*)(void))dlsym(wifi, "GetCurrConnectedWiFiSSID");
    if (get) snprintf(out, n, "%s", get());
    dlclose(wifi);
}

static void select_probe(const char *ssid, int probe_type);

void Initialize(const char *dir, const char *user_dir, void *sys_cb, void *info_cb, void *scan_cb)
{
    char ssid[100];
    joined_ssid(ssid, sizeof ssid);
    pthread_mutex_lock(&g_probe.lock);
    int again = g_probe.initialized;
    if (*ssid) select_probe(ssid, 0);          /* the probe is the one whose network the PC joined */
    set_dir(g_probe.work_dir, dir);
    set_dir(g_probe.user_dir, (user_dir && *user_dir) ? user_dir : dir);
    g_probe.cb_sys = (probe_cb)sys_cb;
    g_probe.cb_info = (probe_cb)info_cb;
    g_probe.cb_scan = (probe_cb)scan_cb;
    g_probe.initialized = 1;
    pthread_mutex_unlock(&g_probe.lock);
    if (!threads_running) {
        stopping = 0;
        evq_head = evq_len = 0;
        pthread_create(&ev_thread, NULL, event_loop, NULL);
        pthread_create(&scan_thread, NULL, scan_loop, NULL);
        threads_running = 1;
    }
    queue_event(EV_SYS, fpga_outdated() ? 103 : again ? 102 : 100, 50, 0);
}

static void select_probe(const char *ssid, int probe_type)
{
    /* The SSID reads NAME-MODEL-SERIAL; a model starting with 'L' is the linear probe. */
    const char *model = ssid ? strchr(ssid, '-') : NULL;
    int linear = model ? (model[1] == 'L' || model[1] == 'l') : (probe_type == 0x61);
    const char *serial = model ? strchr(model + 1, '-') : NULL;
    snprintf(g_probe.ssid, sizeof g_probe.ssid, "%s", ssid ? ssid : "");
    g_probe.linear = linear;
    g_probe.real_id = linear ? 0x61 : 0x31;
    snprintf(g_probe.name, sizeof g_probe.name, "%s", linear ? "L7-4 Linear" : "C5-2 Convex");
    snprintf(g_probe.unique_id, sizeof g_probe.unique_id, "%s", serial && serial[1] ? serial + 1 : "0001");
}

int Connect(const char *ip, const char *port1, const char *port2, int fd, uint8_t usage, int product_test,
            int probe_type, int force_channel, int force_channel_5g, const char *ssid, int gateway,
            int enable_5g_prompt)
{
    (void)ip; (void)port1; (void)port2; (void)fd; (void)usage; (void)product_test; (void)gateway;
    (void)enable_5g_prompt;
    pthread_mutex_lock(&g_probe.lock);
    if (!g_probe.initialized) {
        pthread_mutex_unlock(&g_probe.lock);
        return 0;
    }
    select_probe(ssid, probe_type);
    if (force_channel_5g > 0) g_probe.wifi_channel = force_channel_5g;
    else if (force_channel > 0) g_probe.wifi_channel = force_channel;
    g_probe.mode = MODE_B;
    g_probe.mirror = false;
    g_probe.connected = 1;
    g_probe.scanning = 0;
    g_probe.start_time = now_sec();
    pthread_mutex_unlock(&g_probe.lock);
    params_reset();
    image_reset();
    queue_event(EV_SCAN, 401, 300, 0);
    return 1;
}

void ExeReConnect(void *p, int mode_recovery)
{
    (void)p; (void)mode_recovery;
    param_set(MODE_B, S_RECONNECT_OK, g_probe.connected ? 1.0f : 0.0f);
    queue_event(EV_SCAN, 457, 300, 0);
}

void StartScan(void)
{
    pthread_mutex_lock(&g_probe.lock);
    int ok = g_probe.connected;
    if (ok) {
        g_probe.scanning = 1;
        pthread_cond_broadcast(&scan_cond);
    }
    pthread_mutex_unlock(&g_probe.lock);
    queue_event(EV_SCAN, ok ? 402 : 403, 0, 0);
}

void StopScan(void)
{
    pthread_mutex_lock(&g_probe.lock);
    int was = g_probe.scanning;
    g_probe.scanning = 0;
    pthread_mutex_unlock(&g_probe.lock);
    if (was) queue_event(EV_SCAN, 404, 0, 0);
}

void Termination(void)
{
    stop_threads();
    pthread_mutex_lock(&g_probe.lock);
    g_probe.cb_sys = g_probe.cb_info = g_probe.cb_scan = NULL;
    g_probe.initialized = g_probe.connected = g_probe.scanning = 0;
    evq_len = 0;
    pthread_mutex_unlock(&g_probe.lock);
}

/* ---- modes ---- */

int GetMode(void)
{
    pthread_mutex_lock(&g_probe.lock);
    int m = g_probe.connected ? g_probe.mode : MODE_B;
    pthread_mutex_unlock(&g_probe.lock);
    return m;
}

static void switch_mode(int mode)
{
    pthread_mutex_lock(&g_probe.lock);
    int ok = g_probe.connected;
    if (ok) g_probe.mode = mode;
    pthread_mutex_unlock(&g_probe.lock);
    if (!ok) {
        queue_event(EV_SCAN, 408, 0, 0);
        return;
    }
    image_restart_strips();
    queue_event(EV_SCAN, 407, 0, 0);
    if (mode == MODE_C || mode == MODE_PD) queue_scan_event(461, 30, 0);   /* its colour map takes effect */
}

void SwitchToBMode(void) { switch_mode(MODE_B); }
void SwitchToMMode(void) { switch_mode(MODE_M); }
void SwitchToCMode(void) { switch_mode(MODE_C); }
void SwitchToPDMode(void) { switch_mode(MODE_PD); }
void SwitchToPWMode(int duplex) { param_set(MODE_PW, P_PW_DUPLEX_LOCATION, duplex ? 1.0f : 0.0f); switch_mode(MODE_PW); }

/* ---- presets as the probe applies them ---- */

void SetPresetById(int id)
{
    preset_apply(id);
    image_update_geometry();
    queue_event(EV_SCAN, 455, 150, 0);
}

/* ---- identity and status ---- */

int GetProbeType(void) { return g_probe.real_id; }
int GetProbeRealId(void) { return g_probe.real_id; }
char *GetProbeAPIVersion(void) { static char v[] = "1.0.0-standin"; return v; }
char *GetProbeUniqueID(void) { return g_probe.unique_id; }
int GetFpgaRev(void) { return 0x0325; }
int FPGA_SPI_Update_FPGA_Rev(void) { return GetFpgaRev(); }
int FPGA_SPI_Trigger(void) { if (fpga_outdated()) fpga_update_start = now_sec(); return 0; }

int FPGA_SPI_Progress(void)
{
    if (!fpga_outdated()) return 100;           /* the image is current */
    if (fpga_update_start <= 0) return 0;
    int p = (int)((now_sec() - fpga_update_start) / FPGA_UPDATE_SEC * 100);
    if (p < 100) return p;
    fpga_updated = 1;
    return 100;
}
bool FPGA_SPI_Check_Golden_Loaded(void) { return true; }
bool GetMissingGoldenImage(void) { return false; }
bool GetDoNotFPGAUpgrade(void) { return g_probe.do_not_upgrade; }
void SetDoNotFPGAUpgrade(bool v) { g_probe.do_not_upgrade = v; }
uint32_t GetVendorID(void) { return 0xF055; }
uint32_t GetProductID(void) { return (uint32_t)g_probe.real_id; }
uint32_t GetSpeciesID(void) { return 1; }
uint32_t GetBoardID(void) { return 2; }

static uint64_t hash64(const char *s)
{
    uint64_t h = 1469598103934665603ULL;
    while (*s) h = (h ^ (uint8_t)*s++) * 1099511628211ULL;
    return h;
}
uint64_t GetFPGAID(void) { return hash64(g_probe.unique_id) >> 8; }
uint64_t GetSHA256ID(void) { return hash64(g_probe.ssid); }

/* The battery runs down slowly while connected; 0..100 percent, -1 without a probe. */
int GetBatteryLevel(void)
{
    if (!g_probe.connected) return -1;
    int level = 90 - (int)((now_sec() - g_probe.start_time) / 180.0);
    return level < 20 ? 20 : level;
}
uint16_t GetBurninigVbat(void) { return (uint16_t)(3600 + 6 * (GetBatteryLevel() < 0 ? 0 : GetBatteryLevel())); }
int32_t GetGaugeSOH(void) { return 98; }

/* The caller reads the pointer value itself as degrees Celsius. */
void *GetTemperature(void)
{
    if (!g_probe.connected) return (void *)(intptr_t)25;
    double minutes = (now_sec() - g_probe.start_time) / 60.0;
    return (void *)(intptr_t)(int)(30 + 8 * (1 - exp(-minutes / 10)));
}

int GetWiFiGeneration(void) { return 2; }
int GetWiFiVersion(void) { return 2; }
int GetWiFiChannel(void) { return g_probe.wifi_channel; }
bool SetWiFiChannel(int channel) { if (channel <= 0) return false; g_probe.wifi_channel = channel; return true; }
bool AllowSetWiFiChannel(void) { return true; }

/* Register access of the engineering page: a small register file. */
static int regs[4096];
int GetRegData(int adr, int len) { (void)len; return adr >= 0 && adr < 4096 ? regs[adr] : 0; }
bool SetRegData(int adr, int len, int value) { (void)len; if (adr < 0 || adr >= 4096) return false; regs[adr] = value; return true; }

/* Parameter 400: the table to cfg/<probe type in hex>/RegistersLog.txt under the working folder, an
 * address and its value a line. */
void regs_export(void)
{
    char path[64];
    mkdir("cfg", 0777);
    snprintf(path, sizeof path, "cfg/%X", g_probe.real_id);
    mkdir(path, 0777);
    snprintf(path, sizeof path, "cfg/%X/RegistersLog.txt", g_probe.real_id);
    FILE *f = fopen(path, "w");
    if (!f) return;
    for (int adr = 0; adr < 4096; adr++) fprintf(f, "0x%04X 0x%04X\n", adr, regs[adr]);
    fclose(f);
}

/* Licence checks stay in force: no licence is ever available. */
bool GetSoftwareLicenceAvailable(int which) { (void)which; return false; }

bool IsDBNeedUpdate(void) { return false; }
int GetDBVersionCode(void) { return 1; }

void SetUIResolution(int width, int height)
{
    pthread_mutex_lock(&g_probe.lock);
    g_probe.ui_w = width > UI_MAX ? UI_MAX : width;
    g_probe.ui_h = height > UI_MAX ? UI_MAX : height;
    pthread_mutex_unlock(&g_probe.lock);
}
int GetUIResolution(int id) { return id == 0 ? g_probe.ui_w : g_probe.ui_h; }

void GetProbeProperty_Ex(void *out)
{
    struct {
        int probe_id; float pitch; int element; double width, angle, r;
        float tx_fs, rx_fs, shift_rx_freq, sound_speed; int z_num;
        float max_flow_speed, color_prf_khz, tx_freq, rx_freq;
        int is_phase_array, is_big_angle, is_linear, is_convex, is_micro_convex, is_endo;
        int channel_num, b_rx_sparse, c_rx_sparse, m_rx_sparse, pw_rx_sparse, persistence_type, tri_type,
            c_post_proc_type, wall_filter_type, image_type, default_app_id, biopsy_enable;
    } p;
    memset(&p, 0, sizeof p);
    geometry_t g = g_probe.geo;
    p.probe_id = g_probe.real_id;
    p.element = g.elements;
    p.pitch = g_probe.linear ? 0.3f : 0.48f;
    p.width = g_probe.linear ? 38.4 : 2 * g.radius_mm * sin(g.theta);
    p.angle = g_probe.linear ? 0 : 2 * g.theta * 180 / M_PI;
    p.r = g.radius_mm;
    p.tx_fs = p.rx_fs = 40;
    p.sound_speed = 1540;
    p.z_num = LINE_ROWS;
    p.max_flow_speed = color_nyquist_cm_s();
    p.color_prf_khz = param_get(MODE_C, P_PRF);
    p.tx_freq = p.rx_freq = param_get(MODE_B, P_FREQ);
    p.is_linear = g_probe.linear;
    p.is_convex = !g_probe.linear;
    p.channel_num = 64;
    p.b_rx_sparse = p.c_rx_sparse = p.m_rx_sparse = p.pw_rx_sparse = 1;
    p.default_app_id = preset_find(-1) ? preset_find(-1)->part_id : 0;
    memcpy(out, &p, sizeof p);
}

bool GetMirrorBmode2(void) { return g_probe.mirror; }
bool SetMirrorBmode2(bool on) { g_probe.mirror = on; return true; }
