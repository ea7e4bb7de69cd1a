/* Probe_API_Library stand-in: a plain stand-in for the wireless ultrasound probe and its SDK.
 * This file: the computed images. A small tissue scene (speckle, layers, a cyst, vessels that pulse with
 * a heart beat of 72/min, breathing) is scanned with the geometry of the connected probe: B frames as a
 * grey sector (convex) or rectangle (linear), the colour box of C and PD mode over it, the scrolling M
 * strip, the PW spectrum and its Doppler sound, and the cine buffer of the last frames. */
#include "probe.h"
#include <math.h>
#include <stdlib.h>
#include <string.h>

#define HEART_PERIOD (60.0 / 72.0)
#define LUT_UNIT 500.0f                 /* LUT positions are in 1/500 cm */
#define INVALID 0xFFFF

typedef struct { int16_t x, z; uint16_t d, ix, iz; } lut_t;      /* x, z in LUT_UNIT; d in 1/100 cm */

static pthread_mutex_t img_lock = PTHREAD_MUTEX_INITIALIZER;
static lut_t *lut;
static uint8_t *spk, *noise, *grey, *full, *ui, *m_img, *pw_hist, *pw_img, *pw_env_img;
static float *pw_env;
static int lut_dirty = 1, lut_w, lut_h, frame_w, frame_h, ui_w, ui_h, have_frame;
static float lut_freq;
static long pw_count;                           /* columns ever added since the PW sweep started */
static double m_acc, pw_acc, last_t = -1, fps_measured = 20;
static float pw_scanline = 0.5f, pw_depth = 0.5f, focus_pct = 0.5f, color_init_pct;
static int pw_baseline = 50, pw_reverse, pw_env_line;
static float roi_lin[5], roi_cvx[4];             /* x1, y1, x2, y2, tan / r1, r2, th1, th2 */
static int roi_lin_set, roi_cvx_set;
static uint8_t *audio_buf;
static double audio_t = -1, audio_phase[8];

typedef struct { uint8_t *pix; int w, h; } cine_t;
static cine_t *cine;
static int cine_cap, cine_head, cine_len;

/* ---- scene ---- */

typedef struct { double t; float breath, pulse; int linear; } scene_t;
typedef struct { float e, vel, rel, slope; int vessel; } tissue_t;

static float sq(float v) { return v * v; }
static float gauss(float v) { return v > 4 || v < -4 ? 0 : expf(-v * v); }

static float pulse_at(double t)
{
    float ph = (float)fmod(t / HEART_PERIOD, 1.0);
    return expf(-sq((ph - 0.1f) / 0.05f)) + 0.35f * expf(-sq((ph - 0.32f) / 0.06f));
}

static void make_scene(scene_t *s, double t)
{
    s->t = t;
    s->breath = (float)(0.25 * sin(2 * M_PI * t / 4.5));
    s->pulse = pulse_at(t);
    s->linear = g_probe.linear;
}

/* A straight vessel of slope s through (0, z0): is (x, z) inside, and how fast does blood flow there? */
static int tube(tissue_t *o, float x, float z, float z0, float slope, float r, float vmax, float wall_e)
{
    float d = fabsf(z - (z0 + slope * x)) / sqrtf(1 + slope * slope);
    if (d < r) {
        o->e = 0.03f;
        o->vessel = 1;
        o->rel = d / r;
        o->vel = vmax * (1 - o->rel * o->rel);
        o->slope = slope;
        return 1;
    }
    if (d < r + 0.07f) o->e += wall_e;
    return 0;
}

/* Echogenicity (about 0..1.6) of the point x cm right of the probe centre and z cm below its skin. */
static void tissue(const scene_t *s, float x, float z, tissue_t *o)
{
    o->vessel = 0; o->vel = 0; o->rel = 0; o->slope = 0;
    if (s->linear) {
        z -= 0.04f * s->breath;
        if (z < 0.08f) { o->e = 1.1f; return; }
        if (z < 0.55f) o->e = 0.28f + 0.1f * sinf(x * 7) * sinf(z * 9);
        else if (z < 2.6f) o->e = 0.45f + 0.25f * sinf(z * 28 + 0.8f * sinf(x * 1.7f));
        else o->e = 0.4f + 0.08f * sinf(x * 3 + z * 2);
        o->e += 0.7f * gauss((z - 0.55f) / 0.03f) + 0.6f * gauss((z - 2.6f) / 0.04f);
        float zb = 3.3f + 0.15f * sinf(x * 0.9f);
        if (fabsf(z - zb) < 0.06f) { o->e = 1.6f; return; }
        if (z > zb) { o->e = 0.04f; return; }
        if (tube(o, x, z, 2.0f, 0.25f, 0.25f * (1 + 0.1f * s->pulse), -(15 + 55 * s->pulse), 0.9f)) return;
        tube(o, x, z, 1.1f, -0.3f, 0.15f * (1 + 0.05f * s->breath), -12, 0.4f);
        return;
    }
    z -= s->breath;
    o->e = z < 1.4f ? 0.33f : 0.5f + 0.07f * sinf(x * 1.3f + z * 0.7f);
    o->e += 0.7f * gauss((z - 1.4f) / 0.05f) + 0.5f * gauss((z - 2.1f) / 0.06f);
    float zd = 12.5f + 0.012f * x * x;
    if (z > zd) o->e = 0.22f + 0.06f * sinf(x * 2 + z * 3);
    o->e += 1.0f * gauss((z - zd) / 0.12f);
    float ex = (x + 2.2f) / 1.6f, ez = (z - 5.5f) / 0.9f, rr = ex * ex + ez * ez;
    if (rr < 1) { o->e = 0.03f; return; }
    if (rr < 1.15f) o->e += 0.5f;
    else if (fabsf(ex) < 1 && ez > 0) o->e *= 1 + 0.3f * (1 - ex * ex);     /* posterior enhancement */
    tube(o, x, z, 8.0f, 0.35f, 0.55f * (1 + 0.06f * s->pulse), -(25 + 45 * s->pulse), 0.8f);
}

/* ---- colour maps: entry i as A, R, G, B (also the kernel's colour map arrays) ---- */

void colormap(int kind, int gray_map, int i, float out[4])
{
    float v = i / 255.0f, r, g, b;
    out[0] = 255;
    if (kind == MODE_C) {                       /* velocity: blue away from, red towards the probe */
        float u = (i - 127.5f) / 127.5f, a = fabsf(u);
        r = u > 0 ? 60 + 195 * a : 0;
        b = u < 0 ? 60 + 195 * a : 0;
        g = 90 * a * a;
        if (a < 0.02f) r = g = b = 0;
    } else if (kind == MODE_PD) {               /* power: dark red to yellow */
        r = fminf(255, 40 + 260 * v);
        g = fmaxf(0, 300 * v - 90);
        b = fmaxf(0, 400 * v - 300);
    } else if (kind == -1) {                    /* elastography: blue (hard) to red (soft) */
        r = 255 * fminf(1, fmaxf(0, 2 * v - 0.5f));
        g = 255 * (1 - fabsf(2 * v - 1));
        b = 255 * fminf(1, fmaxf(0, 1.5f - 2 * v));
    } else {                                    /* grey maps: curves and tints */
        static const float gamma[8] = { 1.3f, 1.15f, 1.0f, 0.9f, 0.8f, 1.0f, 1.0f, 1.0f };
        static const float tint[8][3] = { {1,1,1}, {1,1,1}, {1,1,1}, {1,1,1}, {1,1,1},
                                          {1,0.93f,0.8f}, {0.85f,0.95f,1}, {0.9f,1,0.9f} };
        int k = gray_map < 0 || gray_map > 7 ? 2 : gray_map;
        float y = 255 * powf(v, gamma[k]);
        r = y * tint[k][0]; g = y * tint[k][1]; b = y * tint[k][2];
    }
    out[1] = r; out[2] = g; out[3] = b;
}

/* ---- geometry ---- */

static void compute_geometry(geometry_t *g, int linear, float depth)
{
    const float h0 = 560;
    memset(g, 0, sizeof *g);
    g->linear = linear;
    g->depth_cm = depth;
    g->elements = 128;
    if (linear) {
        g->width_cm = 3.84f;
        g->px_per_cm = h0 / depth;
        if (g->width_cm * g->px_per_cm > FULL_MAX) g->px_per_cm = FULL_MAX / g->width_cm;
        g->width = (int)lroundf(g->width_cm * g->px_per_cm);
        g->height = (int)lroundf(depth * g->px_per_cm);
        g->origin_x = g->width / 2.0f;
    } else {
        g->radius_mm = 60;
        g->theta = (float)(M_PI / 6);
        float rcm = g->radius_mm / 10, arc = rcm * (1 - cosf(g->theta));
        g->px_per_cm = h0 / (depth + arc);
        float w = 2 * (depth + arc + rcm * cosf(g->theta)) * g->px_per_cm * sinf(g->theta);
        if (w > FULL_MAX) g->px_per_cm *= FULL_MAX / w;
        g->r_px = rcm * g->px_per_cm;
        g->height = (int)lroundf((depth + arc) * g->px_per_cm);
        float max_r = g->height + g->r_px * cosf(g->theta);
        g->width = (int)lroundf(2 * max_r * sinf(g->theta));
        g->width_cm = g->width / g->px_per_cm;
        g->origin_x = g->width / 2.0f;
        g->origin_y = -g->r_px * cosf(g->theta);
    }
}

void image_update_geometry(void)
{
    float depth = param_get(MODE_B, P_DEPTH);
    pthread_mutex_lock(&img_lock);
    geometry_t g;
    compute_geometry(&g, g_probe.linear, depth > 0 ? depth : 4);
    pthread_mutex_lock(&g_probe.lock);
    int changed = g.width != g_probe.geo.width || g.height != g_probe.geo.height || g.linear != g_probe.geo.linear;
    g_probe.geo = g;
    pthread_mutex_unlock(&g_probe.lock);
    if (changed) cine_len = 0;                   /* the cine holds frames of one geometry only */
    lut_dirty = 1;
    pthread_mutex_unlock(&img_lock);
}

static void build_lut(const geometry_t *g, float freq)
{
    float gx = LUT_UNIT * 0.3f / freq, gz = LUT_UNIT * 0.09f / freq;     /* speckle grain */
    for (int y = 0; y < g->height; y++)
        for (int x = 0; x < g->width; x++) {
            lut_t *l = &lut[y * g->width + x];
            float X, Z, d;
            if (g->linear) {
                X = (x + 0.5f - g->origin_x) / g->px_per_cm;
                Z = d = (y + 0.5f) / g->px_per_cm;
            } else {
                float dx = x + 0.5f - g->origin_x, dy = y + 0.5f - g->origin_y, r = sqrtf(dx * dx + dy * dy);
                if (r < g->r_px || fabsf(atan2f(dx, dy)) > g->theta || r > g->height - g->origin_y) {
                    l->d = INVALID;
                    continue;
                }
                X = dx / g->px_per_cm;
                Z = dy / g->px_per_cm - g->radius_mm / 10;
                d = (r - g->r_px) / g->px_per_cm;
            }
            l->x = (int16_t)(X * LUT_UNIT);
            l->z = (int16_t)(Z * LUT_UNIT);
            l->d = (uint16_t)(d * 100);
            l->ix = (uint16_t)((int)((X + 40) * LUT_UNIT / gx) & 1023);
            l->iz = (uint16_t)((int)((Z + 40) * LUT_UNIT / gz) & 1023);
        }
    lut_w = g->width; lut_h = g->height; lut_freq = freq; lut_dirty = 0;
}

static uint64_t rng = 0x9E3779B97F4A7C15ULL;
static uint32_t xorshift(void)                  /* splitmix64 */
{
    uint64_t z = (rng += 0x9E3779B97F4A7C15ULL);
    z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9ULL;
    z = (z ^ (z >> 27)) * 0x94D049BB133111EBULL;
    return (uint32_t)((z ^ (z >> 31)) >> 16);
}
static float frand(void) { return (xorshift() & 0xFFFFFF) / 16777216.0f; }

static void alloc_buffers(void)
{
    if (spk) return;
    lut = malloc(sizeof(lut_t) * FULL_MAX * FULL_MAX);
    spk = malloc(1024 * 1024);
    noise = malloc(65536 + 4096);
    grey = calloc(FULL_MAX * FULL_MAX, 1);
    full = calloc(FULL_MAX * FULL_MAX, 4);
    ui = calloc((size_t)UI_MAX * UI_MAX, 4);
    m_img = calloc(M_WIDTH * LINE_ROWS, 4);
    pw_hist = calloc((size_t)PW_HISTORY * LINE_ROWS, 1);
    pw_env = calloc(PW_HISTORY, sizeof(float));
    pw_img = calloc((size_t)PW_WIDTH_MAX * LINE_ROWS, 4);
    pw_env_img = calloc((size_t)PW_WIDTH_MAX * LINE_ROWS, 4);
    /* Rayleigh-distributed speckle, smoothed sideways */
    float *tmp = malloc(sizeof(float) * 1024 * 1024);
    for (int i = 0; i < 1024 * 1024; i++) tmp[i] = sqrtf(-2 * logf(1e-6f + frand()));
    for (int i = 0; i < 1024 * 1024; i++) {
        float v = (tmp[i] * 2 + tmp[(i & ~1023) | ((i + 1) & 1023)] + tmp[(i & ~1023) | ((i - 1) & 1023)]) / 4;
        spk[i] = (uint8_t)fminf(255, v * 80);
    }
    free(tmp);
    for (int i = 0; i < 65536 + 4096; i++) noise[i] = (uint8_t)(xorshift() % 17);
}

void image_reset(void)
{
    pthread_mutex_lock(&img_lock);
    alloc_buffers();
    cine_len = 0; cine_head = 0;
    have_frame = 0; last_t = -1;
    roi_lin_set = roi_cvx_set = 0;
    pw_scanline = 0.5f; pw_depth = 0.5f; pw_baseline = 50; pw_reverse = 0; pw_env_line = 0;
    pthread_mutex_unlock(&img_lock);
    image_update_geometry();
    image_restart_strips();
    pthread_mutex_lock(&img_lock);
    frame_w = ui_w = g_probe.geo.width;
    frame_h = ui_h = g_probe.geo.height;
    memset(full, 0, (size_t)frame_w * frame_h * 4);
    for (int i = 0; i < frame_w * frame_h; i++) full[i * 4 + 3] = 255;
    memcpy(ui, full, (size_t)frame_w * frame_h * 4);
    pthread_mutex_unlock(&img_lock);
}

/* ---- per-frame tables ---- */

typedef struct {
    float frow[4096];                 /* gain, TGC and attenuation per 1/100 cm of depth */
    uint8_t comp[4096];               /* log compression for the dynamic range */
    uint8_t pal[256][4];              /* grey map, BGRA */
    uint8_t cpal[256][4];             /* colour map of the mode, BGRA */
} tables_t;

static void make_tables(tables_t *tb, int mode, float depth)
{
    float gain = param_get(mode == MODE_M ? MODE_M : MODE_B, P_GAIN);
    float dr = param_get(MODE_B, P_DR), freq = param_get(MODE_B, P_FREQ), tgc[16];
    int ntgc = param_array(MODE_B, P_TGC, tgc, 16);
    if (dr < 10) dr = 10;
    float g = powf(10, (gain - 30) / 20);
    for (int i = 0; i < 4096; i++) {
        float d = i / 100.0f, tg = 0;
        if (ntgc > 1) {
            float k = fminf(d / depth, 1) * (ntgc - 1);
            int k0 = (int)k;
            tg = k0 >= ntgc - 1 ? tgc[ntgc - 1] : tgc[k0] + (k - k0) * (tgc[k0 + 1] - tgc[k0]);
        }
        tb->frow[i] = g * powf(10, tg / 40) * expf(-0.012f * freq * d);
    }
    for (int q = 0; q < 4096; q++) {
        float a = (q + 0.5f) / 512;
        float v = 255 * (1 + 20 * log10f(a / 2) / (dr * 0.6f));
        tb->comp[q] = (uint8_t)fminf(255, fmaxf(0, v));
    }
    int gm = (int)param_get(mode, P_GRAY_MAP);
    for (int i = 0; i < 256; i++) {
        float c[4];
        colormap(MODE_B, gm, i, c);
        tb->pal[i][0] = (uint8_t)c[3]; tb->pal[i][1] = (uint8_t)c[2]; tb->pal[i][2] = (uint8_t)c[1]; tb->pal[i][3] = 255;
        colormap(mode == MODE_PD ? MODE_PD : MODE_C, gm, i, c);
        tb->cpal[i][0] = (uint8_t)c[3]; tb->cpal[i][1] = (uint8_t)c[2]; tb->cpal[i][2] = (uint8_t)c[1]; tb->cpal[i][3] = 255;
    }
}

static int echo(const tables_t *tb, float e, int spkv, int d)
{
    int q = (int)(e * spkv / 80.0f * tb->frow[d < 4096 ? d : 4095] * 512);
    return tb->comp[q < 0 ? 0 : q > 4095 ? 4095 : q];
}

/* Is the output pixel (x, y) inside the colour box set by the app (or the default box)? */
static int in_roi(const geometry_t *g, int x, int y)
{
    if (g->linear) {
        float x1 = roi_lin[0], y1 = roi_lin[1], x2 = roi_lin[2], y2 = roi_lin[3], tn = roi_lin[4];
        if (!roi_lin_set) { x1 = 0.3f * g->width; x2 = 0.7f * g->width; y1 = 0.3f * g->height; y2 = 0.7f * g->height; tn = 0; }
        if (x1 > x2) { float t = x1; x1 = x2; x2 = t; }
        if (y1 > y2) { float t = y1; y1 = y2; y2 = t; }
        float off = (y - y1) * tn;
        return y >= y1 && y <= y2 && x >= x1 + off && x <= x2 + off;
    }
    float r1 = roi_cvx[0], r2 = roi_cvx[1], t1 = roi_cvx[2], t2 = roi_cvx[3];
    float max_r = g->height - g->origin_y;
    if (!roi_cvx_set) { r1 = g->r_px + 0.35f * (max_r - g->r_px); r2 = g->r_px + 0.75f * (max_r - g->r_px); t1 = -g->theta / 3; t2 = g->theta / 3; }
    float dx = x - g->origin_x, dy = y - g->origin_y, r = sqrtf(dx * dx + dy * dy), th = atan2f(dx, dy);
    if (r1 > r2) { float t = r1; r1 = r2; r2 = t; }
    if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
    return r >= r1 && r <= r2 && th >= t1 && th <= t2;
}

/* Doppler velocity (towards the probe positive) of blood at x, z for the beam of the probe. */
static float doppler(const geometry_t *g, const tissue_t *o, float x, float z)
{
    float bx, bz;
    if (g->linear) {
        float a = param_get(MODE_C, P_COLOR_ANGLE) * (float)M_PI / 180;
        bx = sinf(a); bz = cosf(a);
    } else {
        float n = sqrtf(x * x + sq(z + g->radius_mm / 10));
        bx = x / n; bz = (z + g->radius_mm / 10) / n;
    }
    float n = sqrtf(1 + o->slope * o->slope);
    return -o->vel * (bx + o->slope * bz) / n;
}

float color_nyquist_cm_s(void)
{
    float prf = param_get(MODE_C, P_PRF), f0 = param_get(MODE_C, P_FREQ);
    return f0 > 0 ? 154000.0f * prf * 1000 / (4 * f0 * 1e6f) : 0;
}

float pw_nyquist_cm_s(void)
{
    float prf = param_get(MODE_PW, P_PRF), f0 = param_get(MODE_PW, P_FREQ);
    return f0 > 0 ? 154000.0f * prf * 1000 / (4 * f0 * 1e6f) : 0;
}

/* ---- M strip and PW spectrum ---- */

static void sample_line(const scene_t *s, const geometry_t *g, const tables_t *tb, float frac, uint8_t *col, int stride)
{
    int zs = (int)(s->breath * LUT_UNIT * 0.3f);
    for (int r = 0; r < LINE_ROWS; r++) {
        float d = (r + 0.5f) / LINE_ROWS * g->depth_cm, x, z;
        if (g->linear) { x = (frac - 0.5f) * g->width_cm; z = d; }
        else {
            float a = (2 * frac - 1) * g->theta, rc = g->radius_mm / 10 + d;
            x = rc * sinf(a); z = rc * cosf(a) - g->radius_mm / 10;
        }
        tissue_t o;
        tissue(s, x, z, &o);
        int iz = ((int)((z + 40) * LUT_UNIT / 22) + zs) & 1023, ix = (int)((x + 40) * 40) & 1023;
        int v = echo(tb, o.e, spk[iz * 1024 + ix], (int)(d * 100));
        memcpy(col + r * stride, tb->pal[v], 4);
    }
}

static float pw_envelope(double t, float vmax)
{
    /* systolic peak, dicrotic notch, falling diastolic flow */
    float ph = (float)fmod(t / HEART_PERIOD, 1.0);
    float v = 0.25f + 0.75f * expf(-sq((ph - 0.12f) / 0.06f)) + 0.2f * expf(-sq((ph - 0.33f) / 0.05f));
    v -= 0.12f * ph;
    return vmax * v;
}

/* The flow under the PW gate: the fastest blood in its sample volume, or slow tissue motion when the gate
 * misses the vessel. The gate is at a fraction of the width (linear) or of the sector angle (convex), and
 * at a fraction of the image height below the probe face. */
static float gate_vmax(const scene_t *s, const geometry_t *g)
{
    float a = g->linear ? 0 : (2 * pw_scanline - 1) * g->theta, depth = pw_depth * g->height / g->px_per_cm;
    float half = fmaxf(0.2f, param_get(MODE_PW, P_GATE_NUM) * param_get(MODE_PW, P_DECIMATION) * g->depth_cm / LINE_ROWS / 2);
    float best = 0;
    scene_t peak = *s;
    peak.pulse = 1;
    for (int k = -2; k <= 2; k++) {
        float d = depth + k * half / 2, x, z;
        if (g->linear) { x = (pw_scanline - 0.5f) * g->width_cm; z = d; }
        else { float r = g->radius_mm / 10 + d; x = r * sinf(a); z = r * cosf(a) - g->radius_mm / 10; }
        tissue_t o;
        tissue(&peak, x, z, &o);
        float v = o.vessel ? doppler(g, &o, x, z) : 0;
        if (fabsf(v) > fabsf(best)) best = v;
    }
    return best != 0 ? best : 4;
}

static void pw_add_column(double t, float vmax)
{
    float vn = pw_nyquist_cm_s(), env = pw_envelope(t, vmax);
    int slot = (int)(pw_count % PW_HISTORY);
    uint8_t *col = pw_hist + (size_t)slot * LINE_ROWS;
    pw_env[slot] = env;
    for (int r = 0; r < LINE_ROWS; r++) {
        int v = noise[xorshift() & 0xFFFF] + 4;
        /* the velocity of row r, counted from the baseline (0 at the zero line) */
        float base = (LINE_ROWS - 1) * (1 - pw_baseline / 100.0f), vr = (base - r) * 2 * vn / LINE_ROWS;
        if (pw_reverse) vr = -vr;
        for (int k = -1; k <= 1; k++) {
            float w = vr + k * 2 * vn;
            if ((env >= 0 && w >= 0 && w <= env) || (env < 0 && w <= 0 && w >= env)) {
                float f = env != 0 ? fabsf(w / env) : 0;
                v = (int)((80 + 150 * powf(f, 0.7f)) * (0.6f + 0.4f * frand()));
            }
        }
        col[r] = (uint8_t)(v > 255 ? 255 : v);
    }
    pw_count++;
}

static void pw_draw(uint8_t *dst, long first, int width, int env_line)
{
    long stored = pw_count < PW_HISTORY ? pw_count : PW_HISTORY, oldest = pw_count - stored;
    float vn = pw_nyquist_cm_s();
    float base = (LINE_ROWS - 1) * (1 - pw_baseline / 100.0f);
    memset(dst, 0, (size_t)width * LINE_ROWS * 4);
    for (int x = 0; x < width; x++) {
        long c = oldest + first + x;
        for (int r = 0; r < LINE_ROWS; r++) dst[((size_t)r * width + x) * 4 + 3] = 255;
        if (c < oldest || c >= pw_count) continue;
        const uint8_t *col = pw_hist + (size_t)(c % PW_HISTORY) * LINE_ROWS;
        for (int r = 0; r < LINE_ROWS; r++) {
            uint8_t *p = dst + ((size_t)r * width + x) * 4;
            p[0] = p[1] = p[2] = col[r];
        }
        if (env_line && vn > 0) {
            int r = (int)(base - pw_env[c % PW_HISTORY] * (pw_reverse ? -1 : 1) * LINE_ROWS / (2 * vn));
            if (r >= 0 && r < LINE_ROWS) {
                uint8_t *p = dst + ((size_t)r * width + x) * 4;
                p[0] = 0; p[1] = 255; p[2] = 0;
            }
        }
    }
}

static int pw_width(void)
{
    int w = (int)param_get(MODE_PW, P_PW_WIDTH);
    return w < 64 ? 64 : w > PW_WIDTH_MAX ? PW_WIDTH_MAX : w;
}

static float pw_cols_per_sec(void)
{
    float sweep = param_get(MODE_PW, P_PW_SWEEP);
    return 74 * (sweep > 0 ? sweep : 6);
}

/* A new M sweep and PW spectrum start (connect, mode switch). */
void image_restart_strips(void)
{
    pthread_mutex_lock(&img_lock);
    alloc_buffers();
    memset(m_img, 0, M_WIDTH * LINE_ROWS * 4);
    for (int i = 0; i < M_WIDTH * LINE_ROWS; i++) m_img[i * 4 + 3] = 255;
    pw_count = 0; m_acc = pw_acc = 0;
    pthread_mutex_unlock(&img_lock);
}

static void strips(const scene_t *s, const geometry_t *g, const tables_t *tb, int mode, double dt)
{
    if (mode == MODE_M) {
        float prf = param_get(MODE_M, P_PRF);
        m_acc += dt * (prf > 0 ? prf : 128);
        int n = (int)m_acc;
        if (n > M_WIDTH) n = M_WIDTH;
        m_acc -= (int)m_acc;
        if (n <= 0) return;
        float line = param_get(MODE_B, P_M_SCANLINE) / (g->elements - 1);
        for (int r = 0; r < LINE_ROWS; r++)
            memmove(m_img + (size_t)r * M_WIDTH * 4, m_img + ((size_t)r * M_WIDTH + n) * 4, (size_t)(M_WIDTH - n) * 4);
        for (int k = 0; k < n; k++) {
            scene_t sk = *s;
            sk.t = s->t - dt * (n - 1 - k) / n;
            sk.pulse = pulse_at(sk.t);
            sk.breath = (float)(0.25 * sin(2 * M_PI * sk.t / 4.5));
            sample_line(&sk, g, tb, line, m_img + (size_t)(M_WIDTH - n + k) * 4, M_WIDTH * 4);
        }
    } else if (mode == MODE_PW) {
        pw_acc += dt * pw_cols_per_sec();
        int n = (int)pw_acc;
        pw_acc -= n;
        float vmax = gate_vmax(s, g);
        for (int k = 0; k < n && k < PW_HISTORY; k++) pw_add_column(s->t - dt * (n - 1 - k) / n, vmax);
    }
}

/* ---- frames ---- */

static void cine_push(void)
{
    size_t bytes = (size_t)frame_w * frame_h * 4;
    int cap = (int)(CINE_BYTES_MAX / bytes);
    if (cap > 120) cap = 120;
    if (cap != cine_cap) {
        for (int i = 0; i < cine_cap; i++) free(cine[i].pix);
        free(cine);
        cine = calloc(cap, sizeof *cine);
        cine_cap = cap; cine_len = 0; cine_head = 0;
    }
    int slot = (cine_head + cine_len) % cine_cap;
    if (cine_len == cine_cap) cine_head = (cine_head + 1) % cine_cap;
    else cine_len++;
    if (!cine[slot].pix || cine[slot].w * cine[slot].h != frame_w * frame_h) {
        free(cine[slot].pix);
        cine[slot].pix = malloc(bytes);
    }
    cine[slot].w = frame_w; cine[slot].h = frame_h;
    memcpy(cine[slot].pix, full, bytes);
}

static void scale_to_ui(void)
{
    int want_w, want_h;
    pthread_mutex_lock(&g_probe.lock);
    want_w = g_probe.ui_w; want_h = g_probe.ui_h;
    pthread_mutex_unlock(&g_probe.lock);
    if (want_w <= 0 || want_h <= 0) {
        ui_w = frame_w; ui_h = frame_h;
        memcpy(ui, full, (size_t)frame_w * frame_h * 4);
        return;
    }
    float s = fminf((float)want_w / frame_w, (float)want_h / frame_h);
    ui_w = (int)(frame_w * s); ui_h = (int)(frame_h * s);
    if (ui_w < 1) ui_w = 1;
    if (ui_h < 1) ui_h = 1;
    for (int y = 0; y < ui_h; y++) {
        const uint32_t *src = (const uint32_t *)full + (size_t)(y * frame_h / ui_h) * frame_w;
        uint32_t *dst = (uint32_t *)ui + (size_t)y * ui_w;
        for (int x = 0; x < ui_w; x++) dst[x] = src[x * frame_w / ui_w];
    }
}

static void fill_out(scan_param_t *out)
{
    memset(out, 0, sizeof *out);
    out->display = full; out->width = frame_w; out->height = frame_h;
    out->display_ui = ui; out->width_ui = ui_w; out->height_ui = ui_h;
    out->raw_b = grey;
    out->gate_pw = (int)param_get(MODE_PW, P_GATE_NUM);
}

void image_render(double t, scan_param_t *out)
{
    pthread_mutex_lock(&img_lock);
    alloc_buffers();
    pthread_mutex_lock(&g_probe.lock);
    geometry_t g = g_probe.geo;
    int mode = g_probe.mode, mirror = g_probe.mirror;
    pthread_mutex_unlock(&g_probe.lock);
    float freq = param_get(MODE_B, X_THI_INDEX) == 4 ? 2 * param_get(MODE_B, P_FREQ_THI) : param_get(MODE_B, P_FREQ);
    if (freq <= 0) freq = 5;
    if (lut_dirty || lut_w != g.width || lut_h != g.height || lut_freq != freq) build_lut(&g, freq);
    int updown = param_get(MODE_B, S_UPSIDE_DOWN) >= 1;
    int persist = (int)param_get(mode, P_PERSISTENCE) * 40;
    if (persist > 200) persist = 200;
    if (!have_frame || frame_w != g.width || frame_h != g.height) persist = 0;
    double dt = last_t < 0 ? 0.05 : t - last_t;
    if (dt > 0) fps_measured = 0.8 * fps_measured + 0.2 / dt;
    last_t = t;

    static tables_t tb;
    make_tables(&tb, mode, g.depth_cm);
    scene_t s;
    make_scene(&s, t);
    int color = mode == MODE_C || mode == MODE_PD;
    float vn = color_nyquist_cm_s();
    int zs = (int)(s.breath * (g.linear ? 0.04f : 1.0f) * LUT_UNIT / (LUT_UNIT * 0.09f / freq));
    int noff = xorshift() & 0xFFFF;
    frame_w = g.width; frame_h = g.height;
    for (int y = 0; y < g.height; y++) {
        int oy = updown ? g.height - 1 - y : y;
        for (int x = 0; x < g.width; x++) {
            int i = y * g.width + x, ox = mirror ? g.width - 1 - x : x;
            uint8_t *p = full + ((size_t)oy * g.width + ox) * 4;
            const lut_t *l = &lut[i];
            if (l->d == INVALID) { p[0] = p[1] = p[2] = 0; p[3] = 255; grey[i] = 0; continue; }
            tissue_t o;
            float X = l->x / LUT_UNIT, Z = l->z / LUT_UNIT;
            tissue(&s, X, Z, &o);
            int v = echo(&tb, o.e, spk[((l->iz + zs) & 1023) * 1024 + l->ix], l->d) + noise[(i + noff) & 0xFFFF] - 8;
            v = v < 0 ? 0 : v > 255 ? 255 : v;
            if (persist) v = (grey[i] * persist + v * (256 - persist)) >> 8;
            grey[i] = (uint8_t)v;
            memcpy(p, tb.pal[v], 4);
            if (color && o.vessel && vn > 0 && in_roi(&g, ox, oy)) {
                int ci;
                if (mode == MODE_C) {
                    float u = doppler(&g, &o, X, Z) / vn + (noise[(i * 7 + noff) & 0xFFFF] - 8) / 100.0f;
                    u = u - 2 * floorf((u + 1) / 2);              /* aliasing beyond the Nyquist limit */
                    if (fabsf(u) < 0.05f) continue;                /* wall filter */
                    ci = 128 + (int)(u * 127);
                } else {
                    float pw = (1 - o.rel * o.rel) * (0.6f + 0.4f * s.pulse) + (noise[(i * 5 + noff) & 0xFFFF] - 8) / 60.0f;
                    if (pw < 0.08f) continue;
                    ci = (int)(fminf(1, pw) * 255);
                }
                memcpy(p, tb.cpal[ci < 0 ? 0 : ci > 255 ? 255 : ci], 4);
            }
        }
    }
    have_frame = 1;
    strips(&s, &g, &tb, mode, dt);
    cine_push();
    scale_to_ui();
    fill_out(out);
    pthread_mutex_unlock(&img_lock);
}

/* The latest frame, for the scan events other than 405 (the app reads it from every event). */
void image_fill_param(scan_param_t *out)
{
    pthread_mutex_lock(&img_lock);
    alloc_buffers();
    if (!frame_w) {
        frame_w = ui_w = g_probe.geo.width > 0 ? g_probe.geo.width : 64;
        frame_h = ui_h = g_probe.geo.height > 0 ? g_probe.geo.height : 64;
    }
    fill_out(out);
    pthread_mutex_unlock(&img_lock);
}

int cine_count(void) { return cine_len; }

/* ---- exports: geometry ---- */

static geometry_t geo(void)
{
    if (!g_probe.geo.width) image_update_geometry();      /* before a probe connects: the convex one */
    pthread_mutex_lock(&g_probe.lock);
    geometry_t g = g_probe.geo;
    pthread_mutex_unlock(&g_probe.lock);
    return g;
}

int GetImageWidthPx(void) { return geo().width; }
int GetImageHeightPx(void) { return geo().height; }
float GetDepth(void) { return geo().depth_cm; }
float GetRPx(void) { return geo().r_px; }
float GetTheta(void) { return geo().theta; }
float GetProbeRadius_Ex(void) { return geo().radius_mm; }
float GetOriginXPx(void) { return geo().origin_x; }
float GetOriginYPx(void) { return geo().origin_y; }
float GetRatioPx(void) { return geo().px_per_cm; }
int GetDstWidthPx(int base_count) { (void)base_count; return geo().width; }
int GetElement(void) { return geo().elements; }
int GetSampleNum(void) { return LINE_ROWS; }
uint32_t GetGrayMapCount(void) { return 8; }
float GetFrameRate(void) { return (float)fps_measured; }
float GetFrameRateBmode(void) { return (float)fps_measured; }
float GetFrameRateCmode(void) { return (float)fps_measured; }
float GetColorMaxFlowSpeed(void) { return color_nyquist_cm_s(); }
float GetPWMaxSpeed(void) { return pw_nyquist_cm_s(); }

float GetColorAngleTan(void)
{
    if (!geo().linear) return 0;
    return tanf(param_get(MODE_C, P_COLOR_ANGLE) * (float)M_PI / 180);
}

float GetGateMMByGateNum_Ex(int gate_num)
{
    return gate_num * param_get(MODE_PW, P_DECIMATION) * geo().depth_cm * 10 / LINE_ROWS;
}

/* ---- exports: colour box ---- */

void SetLinearRoiData(float x1, float y1, float x2, float y2, float tan_angle)
{
    pthread_mutex_lock(&img_lock);
    roi_lin[0] = x1; roi_lin[1] = y1; roi_lin[2] = x2; roi_lin[3] = y2; roi_lin[4] = tan_angle;
    roi_lin_set = 1;
    pthread_mutex_unlock(&img_lock);
}

void SetConvexRoiData(float r1, float r2, float th1, float th2)
{
    pthread_mutex_lock(&img_lock);
    roi_cvx[0] = r1; roi_cvx[1] = r2; roi_cvx[2] = th1; roi_cvx[3] = th2;
    roi_cvx_set = 1;
    pthread_mutex_unlock(&img_lock);
}

static float clampf(float v, float lo, float hi) { return v < lo ? lo : v > hi ? hi : v; }

/* Keeps a dragged box inside the image: outputs x1, x2, y1, y2. */
void UpdateLinearRoiLocation(float x, float y, float x2, float y2, float tan_angle, int moved,
                             float *ox1, float *ox2, float *oy1, float *oy2)
{
    (void)moved;
    geometry_t g = geo();
    float shift = (y2 - y) * tan_angle;
    *ox1 = clampf(fminf(x, x2), fmaxf(0, -shift), g.width - fmaxf(0, shift));
    *ox2 = clampf(fmaxf(x, x2), fmaxf(0, -shift), g.width - fmaxf(0, shift));
    *oy1 = clampf(fminf(y, y2), 0, (float)g.height);
    *oy2 = clampf(fmaxf(y, y2), 0, (float)g.height);
}

/* The convex box in radius (px from the origin) and angle: outputs r1, r2, theta1, theta2. */
void UpdateConvexRoiLocation(float r1, float r2, float th1, float th2, int moved, float *oy1, float *oy2,
                             float *ox1, float *ox2)
{
    (void)moved;
    geometry_t g = geo();
    float max_r = g.height - g.origin_y;
    *oy1 = clampf(fminf(r1, r2), g.r_px, max_r);
    *oy2 = clampf(fmaxf(r1, r2), g.r_px, max_r);
    *ox1 = clampf(fminf(th1, th2), -g.theta, g.theta);
    *ox2 = clampf(fmaxf(th1, th2), -g.theta, g.theta);
}

void SetColorInitPercentage(float p) { color_init_pct = p; }

/* ---- exports: cine ---- */

int GetMaxFrame(void) { return cine_len; }

static cine_t *cine_at(int i)
{
    return i >= 0 && i < cine_len ? &cine[(cine_head + i) % cine_cap] : NULL;
}

int GetCineWidth(int i) { cine_t *c = cine_at(i); return c ? c->w : 0; }
void *GetRawImage(int i) { cine_t *c = cine_at(i); return c ? c->pix : full; }

void ResetFrame(void)
{
    pthread_mutex_lock(&img_lock);
    cine_len = 0; cine_head = 0;
    pthread_mutex_unlock(&img_lock);
}

/* ---- exports: M mode ---- */

int GetMBufferMax(void) { return M_WIDTH; }
void *GetLineImage(void) { pthread_mutex_lock(&img_lock); alloc_buffers(); pthread_mutex_unlock(&img_lock); return m_img; }
void SetScanlineMmode(int line) { param_set(MODE_B, P_M_SCANLINE, (float)line); }
void SetScanlineMmode_v(int line) { SetScanlineMmode(line); }
float GetDepthPercentageFocus(void) { return focus_pct; }
void SetDepthPercentageFocus(float p) { focus_pct = clampf(p, 0, 1); }

/* ---- exports: PW mode ---- */

int GetPWBufferMax(void) { return pw_width(); }
int GetPWBufferSize_Ex(void) { return (int)(pw_count < PW_HISTORY ? pw_count : PW_HISTORY); }
int GetPWFPS(void) { return (int)pw_cols_per_sec(); }
int GetBaselinePWmode(void) { return pw_baseline; }
void SetBaselinePWmode(int b) { pw_baseline = b < 0 ? 0 : b > 100 ? 100 : b; }
bool GetBaselineReversePWmode(void) { return pw_reverse != 0; }
void SetBaselineReversePWmode(int reverse) { pw_reverse = reverse != 0; }
float GetScanlinePWmode(void) { return pw_scanline; }
void SetScanLinePWmode(float p) { pw_scanline = clampf(p, 0, 1); queue_scan_event(459, 0, 0); }
float GetDepthPercentagePWmode(void) { return pw_depth; }
void SetDepthPWmode(float p) { pw_depth = clampf(p, 0, 1); queue_scan_event(459, 0, 0); }
void OpenPWRealTimeEnvelopeLine_Ex(int draw) { pw_env_line = draw != 0; }

/* The live spectrum: the newest columns, left-aligned while the sweep is shorter than the strip. */
void *GetPWImage(void)
{
    pthread_mutex_lock(&img_lock);
    alloc_buffers();
    int w = pw_width();
    long stored = pw_count < PW_HISTORY ? pw_count : PW_HISTORY;
    pw_draw(pw_img, stored > w ? stored - w : 0, w, pw_env_line);
    pthread_mutex_unlock(&img_lock);
    return pw_img;
}

/* A strip of the stored spectrum from column idx (0 = the oldest kept), optionally with its envelope. */
void *GetPWEnvImage_Ex(int idx, int draw)
{
    pthread_mutex_lock(&img_lock);
    alloc_buffers();
    pw_draw(pw_env_img, idx < 0 ? 0 : idx, pw_width(), draw);
    pthread_mutex_unlock(&img_lock);
    return pw_env_img;
}

/* Indices: 0 S/D, 1 EDV, 2 PSV, 3 PI, 4 RI, 5 VTI (cm), 6 SB, 7 HR, 8 ACCL (cm/s2), 9 ACCT (s), 10 TAMAX
 * (velocities in cm/s), over the last heart beat of the spectrum. */
void *GetPWMeasureValuesRealTime_Ex(void)
{
    static float m[20];
    pthread_mutex_lock(&img_lock);
    long stored = pw_count < PW_HISTORY ? pw_count : PW_HISTORY;
    int n = (int)(HEART_PERIOD * pw_cols_per_sec());
    if (n > stored) n = (int)stored;
    memset(m, 0, sizeof m);
    if (n > 2) {
        float psv = 0, edv = 1e9f, sum = 0;
        int at_psv = 0, at_edv = 0;                /* columns back from the newest */
        for (int k = 0; k < n; k++) {
            float v = fabsf(pw_env[(pw_count - 1 - k) % PW_HISTORY]);
            if (v > psv) { psv = v; at_psv = k; }
            if (v < edv) { edv = v; at_edv = k; }
            sum += v;
        }
        float mean = sum / n, acct = (at_edv > at_psv ? at_edv - at_psv : at_edv + n - at_psv) / pw_cols_per_sec();
        m[0] = edv > 0 ? psv / edv : 0;
        m[1] = edv; m[2] = psv;
        m[3] = mean > 0 ? (psv - edv) / mean : 0;
        m[4] = psv > 0 ? (psv - edv) / psv : 0;
        m[5] = mean * (float)HEART_PERIOD;
        m[6] = psv > 0 ? 1 - mean / psv : 0;
        m[7] = 72;
        m[9] = acct;
        m[8] = acct > 0 ? (psv - edv) / acct : 0;
        m[10] = mean;
    }
    pthread_mutex_unlock(&img_lock);
    return m;
}

/* Indices: 0 mean volume flow (ml/min), 1 peak volume flow (ml/min), 2 vessel diameter (mm). */
void *GetPWMeasureVolumeValues_Ex(float diam_mm)
{
    static float v[10];
    float *m = GetPWMeasureValuesRealTime_Ex();
    float area = (float)M_PI * sq(diam_mm / 20);
    memset(v, 0, sizeof v);
    v[0] = m[10] * 0.5f * area * 60;          /* the mean over the vessel: half the peak for laminar flow */
    v[1] = m[2] * area * 60;
    v[2] = diam_mm;
    return v;
}

/* ---- exports: PW sound ---- */

void SetPWAudioDirectBuffer_Ex(void *buffer) { audio_buf = buffer; audio_t = -1; }

/* Writes the Doppler sound (16-bit stereo: forward flow left, reverse right) due since the last call. */
int GetPWAudioLength(void)
{
    if (!audio_buf || GetMode() != MODE_PW) return 0;
    double now = now_sec();
    if (audio_t < 0) audio_t = now - 0.05;
    double dt = now - audio_t;
    audio_t = now;
    if (dt > 0.3) dt = 0.3;
    float prf = param_get(MODE_PW, P_PRF) * 1000;
    float rate = prf >= 4000 ? prf * 2 : prf >= 2000 ? prf * 4 : prf >= 1000 ? prf * 8 : 22050;
    int frames = (int)(dt * rate);
    if (frames > 7500) frames = 7500;
    float f0 = param_get(MODE_PW, P_FREQ) * 1e6f;
    pthread_mutex_lock(&g_probe.lock);
    double t0 = now - g_probe.start_time - dt;
    pthread_mutex_unlock(&g_probe.lock);
    scene_t s;
    make_scene(&s, t0);
    float vmax = gate_vmax(&s, &g_probe.geo);
    int16_t *out = (int16_t *)audio_buf;
    for (int i = 0; i < frames; i++) {
        double t = t0 + i / rate;
        float v = pw_envelope(t, vmax), fd = 2 * fabsf(v) * f0 / 154000.0f, a = 0;
        for (int k = 0; k < 4; k++) {
            audio_phase[k] += 2 * M_PI * fd * (0.4 + 0.2 * k) / rate;
            a += (float)sin(audio_phase[k] + 0.3 * frand());
        }
        a = a * 1500 + (frand() - 0.5f) * 600;
        out[2 * i] = (int16_t)(v >= 0 ? a : 0);
        out[2 * i + 1] = (int16_t)(v < 0 ? a : 0);
    }
    return frames * 4;
}
