/* Probe_API_Library stand-in: a plain stand-in for the wireless ultrasound probe and its SDK.
 * This file: the SDK's JSON helpers. The builder (SetJsonObjectInit/Start/KeyValue/End/Close) makes an
 * array of objects of string members, e.g. [{"tag":"Depth","value":"4.5"},...]; SaveJsonObjectToFile
 * writes a text to a file; DalvovikGetParamFromJsonFile reads one value of such a file back by the
 * JSON ids of Listener.ParamId (291 ProbeType, 292 Depth, 293 WidthPx, 294 HeightPx, 295 Mirror). */
#include "probe.h"
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

int GetImageWidthPx(void);
int GetImageHeightPx(void);
float GetDepth(void);
bool GetMirrorBmode2(void);

enum { J_NONE, J_INIT, J_START, J_KEY_VAL, J_END, J_CLOSE };
static pthread_mutex_t json_lock = PTHREAD_MUTEX_INITIALIZER;
static char *jbuf;
static size_t jlen, jcap;
static int jstate, jobjects;

static void jput(const char *s, size_t n)
{
    if (jlen + n + 1 > jcap) {
        jcap = (jlen + n + 1) * 2;
        jbuf = realloc(jbuf, jcap);
    }
    memcpy(jbuf + jlen, s, n);
    jlen += n;
    jbuf[jlen] = 0;
}

static void jput_string(const char *s)
{
    jput("\"", 1);
    for (; s && *s; s++) {
        char esc[8];
        unsigned char c = (unsigned char)*s;
        if (c == '"' || c == '\\') { esc[0] = '\\'; esc[1] = (char)c; jput(esc, 2); }
        else if (c < 0x20) { snprintf(esc, sizeof esc, "\\u%04x", c); jput(esc, 6); }
        else jput((const char *)&c, 1);
    }
    jput("\"", 1);
}

int SetJsonObjectInit(void)
{
    pthread_mutex_lock(&json_lock);
    jlen = 0;
    jput("[", 1);
    jstate = J_INIT;
    jobjects = 0;
    pthread_mutex_unlock(&json_lock);
    return 1;
}

int SetJsonObjectStart(void)
{
    pthread_mutex_lock(&json_lock);
    int ok = jstate == J_INIT || jstate == J_END;
    if (ok) {
        if (jobjects++) jput(",", 1);
        jput("{", 1);
        jstate = J_START;
    }
    pthread_mutex_unlock(&json_lock);
    return ok;
}

int SetJsonObjectKeyValue(const char *key, const char *value)
{
    pthread_mutex_lock(&json_lock);
    int ok = jstate == J_START || jstate == J_KEY_VAL;
    if (ok) {
        if (jstate == J_KEY_VAL) jput(",", 1);
        jput_string(key);
        jput(":", 1);
        jput_string(value);
        jstate = J_KEY_VAL;
    }
    pthread_mutex_unlock(&json_lock);
    return ok;
}

int SetJsonObjectEnd(void)
{
    pthread_mutex_lock(&json_lock);
    int ok = jstate == J_START || jstate == J_KEY_VAL;
    if (ok) { jput("}", 1); jstate = J_END; }
    pthread_mutex_unlock(&json_lock);
    return ok;
}

int SetJsonObjectClose(void)
{
    pthread_mutex_lock(&json_lock);
    int ok = jstate == J_INIT || jstate == J_END;
    if (ok) { jput("]", 1); jstate = J_CLOSE; }
    pthread_mutex_unlock(&json_lock);
    return ok;
}

char *GetJsonObject(void)
{
    static char empty[] = "";
    return jbuf ? jbuf : empty;
}

static void unix_path(char *out, size_t n, const char *path)
{
    snprintf(out, n, "%s", path ? path : "");
    for (char *p = out; *p; p++)
        if (*p == '\\') *p = '/';
}

int SaveJsonObjectToFile(const char *path, const char *json)
{
    char p[1024];
    unix_path(p, sizeof p, path);
    FILE *f = fopen(p, "w");
    if (!f) return 0;
    fputs(json ? json : "", f);
    return fclose(f) == 0;
}

/* ---- reading: every object of the file as its scalar members ---- */

typedef struct { char key[32][40], val[32][64]; int n; } jobj_t;
typedef struct { const char *p; jobj_t *objs; int nobjs, cap; } reader_t;

static void skip_ws(reader_t *r) { while (*r->p && isspace((unsigned char)*r->p)) r->p++; }

static void read_string(reader_t *r, char *out, size_t cap)
{
    size_t n = 0;
    r->p++;
    while (*r->p && *r->p != '"') {
        char c = *r->p++;
        if (c == '\\' && *r->p) {
            c = *r->p++;
            if (c == 'n') c = '\n';
            else if (c == 't') c = '\t';
            else if (c == 'u') { r->p += strlen(r->p) >= 4 ? 4 : strlen(r->p); c = '?'; }
        }
        if (n + 1 < cap) out[n++] = c;
    }
    if (*r->p == '"') r->p++;
    out[n] = 0;
}

static void read_value(reader_t *r, char *scalar, size_t cap, int depth);

static void read_object(reader_t *r, int depth)
{
    jobj_t o;
    o.n = 0;
    r->p++;
    for (;;) {
        skip_ws(r);
        if (*r->p != '"') break;
        char key[40], val[64];
        read_string(r, key, sizeof key);
        skip_ws(r);
        if (*r->p == ':') r->p++;
        skip_ws(r);
        val[0] = 0;
        read_value(r, val, sizeof val, depth + 1);
        if (o.n < 32) {
            snprintf(o.key[o.n], 40, "%s", key);
            snprintf(o.val[o.n], 64, "%s", val);
            o.n++;
        }
        skip_ws(r);
        if (*r->p == ',') r->p++;
    }
    if (*r->p == '}') r->p++;
    if (r->nobjs == r->cap) {
        r->cap = r->cap ? r->cap * 2 : 64;
        r->objs = realloc(r->objs, sizeof *r->objs * r->cap);
    }
    r->objs[r->nobjs++] = o;
}

static void read_value(reader_t *r, char *scalar, size_t cap, int depth)
{
    skip_ws(r);
    if (depth > 32) { r->p += strlen(r->p); return; }
    if (*r->p == '{') read_object(r, depth);
    else if (*r->p == '[') {
        r->p++;
        for (;;) {
            skip_ws(r);
            if (!*r->p || *r->p == ']') break;
            char ignored[64];
            read_value(r, ignored, sizeof ignored, depth + 1);
            skip_ws(r);
            if (*r->p == ',') r->p++;
            else if (*r->p != ']') break;
        }
        if (*r->p == ']') r->p++;
    } else if (*r->p == '"') read_string(r, scalar, cap);
    else {
        size_t n = 0;
        while (*r->p && !strchr(",}] \t\r\n", *r->p)) {
            if (n + 1 < cap) scalar[n++] = *r->p;
            r->p++;
        }
        scalar[n] = 0;
    }
}

static int read_file(const char *path, reader_t *r)
{
    char p[1024];
    unix_path(p, sizeof p, path);
    FILE *f = fopen(p, "rb");
    if (!f) return 0;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(n + 1);
    size_t got = fread(text, 1, n, f);
    fclose(f);
    text[got] = 0;
    memset(r, 0, sizeof *r);
    r->p = text;
    char ignored[64];
    while (*r->p) {
        const char *before = r->p;
        read_value(r, ignored, sizeof ignored, 0);
        skip_ws(r);
        if (r->p == before) r->p++;
    }
    free(text);
    return 1;
}

static const char *member(const jobj_t *o, const char *key)
{
    for (int i = 0; i < o->n; i++)
        if (!strcasecmp(o->key[i], key)) return o->val[i];
    return NULL;
}

static float number(const char *v)
{
    if (!strcasecmp(v, "true")) return 1;
    if (!strcasecmp(v, "false")) return 0;
    return (float)atof(v);
}

static const char *tag_of(int id, int array)
{
    switch (id) {
    case 291: return "ProbeType";
    case 292: return array ? "AllDepth" : "Depth";
    case 293: return "WidthPx";
    case 294: return "HeightPx";
    case 295: return "Mirror";
    }
    return NULL;
}

/* The values of one tag, in file order (or by their "index" member when they have one). */
static int tag_values(const char *path, const char *tag, float *out, int cap)
{
    reader_t r;
    if (!tag || !read_file(path, &r)) return -1;
    int n = 0;
    for (int i = 0; i < r.nobjs && n < cap; i++) {
        const char *t = member(&r.objs[i], "tag"), *v = member(&r.objs[i], "value"), *ix = member(&r.objs[i], "index");
        if (t && v && !strcasecmp(t, tag)) {
            int at = ix ? atoi(ix) : n;
            if (at >= 0 && at < cap) out[at] = number(v);
            n = at + 1 > n ? at + 1 : n;
        } else if (!t && (v = member(&r.objs[i], tag))) out[n++] = number(v);
    }
    free(r.objs);
    return n;
}

float DalvovikGetParamFromJsonFile(const char *path, int mode, int id)
{
    float v;
    if (tag_values(path, tag_of(id, 0), &v, 1) >= 1) return v;
    switch (id) {            /* not in the file: the live value */
    case 291: return (float)g_probe.real_id;
    case 292: return GetDepth();
    case 293: return (float)GetImageWidthPx();
    case 294: return (float)GetImageHeightPx();
    case 295: return GetMirrorBmode2() ? 1 : 0;
    }
    return param_get(mode, id);
}

void DalvovikGetParamArrayFromJsonFile(const char *path, int mode, int id, float *data, int *len)
{
    (void)mode;
    int n = tag_values(path, tag_of(id, 1), data, 100);
    if (len) *len = n < 0 ? 0 : n;
}
