/* Stand-in for Windows' winmm.dll (wave output), the audio device NAudio's WaveOut and
   JaldaDex.EdiSound call. Mono maps winmm.dll to this library (see winmm.csproj): every call
   succeeds and the sound goes nowhere, so the program runs where there is no winmm. Buffers
   written are never handed back, so a sound plays until it is stopped. */
#include <stdint.h>

typedef struct { char *data; uint32_t length, recorded; uintptr_t user; uint32_t flags, loops; void *next; uintptr_t reserved; } WAVEHDR;

int waveOutGetNumDevs(void) { return 1; }
int waveOutOpen(void **handle, uintptr_t device, void *format, void *callback, void *instance, uint32_t flags) { *handle = (void *)1; return 0; }
int waveOutPrepareHeader(void *handle, WAVEHDR *header, uint32_t size) { header->flags |= 2; return 0; }
int waveOutUnprepareHeader(void *handle, WAVEHDR *header, uint32_t size) { header->flags &= ~2u; return 0; }
int waveOutWrite(void *handle, WAVEHDR *header, uint32_t size) { header->flags |= 16; return 0; }
int waveOutReset(void *handle) { return 0; }
int waveOutPause(void *handle) { return 0; }
int waveOutRestart(void *handle) { return 0; }
int waveOutClose(void *handle) { return 0; }
int waveOutSetVolume(void *handle, uint32_t volume) { return 0; }
int waveOutGetVolume(void *handle, uint32_t *volume) { *volume = 0xFFFFFFFF; return 0; }
int PlaySound(const char *sound, void *module, uint32_t flags) { return 1; }
