/* Stand-in for the Windows kernel32.dll, for running and testing here: the profile-string (INI file)
 * functions that the project imports with [DllImport("kernel32")], which Mono loads as
 * libkernel32.so from the program's folder. The imports use the default (Ansi) character set, so
 * Mono passes UTF-8 char* strings and a char buffer for the StringBuilder.
 * Windows rules kept: section and key names match without regard to case and surrounding blanks;
 * values lose surrounding blanks and one pair of matching quotes; a NULL section lists the section
 * names and a NULL key the key names of the section (each NUL-terminated, the list ended by a
 * second NUL); results that do not fit are truncated (returning nSize-1, or nSize-2 for lists).
 * Backslashes in the file name are taken as '/' and its parts match without regard to case; a
 * name without a folder is taken from the working directory (Windows would use its own folder). Files are written with CRLF line ends. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <dirent.h>
#include <sys/stat.h>

typedef struct { char **lines; int count; } ini_t;

/* The file name as found here: backslashes as '/', and each part of the path matched without
 * regard to case, as Windows does; a part that is not found keeps the given spelling. */
static char *fix_path(const char *path)
{
    char *in = strdup(path), *out = malloc(strlen(path) + 2), *part, *save = NULL, *c;
    struct stat st;
    for (c = in; *c; c++)
        if (*c == '\\') *c = '/';
    out[0] = 0;
    if (in[0] == '/') strcpy(out, "/");
    for (part = strtok_r(in, "/", &save); part; part = strtok_r(NULL, "/", &save)) {
        size_t n = strlen(out);
        DIR *d;
        struct dirent *e;
        if (n > 0 && out[n - 1] != '/') { strcat(out, "/"); n++; }
        strcat(out, part);
        if (stat(out, &st) == 0) continue;
        out[n] = 0;
        d = opendir(n ? out : ".");
        strcat(out, part);
        if (!d) continue;
        while ((e = readdir(d)))
            if (strcasecmp(e->d_name, part) == 0) { strcpy(out + n, e->d_name); break; }
        closedir(d);
    }
    free(in);
    return out;
}

static void ini_load(ini_t *ini, const char *path)
{
    char *name = fix_path(path);
    FILE *f = fopen(name, "rb");
    char buf[4096];
    int cap = 0;
    free(name);
    ini->lines = NULL;
    ini->count = 0;
    if (!f) return;
    while (fgets(buf, sizeof buf, f)) {
        size_t n = strlen(buf);
        while (n > 0 && (buf[n - 1] == '\n' || buf[n - 1] == '\r')) buf[--n] = 0;
        if (ini->count == cap) {
            cap = cap ? cap * 2 : 32;
            ini->lines = realloc(ini->lines, cap * sizeof(char *));
        }
        ini->lines[ini->count++] = strdup(buf);
    }
    fclose(f);
}

static void ini_free(ini_t *ini)
{
    int i;
    for (i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
}

static int ini_save(ini_t *ini, const char *path)
{
    char *name = fix_path(path);
    FILE *f = fopen(name, "wb");
    int i;
    free(name);
    if (!f) return 0;
    for (i = 0; i < ini->count; i++)
        if (ini->lines[i]) fprintf(f, "%s\r\n", ini->lines[i]);
    fclose(f);
    return 1;
}

/* Copies s[0..n) trimmed of blanks into out (size outsz). */
static void trimmed(const char *s, size_t n, char *out, size_t outsz)
{
    while (n > 0 && isspace((unsigned char)*s)) { s++; n--; }
    while (n > 0 && isspace((unsigned char)s[n - 1])) n--;
    if (n >= outsz) n = outsz - 1;
    memcpy(out, s, n);
    out[n] = 0;
}

/* Section name of a "[name]" line, else returns 0. */
static int section_of(const char *line, char *name, size_t sz)
{
    const char *s = line, *e;
    while (isspace((unsigned char)*s)) s++;
    if (*s != '[') return 0;
    e = strchr(s, ']');
    if (!e) e = s + strlen(s);
    trimmed(s + 1, e - s - 1, name, sz);
    return 1;
}

/* Key of a "key=value" line (value start in *val), else returns 0. */
static int key_of(const char *line, char *key, size_t sz, const char **val)
{
    const char *s = line, *eq;
    while (isspace((unsigned char)*s)) s++;
    if (*s == ';' || *s == '[' || *s == 0) return 0;
    eq = strchr(s, '=');
    if (!eq) return 0;
    trimmed(s, eq - s, key, sz);
    if (val) *val = eq + 1;
    return 1;
}

/* Line index of the section header, or -1; *end gets the index after its last line. */
static int find_section(ini_t *ini, const char *section, int *end)
{
    char name[1024];
    int i, j;
    for (i = 0; i < ini->count; i++) {
        if (ini->lines[i] && section_of(ini->lines[i], name, sizeof name) && strcasecmp(name, section) == 0) {
            for (j = i + 1; j < ini->count; j++)
                if (ini->lines[j] && section_of(ini->lines[j], name, sizeof name)) break;
            *end = j;
            return i;
        }
    }
    return -1;
}

static int find_key(ini_t *ini, int from, int to, const char *key, const char **val)
{
    char name[1024];
    int i;
    for (i = from; i < to; i++)
        if (ini->lines[i] && key_of(ini->lines[i], name, sizeof name, val) && strcasecmp(name, key) == 0)
            return i;
    return -1;
}

/* Copies one string into the caller's buffer; returns chars copied without the NUL. */
static int copy_out(const char *s, char *buf, int size)
{
    int n = (int)strlen(s);
    if (size <= 0) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(buf, s, n);
    buf[n] = 0;
    return n;
}

/* Appends a name to a double-NUL list; returns 0 once the buffer is full. */
static int list_add(const char *s, char *buf, int size, int *pos)
{
    int n = (int)strlen(s) + 1;
    if (*pos + n > size - 1) {
        int room = size - 1 - *pos;
        if (room > 0) { memcpy(buf + *pos, s, room); *pos += room; }
        return 0;
    }
    memcpy(buf + *pos, s, n);
    *pos += n;
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buf, int size, const char *file)
{
    ini_t ini;
    char name[1024], value[4096];
    const char *val;
    int start, end, i, pos = 0, full = 1, ret;

    if (size <= 0 || !buf) return 0;
    ini_load(&ini, file ? file : "");

    if (!section || !key) {
        /* list of section names, or of the section's key names */
        if (!section) {
            for (i = 0; i < ini.count && full; i++)
                if (section_of(ini.lines[i], name, sizeof name)) full = list_add(name, buf, size, &pos);
        } else if ((start = find_section(&ini, section, &end)) >= 0) {
            for (i = start + 1; i < end && full; i++)
                if (key_of(ini.lines[i], name, sizeof name, NULL)) full = list_add(name, buf, size, &pos);
        }
        ini_free(&ini);
        if (!full) {
            if (size == 1) { buf[0] = 0; return 0; }
            buf[size - 2] = 0;
            buf[size - 1] = 0;
            return size - 2;
        }
        buf[pos] = 0;
        if (pos == 0 && size > 1) buf[1] = 0;
        return pos;
    }

    if ((start = find_section(&ini, section, &end)) >= 0 && find_key(&ini, start + 1, end, key, &val) >= 0) {
        size_t n;
        trimmed(val, strlen(val), value, sizeof value);
        n = strlen(value);
        if (n >= 2 && (value[0] == '"' || value[0] == '\'') && value[n - 1] == value[0]) {
            memmove(value, value + 1, n - 2);
            value[n - 2] = 0;
        }
    } else {
        /* the default loses trailing blanks */
        size_t n;
        snprintf(value, sizeof value, "%s", def ? def : "");
        n = strlen(value);
        while (n > 0 && isspace((unsigned char)value[n - 1])) value[--n] = 0;
    }
    ini_free(&ini);
    ret = copy_out(value, buf, size);
    return ret;
}

/* Returns int, as the project's import declares it; nonzero on success. */
int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    ini_t ini;
    int start, end, k, i, last, ok;
    char *line;

    if (!section || !file) return 0;
    ini_load(&ini, file);
    start = find_section(&ini, section, &end);

    if (!key) {
        /* a NULL key removes the whole section */
        if (start >= 0)
            for (i = start; i < end; i++) { free(ini.lines[i]); ini.lines[i] = NULL; }
    } else if (!value) {
        /* a NULL value removes the key */
        if (start >= 0 && (k = find_key(&ini, start + 1, end, key, NULL)) >= 0) {
            free(ini.lines[k]);
            ini.lines[k] = NULL;
        }
    } else {
        line = malloc(strlen(key) + strlen(value) + 2);
        sprintf(line, "%s=%s", key, value);
        if (start < 0) {
            ini.lines = realloc(ini.lines, (ini.count + 3) * sizeof(char *));
            if (ini.count > 0 && ini.lines[ini.count - 1][0] != 0) ini.lines[ini.count++] = strdup("");
            ini.lines[ini.count] = malloc(strlen(section) + 3);
            sprintf(ini.lines[ini.count++], "[%s]", section);
            ini.lines[ini.count++] = line;
        } else if ((k = find_key(&ini, start + 1, end, key, NULL)) >= 0) {
            free(ini.lines[k]);
            ini.lines[k] = line;
        } else {
            /* new key after the section's last non-blank line */
            last = start;
            for (i = start + 1; i < end; i++)
                if (ini.lines[i][0] != 0) last = i;
            ini.lines = realloc(ini.lines, (ini.count + 1) * sizeof(char *));
            memmove(ini.lines + last + 2, ini.lines + last + 1, (ini.count - last - 1) * sizeof(char *));
            ini.lines[last + 1] = line;
            ini.count++;
        }
    }
    ok = ini_save(&ini, file);
    ini_free(&ini);
    return ok;
}
