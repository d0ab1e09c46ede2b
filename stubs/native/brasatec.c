/* Stand-in for the DaldaVex driver DLL brasatec.dll, for running and testing here (Mono loads it as
 * libbrasatec.so from the program's folder): the functions that BrasaTec.IO.DaldaVex, BrasaTec.CDaldaVex
 * and QUATEREN.DaldaVex.SDInterface import, over channels kept in memory (sdchannels.h). There is no
 * data logger here: getdata gives each requested slot its live value in every row. The programmer
 * (getSDProg/setSDProg) keeps recipes 1..300, an edit buffer and a run buffer per channel. */
#include "sdchannels.h"

/* channel record offsets, as BrasaTec.CDaldaVex names them */
#define REC_PCHAN 12
#define REC_ERRS 30
#define REC_STATUS 48
#define REC_LCHAN 52

/* programmer: status words, then the run and the edit buffer (SDIORecipe reads them at 0, 20, 130) */
#define PRG_STATUS 20
#define PRG_BUFFER 110
#define PRG_PROGNUMSTEP 2
#define PRG_SOAKTIMER 7
#define PRG_HOLD 12
#define PRG_RECIPES 300

enum { SD_SUCCESS = 0, SD_INVALID_REQUEST = 4, SD_NOT_INSTALLED = 5 };

typedef struct {
    short status[PRG_STATUS];
    short run[PRG_BUFFER];
    short edit[PRG_BUFFER];
    short recipes[PRG_RECIPES + 1][PRG_BUFFER];
} sd_programmer;

static sd_programmer *sd_progs[SD_CHANNELS];

static sd_programmer *sd_prog(int chan)
{
    if (chan < 0 || chan >= SD_CHANNELS) return NULL;
    if (!sd_progs[chan]) sd_progs[chan] = calloc(1, sizeof(sd_programmer));
    return sd_progs[chan];
}

short rw_inst(const char *mode, short chan, short slavetbl, short id, short *dataval, char *error_buffer)
{
    return sd_rw_inst(mode, chan, slavetbl, id, dataval, error_buffer);
}

short getbuff_all(short *allchslots, short chan)
{
    return sd_getbuff_all(allchslots, chan);
}

static void put_word(unsigned char *rec, int at, int value)
{
    rec[at] = value & 0xff;
    rec[at + 1] = (value >> 8) & 0xff;
}

/* Fills the 80-byte channel record: physical and logical channel, error count, and a nonzero status
 * word (the channel always answers here). -1 for a channel outside 0..127. */
int getchinfo(short chan, unsigned char *chinfo)
{
    sd_channel *c;
    if (!chinfo) return -1;
    pthread_mutex_lock(&sd_lock);
    c = sd_chan(chan);
    if (c) {
        memset(chinfo, 0, SD_SLOTS);
        put_word(chinfo, REC_PCHAN, chan);
        put_word(chinfo, REC_LCHAN, chan);
        put_word(chinfo, REC_ERRS, c->errors);
        put_word(chinfo, REC_STATUS, 1);
    }
    pthread_mutex_unlock(&sd_lock);
    return c ? 0 : -1;
}

/* slmap lists (chan << 8 | slot) ending with 0; logdata gets size / columns rows, each column the
 * live value of its slot. A slot that cannot be read gets dval (opt 1) or 0x8080. 1 on success. */
static short sd_getdata(short *slmap, short *logdata, int size, short opt, short dval)
{
    int cols = 0, rows, r, k;
    if (!slmap || !logdata) return 0;
    while (slmap[cols] != 0) cols++;
    if (cols == 0 || size < cols) return 0;
    rows = size / cols;
    pthread_mutex_lock(&sd_lock);
    for (k = 0; k < cols; k++) {
        int chan = (unsigned short)slmap[k] >> 8, slot = slmap[k] & 0xff;
        sd_channel *c = slot < SD_SLOTS ? sd_chan(chan) : NULL;
        short v = c ? c->regs[slot] : (opt == 1 ? dval : (short)0x8080);
        for (r = 0; r < rows; r++) logdata[r * cols + k] = v;
    }
    pthread_mutex_unlock(&sd_lock);
    return 1;
}

short getdata(const char *sdate, const char *stime, const char *edate, const char *etime, short timeint,
              short *slmap, short *logdata, int size, short opt, short dval)
{
    return sd_getdata(slmap, logdata, size, opt, dval);
}

short getdataalt(const char *sdate, const char *stime, const char *edate, const char *etime, short timeint,
                 short *slmap, short *logdata, int size, short opt, short dval, const char *altpath)
{
    return sd_getdata(slmap, logdata, size, opt, dval);
}

/* cmd 0 status words, 1 run buffer, 2 edit buffer, 3 all three in that order. */
short getSDProg(short lch, short cmd, short *data)
{
    sd_programmer *p;
    short ret = SD_SUCCESS;
    if (!data) return SD_INVALID_REQUEST;
    pthread_mutex_lock(&sd_lock);
    p = sd_prog(lch);
    if (!p) ret = SD_NOT_INSTALLED;
    else if (cmd == 0) memcpy(data, p->status, sizeof p->status);
    else if (cmd == 1) memcpy(data, p->run, sizeof p->run);
    else if (cmd == 2) memcpy(data, p->edit, sizeof p->edit);
    else if (cmd == 3) {
        memcpy(data, p->status, sizeof p->status);
        memcpy(data + PRG_STATUS, p->run, sizeof p->run);
        memcpy(data + PRG_STATUS + PRG_BUFFER, p->edit, sizeof p->edit);
    }
    else ret = SD_INVALID_REQUEST;
    pthread_mutex_unlock(&sd_lock);
    return ret;
}

/* cmd is the SDProgControl value: 55 save the edit buffer as recipe prog, 66/77 load recipe prog
 * into the edit buffer, 80 start prog at step (program in the low 11 bits, step above), 86 stop,
 * 92 hold, 98 continue, 104 advance a step, 1000 set the soak timer to prog. */
short setSDProg(short lch, short cmd, short prog, short step)
{
    sd_programmer *p;
    short ret = SD_SUCCESS;
    int running, cur;
    pthread_mutex_lock(&sd_lock);
    p = sd_prog(lch);
    if (!p) {
        pthread_mutex_unlock(&sd_lock);
        return SD_NOT_INSTALLED;
    }
    cur = (unsigned short)p->status[PRG_PROGNUMSTEP];
    running = cur / 2048 > 0;
    switch (cmd) {
    case 55:
    case 66:
    case 77:
    case 80:
        if (prog < 1 || prog > PRG_RECIPES) { ret = SD_INVALID_REQUEST; break; }
        if (cmd == 55) memcpy(p->recipes[prog], p->edit, sizeof p->edit);
        else if (cmd == 80) {
            memcpy(p->run, p->recipes[prog], sizeof p->run);
            p->status[PRG_PROGNUMSTEP] = (short)(prog + (step > 0 ? step : 1) * 2048);
            p->status[PRG_HOLD] = 0;
        }
        else memcpy(p->edit, p->recipes[prog], sizeof p->edit);
        break;
    case 86:
        p->status[PRG_PROGNUMSTEP] = (short)(cur % 2048);
        p->status[PRG_HOLD] = 0;
        break;
    case 92:
    case 98:
        if (running) p->status[PRG_HOLD] = cmd == 92;
        break;
    case 104:
        if (running) p->status[PRG_PROGNUMSTEP] = (short)(cur + 2048);
        break;
    case 1000:
        p->status[PRG_SOAKTIMER] = prog;
        break;
    default:
        ret = SD_INVALID_REQUEST;
    }
    pthread_mutex_unlock(&sd_lock);
    return ret;
}
