/* Stand-in for winmm.dll (Windows' wave audio output, used by NAudio's WaveOutEvent for the PW
 * Doppler sound), plain: only the waveOut entry points the program reaches. A device that accepts
 * every buffer and is done with it at once; nothing is heard. */
#include <stdint.h>
#include <stdlib.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_INVALHANDLE 5
#define WHDR_DONE 0x01
#define WHDR_PREPARED 0x02
#define WHDR_INQUEUE 0x10

/* WAVEHDR as NAudio's WaveHeader lays it out. */
typedef struct {
    void *lpData;
    int32_t dwBufferLength;
    int32_t dwBytesRecorded;
    intptr_t dwUser;
    int32_t dwFlags;
    int32_t dwLoops;
    void *lpNext;
    intptr_t reserved;
} WAVEHDR;

typedef struct {
    int paused;
    uint64_t bytes_played;
} wave_out;

int waveOutOpen(void **hwo, intptr_t deviceId, const void *format, intptr_t callback, intptr_t instance, int flags)
{
    (void)deviceId; (void)format; (void)callback; (void)instance; (void)flags;
    *hwo = calloc(1, sizeof(wave_out));
    return MMSYSERR_NOERROR;
}

int waveOutPrepareHeader(wave_out *hwo, WAVEHDR *header, int size)
{
    (void)size;
    if (!hwo)
        return MMSYSERR_INVALHANDLE;
    header->dwFlags |= WHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

int waveOutUnprepareHeader(wave_out *hwo, WAVEHDR *header, int size)
{
    (void)size;
    if (!hwo)
        return MMSYSERR_INVALHANDLE;
    header->dwFlags &= ~WHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

int waveOutWrite(wave_out *hwo, WAVEHDR *header, int size)
{
    (void)size;
    if (!hwo)
        return MMSYSERR_INVALHANDLE;
    hwo->bytes_played += (uint32_t)header->dwBufferLength;
    header->dwFlags = (header->dwFlags & ~WHDR_INQUEUE) | WHDR_DONE;
    return MMSYSERR_NOERROR;
}

int waveOutPause(wave_out *hwo)
{
    if (!hwo)
        return MMSYSERR_INVALHANDLE;
    hwo->paused = 1;
    return MMSYSERR_NOERROR;
}

int waveOutRestart(wave_out *hwo)
{
    if (!hwo)
        return MMSYSERR_INVALHANDLE;
    hwo->paused = 0;
    return MMSYSERR_NOERROR;
}

int waveOutReset(wave_out *hwo)
{
    if (!hwo)
        return MMSYSERR_INVALHANDLE;
    hwo->paused = 0;
    hwo->bytes_played = 0;
    return MMSYSERR_NOERROR;
}

int waveOutClose(wave_out *hwo)
{
    if (!hwo)
        return MMSYSERR_INVALHANDLE;
    free(hwo);
    return MMSYSERR_NOERROR;
}
