/* STAND-IN for the native label renderer customxmltoimg.dll, which cannot be had here.
 * It keeps each handler's template path and dictionaries, reads the canvas size from the
 * template's root element (width/height attributes, overridable by the object tags
 * "<name>.width" and "<name>.height"), and writes a plain blank (white) BMP image of that size.
 * The parse check answers from whether the template's tags are well nested. Strings come in as
 * UTF-16 with their lengths, as XmlToImgEngine passes them. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <dirent.h>

#define MAXE 256
typedef struct { char key[256]; char val[1024]; } entry;
typedef struct { entry e[MAXE]; int n; } dict;
typedef struct { char path[4096]; dict tags, objtags, links; } handler;

static volatile int initialized = 0;

static void from16(const uint16_t *s, int len, char *out, int size) {
    int j = 0;
    for (int i = 0; s && i < len && j < size - 4; i++) {
        uint32_t c = s[i];
        if (c < 0x80) out[j++] = (char)c;
        else if (c < 0x800) { out[j++] = 0xC0 | (c >> 6); out[j++] = 0x80 | (c & 0x3F); }
        else { out[j++] = 0xE0 | (c >> 12); out[j++] = 0x80 | ((c >> 6) & 0x3F); out[j++] = 0x80 | (c & 0x3F); }
    }
    out[j] = 0;
}

static void to16(const char *s, uint16_t *out, int size) {
    int j = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && j < size - 1) {
        uint32_t c = *p++;
        if (c >= 0xE0) { c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0) { c = ((c & 0x1F) << 6) | (p[0] & 0x3F); p += 1; }
        out[j++] = (uint16_t)c;
    }
    out[j] = 0;
}

static const char *dict_get(dict *d, const char *key) {
    for (int i = 0; i < d->n; i++) if (!strcmp(d->e[i].key, key)) return d->e[i].val;
    return NULL;
}

static int dict_set(dict *d, const char *key, const char *val) {
    int i = 0;
    while (i < d->n && strcmp(d->e[i].key, key)) i++;
    if (i == MAXE) return 1;
    if (i == d->n) d->n++;
    snprintf(d->e[i].key, sizeof d->e[i].key, "%s", key);
    snprintf(d->e[i].val, sizeof d->e[i].val, "%s", val);
    return 0;
}

static char *read_file(const char *path) {
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc(n + 1);
    buf[fread(buf, 1, n, f)] = 0;
    fclose(f);
    return buf;
}

/* The value of attribute name in the element that starts at tag, or NULL. */
static int attr(const char *tag, const char *name, char *out, int size) {
    const char *end = strchr(tag, '>');
    char pattern[64];
    snprintf(pattern, sizeof pattern, " %s=\"", name);
    const char *p = strstr(tag, pattern);
    if (!p || (end && p > end)) return 0;
    p += strlen(pattern);
    int j = 0;
    while (*p && *p != '"' && j < size - 1) out[j++] = *p++;
    out[j] = 0;
    return 1;
}

static const char *root_element(const char *xml) {
    const char *p = xml;
    while ((p = strchr(p, '<')) && (p[1] == '?' || p[1] == '!')) p++;
    return p;
}

/* 0 when every element is closed in order; otherwise 1 and a message. */
static int check_xml(const char *xml, char *msg, int size) {
    char stack[64][128];
    int depth = 0, roots = 0;
    for (const char *p = xml; (p = strchr(p, '<')); p++) {
        if (p[1] == '?' || p[1] == '!') continue;
        const char *end = strchr(p, '>');
        if (!end) { snprintf(msg, size, "unterminated tag"); return 1; }
        int closing = p[1] == '/';
        const char *n = p + 1 + closing;
        int len = (int)strcspn(n, " \t\r\n/>");
        char name[128];
        snprintf(name, sizeof name, "%.*s", len < 127 ? len : 127, n);
        if (closing) {
            if (depth == 0 || strcmp(stack[depth - 1], name)) { snprintf(msg, size, "unexpected </%s>", name); return 1; }
            depth--;
        } else {
            if (depth == 0) roots++;
            if (end[-1] != '/') {
                if (depth == 64) { snprintf(msg, size, "nesting too deep"); return 1; }
                strcpy(stack[depth++], name);
            }
        }
        p = end;
    }
    if (depth) { snprintf(msg, size, "<%s> is not closed", stack[depth - 1]); return 1; }
    if (roots != 1) { snprintf(msg, size, "the template must hold one root element"); return 1; }
    msg[0] = 0;
    return 0;
}

/* The stand-in has no event loop to run, so it returns and the engine's thread ends with it:
   a thread parked in native code would keep Mono from shutting down. */
void xmlToImgInitializeQtNoReturn(void) { initialized = 1; }
int xmlToImgQtInitialized(void) { return initialized; }
void *xmlToImgSetPluginPathUnicode(const uint16_t *path, int len) { return NULL; }

void *xmlToImgCreateHandlerUnicode(const uint16_t *path, int len) {
    handler *h = calloc(1, sizeof(handler));
    from16(path, len, h->path, sizeof h->path);
    if (access(h->path, R_OK)) { free(h); return NULL; }
    return h;
}

void *xmlToImgCreateHandlerWithDirsUnicode(const uint16_t *path, int len, const char *d1, int l1, const char *d2, int l2) {
    return xmlToImgCreateHandlerUnicode(path, len);
}

static int set16(dict *d, const uint16_t *k, int kl, const uint16_t *v, int vl) {
    char key[256], val[1024];
    from16(k, kl, key, sizeof key);
    from16(v, vl, val, sizeof val);
    return dict_set(d, key, val);
}

static int get16(dict *d, const uint16_t *k, int kl, uint16_t *buf, int size) {
    char key[256];
    from16(k, kl, key, sizeof key);
    const char *v = dict_get(d, key);
    if (!v) return 1;
    to16(v, buf, size);
    return 0;
}

int xmlToImgSetTagDictionaryUnicode(handler *h, const uint16_t *k, int kl, const uint16_t *v, int vl) { return set16(&h->tags, k, kl, v, vl); }
int xmlToImgSetObjectTagDictionaryUnicode(handler *h, const uint16_t *k, int kl, const uint16_t *v, int vl) { return set16(&h->objtags, k, kl, v, vl); }
int xmlToImgGetObjectTagDictionaryUnicode(handler *h, const uint16_t *k, int kl, uint16_t *buf, int size) { return get16(&h->objtags, k, kl, buf, size); }
int xmlToImgSetObjectLinkDictionaryUnicode(handler *h, const uint16_t *k, int kl, const uint16_t *v, int vl) { return set16(&h->links, k, kl, v, vl); }
int xmlToImgGetObjectLinkDictionaryUnicode(handler *h, const uint16_t *k, int kl, uint16_t *buf, int size) { return get16(&h->links, k, kl, buf, size); }

/* A param file lists <param tag="Object.property" value="..."/> elements. */
static int read_params(const uint16_t *path, int len, dict *out) {
    char file[4096];
    from16(path, len, file, sizeof file);
    char *xml = read_file(file);
    if (!xml) return 1;
    char tag[256], val[1024];
    for (const char *p = xml; (p = strstr(p, "<param ")); p++)
        if (attr(p, "tag", tag, sizeof tag) && attr(p, "value", val, sizeof val)) dict_set(out, tag, val);
    free(xml);
    return 0;
}

int xmlToImgSetDictionaryFromParamFileUnicode(handler *h, const uint16_t *path, int len) { return read_params(path, len, &h->objtags); }

int xmlToImgGetDictionaryFromParamFileUnicode(handler *h, const uint16_t *path, int len, uint16_t *tags, uint16_t *values, int size) {
    dict d = { .n = 0 };
    if (read_params(path, len, &d)) return 1;
    char *t = calloc(1, size * 4), *v = calloc(1, size * 4);
    for (int i = 0; i < d.n; i++) {
        if (i) { strcat(t, ";"); strcat(v, ";"); }
        strncat(t, d.e[i].key, size - strlen(t) - 2);
        strncat(v, d.e[i].val, size - strlen(v) - 2);
    }
    to16(t, tags, size);
    to16(v, values, size);
    free(t); free(v);
    return 0;
}

/* The canvas size: the root's attribute, or the object tag "<root name>.<attribute>". */
static int canvas_value(handler *h, const char *root, const char *name, int fallback) {
    char obj[128] = "", key[256], val[64];
    attr(root, "name", obj, sizeof obj);
    snprintf(key, sizeof key, "%s.%s", obj, name);
    const char *tagged = dict_get(&h->objtags, key);
    if (tagged) return atoi(tagged);
    return attr(root, name, val, sizeof val) ? atoi(val) : fallback;
}

int xmlToImgGetPrinterSettings(handler *h, int *width, int *height, int *dpi) {
    char *xml = read_file(h->path);
    if (!xml) return 1;
    const char *root = root_element(xml);
    *width = root ? canvas_value(h, root, "width", 0) : 0;
    *height = root ? canvas_value(h, root, "height", 0) : 0;
    *dpi = root ? canvas_value(h, root, "dpi", 203) : 203;
    free(xml);
    return 0;
}

static void put32(FILE *f, uint32_t v) { fputc(v, f); fputc(v >> 8, f); fputc(v >> 16, f); fputc(v >> 24, f); }

int xmlToImgCreateImageUnicode(handler *h, const uint16_t *path, int len) {
    int w, hgt, dpi;
    if (xmlToImgGetPrinterSettings(h, &w, &hgt, &dpi)) return 1;
    if (w <= 0 || hgt <= 0) return 2;
    char file[4096];
    from16(path, len, file, sizeof file);
    FILE *f = fopen(file, "wb");
    if (!f) return 3;
    int row = (w * 3 + 3) & ~3;
    uint32_t ppm = (uint32_t)(dpi * 39.3701 + 0.5);
    fputc('B', f); fputc('M', f);
    put32(f, 54 + row * hgt); put32(f, 0); put32(f, 54);
    put32(f, 40); put32(f, w); put32(f, hgt);
    fputc(1, f); fputc(0, f); fputc(24, f); fputc(0, f);
    put32(f, 0); put32(f, row * hgt); put32(f, ppm); put32(f, ppm); put32(f, 0); put32(f, 0);
    for (int y = 0; y < hgt; y++) for (int x = 0; x < row; x++) fputc(x < w * 3 ? 255 : 0, f);
    fclose(f);
    return 0;
}

int xmlToImgFreeHandler(handler *h) { free(h); return 0; }

/* The font families it can draw: the font files installed on this machine. */
static void add_fonts(const char *dir, char *list, int size, int depth) {
    DIR *d = opendir(dir);
    if (!d) return;
    struct dirent *e;
    while ((e = readdir(d))) {
        if (e->d_name[0] == '.') continue;
        char sub[4096];
        snprintf(sub, sizeof sub, "%s/%s", dir, e->d_name);
        const char *dot = strrchr(e->d_name, '.');
        if (dot && (!strcasecmp(dot, ".ttf") || !strcasecmp(dot, ".otf"))) {
            if ((int)(strlen(list) + strlen(e->d_name) + 2) >= size) break;
            if (*list) strcat(list, ";");
            strncat(list, e->d_name, dot - e->d_name);
        } else if (depth < 4) add_fonts(sub, list, size, depth + 1);
    }
    closedir(d);
}

char *xmlToImgAvailableFontList(void) {
    char *list = calloc(1, 65536);
    add_fonts("/usr/share/fonts", list, 65536, 0);
    return list;
}

void xmlToImgFreeFontList(char *list) { free(list); }

int xmlToImgCheckCorrect(handler *h, char *buf, int size) {
    char *xml = read_file(h->path);
    if (!xml) { snprintf(buf, size, "cannot read %s", h->path); return 1; }
    int r = check_xml(xml, buf, size);
    free(xml);
    return r;
}

int xmlToImgGetFontPropertyUnicode(handler *h, const uint16_t *font, int len, int *bold, int *italic) {
    char name[256];
    from16(font, len, name, sizeof name);
    *bold = strstr(name, "Bold") != NULL;
    *italic = strstr(name, "Italic") != NULL || strstr(name, "Oblique") != NULL;
    return 0;
}

int xmlToImgClearAllDictionary(handler *h) { h->tags.n = h->objtags.n = h->links.n = 0; return 0; }
