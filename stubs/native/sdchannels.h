/* Part of the stand-ins for the DaldaVex driver DLLs (brasatec.dll, mmi.dll), for running and
 * testing here: the instrument registers of each channel, kept in memory, so that what is written
 * reads back. Each library that includes it has its own set of channels. */
#include <stdlib.h>
#include <string.h>
#include <pthread.h>

#define SD_CHANNELS 128     /* channels 0..127 */
#define SD_SLOTS 80         /* live buffer slots per channel */
#define SD_REGISTERS 65536  /* register ids are 16-bit */

typedef struct {
    short regs[SD_REGISTERS];
    short errors;           /* failed requests on the channel */
} sd_channel;

static sd_channel *sd_chans[SD_CHANNELS];
static pthread_mutex_t sd_lock = PTHREAD_MUTEX_INITIALIZER;

/* The channel's store, made on first use; NULL for a channel outside 0..127. Call under sd_lock. */
static sd_channel *sd_chan(int chan)
{
    if (chan < 0 || chan >= SD_CHANNELS) return NULL;
    if (!sd_chans[chan]) sd_chans[chan] = calloc(1, sizeof(sd_channel));
    return sd_chans[chan];
}

/* Writes the error text into the caller's buffer without going past its own length. */
static void sd_error(char *error_buffer, const char *text)
{
    size_t room, n;
    if (!error_buffer) return;
    room = strlen(error_buffer);
    n = strlen(text);
    if (n > room) n = room;
    memcpy(error_buffer, text, n);
}

/* Modes: "x" reads one register, "*" reads a block of count registers, "X" writes one register,
 * "/" writes a block. Register ids run on past 32767 (the id is 16-bit). Nonzero on success. */
static short sd_rw_inst(const char *mode, short chan, short count, short id, short *data, char *error_buffer)
{
    sd_channel *c;
    int i, n, write;
    short ret = 1;

    if (!mode || !data) return 0;
    if (strcmp(mode, "x") == 0) { n = 1; write = 0; }
    else if (strcmp(mode, "*") == 0) { n = count; write = 0; }
    else if (strcmp(mode, "X") == 0) { n = 1; write = 1; }
    else if (strcmp(mode, "/") == 0) { n = count; write = 1; }
    else { sd_error(error_buffer, "invalid mode"); return 0; }

    pthread_mutex_lock(&sd_lock);
    c = sd_chan(chan);
    if (!c) {
        sd_error(error_buffer, "channel not installed");
        ret = 0;
    } else if (n <= 0) {
        c->errors++;
        sd_error(error_buffer, "invalid count");
        ret = 0;
    } else {
        for (i = 0; i < n; i++) {
            unsigned short r = (unsigned short)(id + i);
            if (write) c->regs[r] = data[i];
            else data[i] = c->regs[r];
        }
    }
    pthread_mutex_unlock(&sd_lock);
    return ret;
}

/* The live buffer: 80 slots per channel, slot n holding register n, at index chan * 80. Channel 0
 * asks for every channel. */
static short sd_getbuff_all(short *allchslots, short chan)
{
    int c, first = chan, last = chan;
    if (!allchslots) return -1;
    if (chan == 0) { first = 0; last = SD_CHANNELS - 1; }
    else if (chan < 0 || chan >= SD_CHANNELS) return -1;
    pthread_mutex_lock(&sd_lock);
    for (c = first; c <= last; c++) {
        if (sd_chans[c]) memcpy(allchslots + c * SD_SLOTS, sd_chans[c]->regs, SD_SLOTS * sizeof(short));
        else memset(allchslots + c * SD_SLOTS, 0, SD_SLOTS * sizeof(short));
    }
    pthread_mutex_unlock(&sd_lock);
    return 0;
}
