/* Stand-in for Windows' winmm.dll timer: the two calls that the scene scripts import. */
#include <stdint.h>
#include <time.h>

/* Milliseconds from a monotonic clock, wrapping like the Windows call. */
uint32_t timeGetTime(void) {
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (uint32_t)((uint64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

/* The clock is already fine-grained: nothing to set, TIMERR_NOERROR. */
uint32_t timeBeginPeriod(uint32_t uPeriod) {
	(void)uPeriod;
	return 0;
}
