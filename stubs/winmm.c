/*
 * Stand-in for the sound device of Windows (winmm.dll), as NAudio's WaveOut calls it.
 * Mono loads it as libwinmm.so beside the program. It is a plain stand-in: it takes the
 * format and the buffers and answers success, so that Init, Play, Pause, Stop and Dispose
 * run; nothing is played and no buffer is handed back.
 */
#include <stdint.h>
#include <string.h>

#define MMSYSERR_NOERROR 0

static int device;

int waveOutGetNumDevs(void) { return 1; }

int waveOutGetDevCaps(intptr_t id, void *caps, int size)
{
    memset(caps, 0, size);
    return MMSYSERR_NOERROR;
}

int waveOutOpen(intptr_t *handle, intptr_t id, const void *format, intptr_t callback, intptr_t instance, int flags)
{
    *handle = (intptr_t)&device;
    return MMSYSERR_NOERROR;
}

int waveOutPrepareHeader(intptr_t h, void *header, int size) { return MMSYSERR_NOERROR; }
int waveOutUnprepareHeader(intptr_t h, void *header, int size) { return MMSYSERR_NOERROR; }
int waveOutWrite(intptr_t h, void *header, int size) { return MMSYSERR_NOERROR; }
int waveOutPause(intptr_t h) { return MMSYSERR_NOERROR; }
int waveOutRestart(intptr_t h) { return MMSYSERR_NOERROR; }
int waveOutReset(intptr_t h) { return MMSYSERR_NOERROR; }
int waveOutClose(intptr_t h) { return MMSYSERR_NOERROR; }
int waveOutSetVolume(intptr_t h, int volume) { return MMSYSERR_NOERROR; }

int waveOutGetVolume(intptr_t h, int *volume)
{
    *volume = -1;
    return MMSYSERR_NOERROR;
}

int waveOutGetPosition(intptr_t h, void *time, int size)
{
    memset(time, 0, size);
    return MMSYSERR_NOERROR;
}
