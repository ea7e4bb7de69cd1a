/* WiFiScan stand-in: a plain stand-in for the probe WiFi helper (scanning for the access points of the
 * wireless ultrasound probes and joining one). A scan finds two probes, a convex and a linear one; their
 * SSIDs have the form NAME-MODEL-SERIAL, and the Probe_API_Library stand-in tells the probe type from
 * the MODEL part (L... is linear) of the SSID joined here, read at its Initialize. */
#include <pthread.h>
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define SSID_MAX 100

/* Listener.ProbeWiFiInfo */
typedef struct {
    char ssid[SSID_MAX];
    uint8_t strength;           /* 0..100 */
    int reserved;
} probe_wifi_info_t;

static const struct { const char *ssid; int strength; } probes[] = {
    { "USPROBE-C5-1A2B", 88 },
    { "USPROBE-L7-3C4D", 64 },
};
#define NPROBES (int)(sizeof probes / sizeof *probes)

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int initialized, found, strength[NPROBES];
static char current[SSID_MAX];

void InitProbeWiFiInfo(void)
{
    pthread_mutex_lock(&lock);
    initialized = 1;
    srand((unsigned)time(NULL));
    pthread_mutex_unlock(&lock);
}

/* A scan takes a moment and sees the probes with a slightly different signal each time. */
int TriggerScanWiFi(void)
{
    usleep(200000);
    pthread_mutex_lock(&lock);
    int ok = initialized;
    if (ok) {
        found = NPROBES;
        for (int i = 0; i < NPROBES; i++) strength[i] = probes[i].strength - rand() % 7;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int GetAvailableProbeWiFiNumber(void)
{
    pthread_mutex_lock(&lock);
    int n = found;
    pthread_mutex_unlock(&lock);
    return n;
}

int GetProbeWiFiInfo(int index, probe_wifi_info_t *info)
{
    pthread_mutex_lock(&lock);
    int ok = info && index >= 0 && index < found;
    if (ok) {
        memset(info, 0, sizeof *info);
        snprintf(info->ssid, SSID_MAX, "%s", probes[index].ssid);
        info->strength = (uint8_t)strength[index];
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* Joins a probe found by the last scan: 1 joined, 0 not. */
int ConnectToProbeWiFi(const char *ssid)
{
    int ok = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; ssid && i < found; i++)
        if (!strcmp(ssid, probes[i].ssid)) {
            snprintf(current, SSID_MAX, "%s", ssid);
            ok = 1;
        }
    pthread_mutex_unlock(&lock);
    return ok;
}

char *GetCurrConnectedWiFiSSID(void)
{
    static char copy[SSID_MAX];
    pthread_mutex_lock(&lock);
    snprintf(copy, SSID_MAX, "%s", current);
    pthread_mutex_unlock(&lock);
    return copy;
}

bool SetCurrConnectedWiFiSSID(const char *ssid)
{
    pthread_mutex_lock(&lock);
    snprintf(current, SSID_MAX, "%s", ssid ? ssid : "");
    pthread_mutex_unlock(&lock);
    return true;
}

unsigned int DisconnectToProbeWiFi(void)
{
    pthread_mutex_lock(&lock);
    current[0] = 0;
    pthread_mutex_unlock(&lock);
    return 0;
}

int TerminateProbeWiFi(void)
{
    pthread_mutex_lock(&lock);
    current[0] = 0;
    found = 0;
    initialized = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}
