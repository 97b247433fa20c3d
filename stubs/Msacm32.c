/*
 * Stand-in for the MP3 codec of Windows (the ACM calls of msacm32.dll that NAudio's
 * AcmMp3FrameDecompressor makes). Mono loads it as libMsacm32.so beside the program. The
 * decoding is handed to libmpg123 in feed mode, giving signed 16-bit samples at the rate and
 * with the channels of the MP3.
 */
#include <stdint.h>
#include <stdlib.h>
#include <mpg123.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_ERROR 1
#define ACMERR_NOTPOSSIBLE 512
#define WAVE_FORMAT_PCM 1
#define ACM_STREAMCONVERTF_START 0x10

#pragma pack(push, 1)
typedef struct {
    uint16_t wFormatTag;
    uint16_t nChannels;
    uint32_t nSamplesPerSec;
    uint32_t nAvgBytesPerSec;
    uint16_t nBlockAlign;
    uint16_t wBitsPerSample;
    uint16_t cbSize;
} WAVEFORMATEX;
#pragma pack(pop)

/* AcmStreamHeaderStruct as NAudio lays it out (sequential, 128 bytes) */
typedef struct {
    int32_t cbStruct;
    uint32_t fdwStatus;
    intptr_t dwUser;
    uint8_t *pbSrc;
    int32_t cbSrcLength;
    int32_t cbSrcLengthUsed;
    intptr_t dwSrcUser;
    uint8_t *pbDst;
    int32_t cbDstLength;
    int32_t cbDstLengthUsed;
    intptr_t dwDstUser;
} ACMSTREAMHEADER;

typedef struct {
    mpg123_handle *mh;
    int channels;
    long rate;
} stream;

static int open_feed(stream *s)
{
    mpg123_close(s->mh);
    if (mpg123_open_feed(s->mh) != MPG123_OK)
        return MMSYSERR_ERROR;
    mpg123_format_none(s->mh);
    mpg123_format(s->mh, s->rate, s->channels == 1 ? MPG123_MONO : MPG123_STEREO, MPG123_ENC_SIGNED_16);
    return MMSYSERR_NOERROR;
}

int acmFormatSuggest(intptr_t driver, const WAVEFORMATEX *src, WAVEFORMATEX *dst, int size, int flags)
{
    dst->wFormatTag = WAVE_FORMAT_PCM;
    dst->nChannels = src->nChannels;
    dst->nSamplesPerSec = src->nSamplesPerSec;
    dst->wBitsPerSample = 16;
    dst->nBlockAlign = 2 * src->nChannels;
    dst->nAvgBytesPerSec = dst->nBlockAlign * src->nSamplesPerSec;
    dst->cbSize = 0;
    return MMSYSERR_NOERROR;
}

int acmStreamOpen(intptr_t *handle, intptr_t driver, const WAVEFORMATEX *src, const WAVEFORMATEX *dst,
                  void *filter, intptr_t callback, intptr_t instance, int flags)
{
    if (dst->wFormatTag != WAVE_FORMAT_PCM || dst->wBitsPerSample != 16)
        return ACMERR_NOTPOSSIBLE;
    mpg123_init();
    stream *s = calloc(1, sizeof(stream));
    s->mh = mpg123_new(NULL, NULL);
    s->channels = src->nChannels;
    s->rate = src->nSamplesPerSec;
    if (s->mh == NULL || open_feed(s) != MMSYSERR_NOERROR)
    {
        mpg123_delete(s->mh);
        free(s);
        return MMSYSERR_ERROR;
    }
    *handle = (intptr_t)s;
    return MMSYSERR_NOERROR;
}

/* room for the samples of any MP3 held in that many bytes */
int acmStreamSize(intptr_t handle, int input, int *output, int flags)
{
    *output = input * 16 + 16384;
    return MMSYSERR_NOERROR;
}

int acmStreamPrepareHeader(intptr_t handle, ACMSTREAMHEADER *header, int flags) { return MMSYSERR_NOERROR; }
int acmStreamUnprepareHeader(intptr_t handle, ACMSTREAMHEADER *header, int flags) { return MMSYSERR_NOERROR; }

int acmStreamReset(intptr_t handle, int flags)
{
    return open_feed((stream *)handle);
}

/*
 * Feeds the whole source and gives back at most one frame of samples, which is what NAudio
 * expects of each call; the rest stays in the decoder for the next call.
 */
int acmStreamConvert(intptr_t handle, ACMSTREAMHEADER *header, int flags)
{
    stream *s = (stream *)handle;
    if ((flags & ACM_STREAMCONVERTF_START) && open_feed(s) != MMSYSERR_NOERROR)
        return MMSYSERR_ERROR;
    if (mpg123_feed(s->mh, header->pbSrc, header->cbSrcLength) != MPG123_OK)
        return MMSYSERR_ERROR;
    size_t room = 1152 * 2 * s->channels, done = 0;
    if (room > (size_t)header->cbDstLength)
        room = header->cbDstLength;
    while (done < room)
    {
        size_t got = 0;
        int r = mpg123_read(s->mh, header->pbDst + done, room - done, &got);
        done += got;
        if (r == MPG123_NEED_MORE || r == MPG123_DONE)
            break;
        if (r != MPG123_OK && r != MPG123_NEW_FORMAT)
            return MMSYSERR_ERROR;
    }
    header->cbSrcLengthUsed = header->cbSrcLength;
    header->cbDstLengthUsed = (int32_t)done;
    return MMSYSERR_NOERROR;
}

int acmStreamClose(intptr_t handle, int flags)
{
    stream *s = (stream *)handle;
    mpg123_delete(s->mh);
    free(s);
    return MMSYSERR_NOERROR;
}
