/* Stand-in for the PM6 driver DLL mmi.dll, for running and testing here (Mono loads it as libmmi.so
 * from the program's folder): the pmc_ functions that BrasaTec.IO.DaldaVex imports, over channels
 * kept in memory (sdchannels.h). */
#include "sdchannels.h"

short pmc_rw_inst(const char *mode, short chan, short slavetbl, short id, short *dataval, char *error_buffer)
{
    return sd_rw_inst(mode, chan, slavetbl, id, dataval, error_buffer);
}

short pmc_getbuff_all(short *allchslots, short chan)
{
    return sd_getbuff_all(allchslots, chan);
}
