/*
 * Stand-in for Photoshop's grading library PSLibrary\PSTEST.DLL, the one entry HXPhotoshopPing
 * calls through DllImport:  double PSTEST(char **path, char **answer).
 * Mono reaches it through the <dllmap> in HXPhotoshopPing.dll.config.
 *
 * It reads the rule text the way HXPhotoshopPing reads it (the first line naming the image with
 * /testName; then as AnalysisAnsCont: CRLF lines, "/Key value" clauses, "/Key [value score]" scored
 * clauses, "<<" ">>" nesting), opens that image in the folder and checks the scored clauses it can read from
 * the file: Width, Height (PSD header, JPEG frame, PNG IHDR), Mode, Depth and Channels.
 * It returns the sum of the scores of the clauses that hold, and writes back into *answer, in
 * the format AnalysisResult parses ("#[EKey=..;EText=..;ERelative=..]#[...]#"), one entry per
 * clause that fails or that it cannot check, each after its enclosing clauses.
 * Errors are the negative codes HXPhotoshopPing lists (-4 empty parameter, -20 no scored clause,
 * -27 invalid file, -32 file format mismatch). Strings arrive as UTF-8 (Mono's LPStr marshalling);
 * the caller reserves 65536 bytes after the rule text for the answer written back.
 */
#include <ctype.h>
#include <dirent.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAXC 512
#define RESERVED 65536

typedef struct {
    char key[128], value[256];
    double score;
    int scored, parent, failed, emitted;
} Clause;

typedef struct {
    long width, height, depth, channels;
    const char *mode;
} Image;

static Clause cl[MAXC];
static int ncl;

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

static unsigned long be(const unsigned char *p, int n)
{
    unsigned long v = 0;
    while (n--) v = (v << 8) | *p++;
    return v;
}

/* Parses the rule as AnalysisAnsCont does; returns the number of clauses. */
static int parse_rule(char *text)
{
    int stack[64], depth = 0, last = -1, flagData = 0;
    char *line = text, *end;
    ncl = 0;
    while ((end = strstr(line, "\r\n")) != NULL) {
        char *tok[4], *s, *save;
        int n = 0;
        *end = 0;
        s = trim(line);
        line = trim(end + 2);   /* like AnalysisAnsCont, so a last line loses its CRLF and is not read */
        if (strcmp(s, "<<") == 0) {
            if (depth < 64) stack[depth++] = last;
            continue;
        }
        if (strcmp(s, ">>") == 0) {
            if (depth > 0) depth--;
            continue;
        }
        for (char *t = strtok_r(s, " ", &save); t && n < 4; t = strtok_r(NULL, " ", &save)) tok[n++] = t;
        if (n < 2 || ncl >= MAXC) continue;
        Clause *c = &cl[ncl];
        memset(c, 0, sizeof *c);
        c->parent = depth > 0 ? stack[depth - 1] : -1;
        snprintf(c->key, sizeof c->key, "%s", tok[0] + 1);
        size_t kl = strlen(tok[0]);
        if (n == 3) {
            size_t sl = strlen(tok[2]);
            snprintf(c->value, sizeof c->value, "%s", tok[1] + 1);
            if (sl > 0) tok[2][sl - 1] = 0;
            c->score = atof(tok[2]);
            c->scored = 1;
        } else if (kl >= 5 && strcasecmp(tok[0] + kl - 5, "_data") == 0) {
            flagData = 1;
            snprintf(c->value, sizeof c->value, "%s", tok[1]);
        } else if (flagData) {
            c->score = atof(tok[1]);
            c->scored = 1;
            flagData = 0;
        } else {
            snprintf(c->value, sizeof c->value, "%s", tok[1]);
        }
        last = ncl++;
    }
    return ncl;
}

static int read_image(const char *file, Image *img)
{
    unsigned char h[32], b[16];
    FILE *f = fopen(file, "rb");
    int ok = -32;
    if (!f) return -27;
    memset(img, 0, sizeof *img);
    if (fread(h, 1, sizeof h, f) < 26) { fclose(f); return -32; }
    if (memcmp(h, "8BPS", 4) == 0) {
        static const char *modes[] = { "Bitmap", "Grayscale", "Indexed", "RGB", "CMYK", "", "", "Multichannel", "Duotone", "Lab" };
        unsigned m = (unsigned)be(h + 24, 2);
        img->channels = (long)be(h + 12, 2);
        img->height = (long)be(h + 14, 4);
        img->width = (long)be(h + 18, 4);
        img->depth = (long)be(h + 22, 2);
        img->mode = m < 10 ? modes[m] : "";
        ok = 0;
    } else if (memcmp(h, "\x89PNG\r\n\x1a\n", 8) == 0 && memcmp(h + 12, "IHDR", 4) == 0) {
        static const long chans[] = { 1, 0, 3, 1, 2, 0, 4 };
        unsigned t = h[25];
        img->width = (long)be(h + 16, 4);
        img->height = (long)be(h + 20, 4);
        img->depth = h[24];
        img->channels = t < 7 ? chans[t] : 0;
        img->mode = t == 3 ? "Indexed" : (t == 2 || t == 6) ? "RGB" : "Grayscale";
        ok = 0;
    } else if (h[0] == 0xFF && h[1] == 0xD8) {
        /* walk the JPEG segments to the first start-of-frame marker */
        long pos = 2;
        while (fseek(f, pos, SEEK_SET) == 0 && fread(b, 1, 4, f) == 4 && b[0] == 0xFF) {
            unsigned mk = b[1], len = (unsigned)be(b + 2, 2);
            if (mk >= 0xC0 && mk <= 0xCF && mk != 0xC4 && mk != 0xC8 && mk != 0xCC) {
                if (fread(b, 1, 6, f) != 6) break;
                img->depth = b[0];
                img->height = (long)be(b + 1, 2);
                img->width = (long)be(b + 3, 2);
                img->channels = b[5];
                img->mode = b[5] == 1 ? "Grayscale" : b[5] == 4 ? "CMYK" : "RGB";
                ok = 0;
                break;
            }
            pos += 2 + len;
        }
    }
    fclose(f);
    return ok;
}

/* Finds the image in dir: the exact name, else one equal to it once spaces are removed, ignoring case. */
static int find_file(const char *dir, const char *name, char *out, size_t size)
{
    DIR *d;
    struct dirent *e;
    FILE *f;
    snprintf(out, size, "%s/%s", dir, name);
    if ((f = fopen(out, "rb")) != NULL) { fclose(f); return 1; }
    if ((d = opendir(dir)) == NULL) return 0;
    while ((e = readdir(d)) != NULL) {
        char squeezed[512];
        size_t j = 0;
        for (const char *p = e->d_name; *p && j < sizeof squeezed - 1; p++)
            if (*p != ' ') squeezed[j++] = *p;
        squeezed[j] = 0;
        if (strcasecmp(squeezed, name) == 0) {
            snprintf(out, size, "%s/%s", dir, e->d_name);
            closedir(d);
            return 1;
        }
    }
    closedir(d);
    return 0;
}

/* Checks one scored clause; returns 1 when it holds, 0 when not, -1 when the image cannot tell. */
static int check(const Clause *c, const Image *img, char *actual, size_t size, const char **label)
{
    static const struct { const char *key, *label; } names[] = {
        { "Width", "宽度" }, { "Height", "高度" }, { "Depth", "位深度" }, { "Channels", "通道数" }, { "Mode", "颜色模式" } };
    const long nums[] = { img->width, img->height, img->depth, img->channels };
    for (int i = 0; i < 5; i++) {
        if (strcasecmp(c->key, names[i].key) != 0) continue;
        *label = names[i].label;
        if (i == 4) {
            snprintf(actual, size, "%s", img->mode ? img->mode : "");
            return strcasecmp(c->value, actual) == 0;
        }
        snprintf(actual, size, "%ld", nums[i]);
        return fabs(atof(c->value) - (double)nums[i]) < 1e-6;
    }
    return -1;
}

static void append(char *out, size_t cap, const char *key, const char *text, const char *rel)
{
    size_t len = strlen(out);
    if (len < cap) snprintf(out + len, cap - len, "%sEKey=%s;EText=%s;ERelative=%s", len > 0 ? "]#[" : "", key, text, rel);
}

static void emit(int i, char *out, size_t cap, const char *text)
{
    int p = cl[i].parent;
    if (cl[i].emitted) return;
    if (p >= 0) emit(p, out, cap, cl[p].value);
    append(out, cap, cl[i].key, text, p >= 0 ? cl[p].key : "root");
    cl[i].emitted = 1;
}

double PSTEST(char **path, char **answer)
{
    char *rule, *p, dir[4096], file[4600], name[256] = "", *result;
    size_t cap;
    double got = 0;
    int scored = 0, rc;
    Image img;

    if (!path || !*path || !answer || !*answer) return -4;
    cap = strlen(*answer) + RESERVED;
    rule = strdup(*answer);
    snprintf(dir, sizeof dir, "%s", *path);
    for (p = dir; *p; p++) if (*p == '\\') *p = '/';

    /* the image is named on the first line, as PhotoshopPing's ReadDestFileName reads it */
    snprintf(file, sizeof file, "%.*s", (int)strcspn(rule, "\n"), rule);
    if ((p = strstr(file, "/testName")) != NULL) {
        memmove(p, p + 9, strlen(p + 9) + 1);
        snprintf(name, sizeof name, "%s", trim(file));
    }
    parse_rule(rule);
    for (int i = 0; i < ncl; i++) scored += cl[i].scored;
    if (scored == 0) { free(rule); return -20; }
    if (!name[0] || !find_file(dir, name, file, sizeof file)) { free(rule); return -27; }
    if ((rc = read_image(file, &img)) != 0) { free(rule); return rc; }

    result = calloc(cap + 1, 1);
    for (int i = 0; i < ncl; i++) {
        char actual[64], text[512];
        const char *label = cl[i].key;
        int ok;
        if (!cl[i].scored) continue;
        ok = check(&cl[i], &img, actual, sizeof actual, &label);
        if (ok == 1) { got += cl[i].score; continue; }
        if (ok == 0) snprintf(text, sizeof text, "%s应为%s，实际为%s", label, cl[i].value, actual);
        else snprintf(text, sizeof text, "无法检查%s", cl[i].key);
        emit(i, result, cap, text);
    }
    /* the answer buffer holds the rule text plus the reserved room; the result goes back in place */
    if (result[0]) snprintf(*answer, cap, "#[%s]#", result);
    else (*answer)[0] = 0;
    free(result);
    free(rule);
    return got;
}
