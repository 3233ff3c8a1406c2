/*
 * pfmhid.c - stand-in for PFMHID.dll, the USB HID driver of the peak-flow meter.
 *
 * The meter is a device that this machine lacks.  This small library takes the
 * place of its driver: Mono loads it for [DllImport("PFMHID.dll")] as
 * libPFMHID.so placed beside the assembly that declares PFMDLL
 * (ProjectOperation/PFMDLL.cs).
 *   Build: gcc -shared -fPIC -O2 -o libPFMHID.so stubs/pfmhid.c
 *
 * The meter's state lives in a plain text file named by the environment
 * variable PFM_METER_FILE.  It is re-read on every call and rewritten on every
 * write.  A missing file (or an unset variable) means no meter is plugged in:
 * PfmInitUsb returns 0 and every other entry point fails (returns 0).
 *
 * File format, one item per line ('#' starts a comment; other lines are kept
 * as they are when the file is rewritten):
 *   id 12                                  meter ID (FirmwareID); absent = 0
 *   clock_offset -30                       meter clock minus host local clock, seconds
 *   best 450                               personal best PEF, L/min; absent = 0
 *   reading 2026-12-01 08:00:00 420 3.10   stored reading: local date, time,
 *                                          PEF (L/min), FEV1 (L); at most 400;
 *                                          PfmClearMemory drops these lines
 *
 * Entry points (C# signatures in PFMDLL.cs): functions returning C# bool return
 * a 4-byte BOOL (1 true, 0 false); functions returning C# short return 1 on
 * success and 0 on failure.
 */
#define _GNU_SOURCE
#include <locale.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_READINGS 400

typedef struct {   /* Win32 SYSTEMTIME */
    uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SystemTime;

typedef struct {   /* PFMDLL.PfmData, 9,600 bytes */
    int32_t PEF[MAX_READINGS];
    float FEV1[MAX_READINGS];
    SystemTime time[MAX_READINGS];
} PfmData;

typedef struct { int y, mo, d, h, mi, s; int32_t pef; float fev1; } Reading;

typedef struct {
    int32_t id, best, count;
    int64_t clock_offset;
    Reading r[MAX_READINGS];
} Meter;

static const char *state_path(void)
{
    const char *p = getenv("PFM_METER_FILE");
    return (p && *p) ? p : NULL;
}

/* Reads the state file into *m; returns 0 when there is no meter. */
static int load(Meter *m)
{
    const char *path = state_path();
    FILE *f = path ? fopen(path, "r") : NULL;
    char line[512];
    memset(m, 0, sizeof *m);
    if (!f) return 0;
    locale_t c = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
    locale_t old = c ? uselocale(c) : (locale_t)0;   /* "3.10" whatever the host locale */
    while (fgets(line, sizeof line, f)) {
        long long v;
        if (sscanf(line, " id %lld", &v) == 1) m->id = (int32_t)v;
        else if (sscanf(line, " best %lld", &v) == 1) m->best = (int32_t)v;
        else if (sscanf(line, " clock_offset %lld", &v) == 1) m->clock_offset = v;
        else if (m->count < MAX_READINGS) {
            Reading *r = &m->r[m->count];
            if (sscanf(line, " reading %d-%d-%d %d:%d:%d %d %f", &r->y, &r->mo, &r->d,
                       &r->h, &r->mi, &r->s, &r->pef, &r->fev1) == 8)
                m->count++;
        }
    }
    if (c) { uselocale(old); freelocale(c); }
    fclose(f);
    return 1;
}

/* Rewrites the state file: with a value, sets "key value" (replaces the first
 * line for key, or appends one); without one, drops every line for key.  All
 * other lines are kept.  Writes a temp file, then renames. */
static int rewrite(const char *key, const long long *value)
{
    const char *path = state_path();
    FILE *in = path ? fopen(path, "r") : NULL, *out;
    char tmp[4096], line[512], k[64];
    int done = 0;
    if (!in) return 0;
    snprintf(tmp, sizeof tmp, "%s.tmp", path);
    if (!(out = fopen(tmp, "w"))) { fclose(in); return 0; }
    while (fgets(line, sizeof line, in)) {
        if ((!value || !done) && sscanf(line, " %63s", k) == 1 && strcmp(k, key) == 0) {
            if (value) fprintf(out, "%s %lld\n", key, *value);
            done = 1;
        } else {
            fputs(line, out);
            if (!strchr(line, '\n')) fputc('\n', out);
        }
    }
    if (!done && value) fprintf(out, "%s %lld\n", key, *value);
    fclose(in);
    if (fclose(out) != 0 || rename(tmp, path) != 0) { remove(tmp); return 0; }
    return 1;
}

static int store(const char *key, long long value)
{
    return rewrite(key, &value);
}

static uint16_t day_of_week(int y, int m, int d)   /* 0 = Sunday (Sakamoto) */
{
    static const int t[] = {0, 3, 2, 5, 0, 3, 5, 1, 4, 6, 2, 4};
    if (m < 1 || m > 12) return 0;
    if (m < 3) y--;
    return (uint16_t)((y + y / 4 - y / 100 + y / 400 + t[m - 1] + d) % 7);
}

int32_t PfmInitUsb(void)
{
    Meter m;
    return load(&m);
}

int16_t PfmReadID(int32_t *id)
{
    Meter m;
    if (!id || !load(&m)) return 0;
    *id = m.id;
    return 1;
}

int16_t PfmWriteID(int32_t id)
{
    return (int16_t)(id >= 0 && store("id", id));
}

int16_t PfmWriteTime(SystemTime st)   /* passed by value */
{
    Meter m;
    struct tm tm;
    time_t t;
    if (!load(&m)) return 0;
    memset(&tm, 0, sizeof tm);
    tm.tm_year = st.wYear - 1900; tm.tm_mon = st.wMonth - 1; tm.tm_mday = st.wDay;
    tm.tm_hour = st.wHour; tm.tm_min = st.wMinute; tm.tm_sec = st.wSecond;
    tm.tm_isdst = -1;                      /* the given time is host local time */
    if ((t = mktime(&tm)) == (time_t)-1) return 0;
    return (int16_t)store("clock_offset", (long long)(t - time(NULL)));
}

int16_t PfmReadMemory(int32_t *total, PfmData *data)
{
    Meter m;
    int i;
    if (!total || !data || !load(&m)) return 0;
    memset(data, 0, sizeof *data);
    for (i = 0; i < m.count; i++) {
        SystemTime *st = &data->time[i];
        data->PEF[i] = m.r[i].pef;
        data->FEV1[i] = m.r[i].fev1;
        st->wYear = (uint16_t)m.r[i].y; st->wMonth = (uint16_t)m.r[i].mo;
        st->wDay = (uint16_t)m.r[i].d;  st->wHour = (uint16_t)m.r[i].h;
        st->wMinute = (uint16_t)m.r[i].mi; st->wSecond = (uint16_t)m.r[i].s;
        st->wDayOfWeek = day_of_week(m.r[i].y, m.r[i].mo, m.r[i].d);
    }
    *total = m.count;
    return 1;
}

/* Empties the meter's memory: the reading lines go, the rest stays. */
int16_t PfmClearMemory(void)
{
    return (int16_t)rewrite("reading", NULL);
}

int16_t PfmReadBestValue(int32_t *best)
{
    Meter m;
    if (!best || !load(&m)) return 0;
    *best = m.best;
    return 1;
}

int32_t PfmDisconnect(void)
{
    Meter m;
    return load(&m);
}
