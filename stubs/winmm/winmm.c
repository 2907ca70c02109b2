/* Stand-in for Windows' winmm.dll under Mono: SerialManagerV3.WithFineTimer imports these two.
   There is no system timer to tune here, so both report success (TIMERR_NOERROR). */
unsigned int timeBeginPeriod(unsigned int period) { return 0; }
unsigned int timeEndPeriod(unsigned int period) { return 0; }
