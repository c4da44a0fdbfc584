/*
 * Stand-in for the instrument dataset library (FioLib.dll), reading the
 * plain-XML stand-in dataset format instead of the instrument's own files.
 *
 * Mono maps DllImport("FioLib.dll") to libFioLib.so. The contract is
 * src/FioLayer/NativeFunctions.cs: string parameters arrive as UTF-8
 * char*, "ref string" as char**, a C# bool return is a 4-byte int, and
 * every string getter returns a NUL-terminated UTF-16LE string owned by
 * this library (never NULL).
 *
 * A *.set / *.xset file of the stand-in format looks like
 *
 *   <?xml version="1.0" encoding="utf-8"?>
 *   <Dataset>
 *     <ModelNumber>...</ModelNumber> <SerialNumber/> <SoftwareVersion/>
 *     <Year/> <Month/> <Day/> <Hour/> <Minute/> <Second/>
 *     <SiteName/> <Comments/> <UserName/>
 *     <GpsDataIsValid/> <LatitudeDegrees/> <LatitudeMinutes/>
 *     <LatitudeSeconds/> <LatitudeNegative/> <LongitudeDegrees/>
 *     <LongitudeMinutes/> <LongitudeSeconds/> <LongitudeNegative/>
 *     <AltitudeInMeters/>
 *     <Password/>    absent or empty: not protected
 *     <ScreenShot/>  base64 of a PNG or BMP file
 *     <Info/>        tab-separated text header (not read here)
 *   </Dataset>
 *
 * Children may come in any order and may be missing (empty / 0). Texts are
 * UTF-8 with the usual XML escapes; numbers use '.' as decimal point.
 *
 * Build: gcc -shared -fPIC -O2 -o libFioLib.so FioLib.c
 */
#define _POSIX_C_SOURCE 200809L
#include <locale.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

enum { ERR_NONE = 0, ERR_FAILED = 1, ERR_NO_MODEL = 77, ERR_PASSWORD = 79 };
enum { READ_OK = 0, READ_CANNOT_OPEN = -1, READ_NOT_DATASET = -2 };

/* The children of <Dataset> this library reads. */
enum {
    F_MODEL, F_SERIAL, F_SOFTWARE, F_YEAR, F_MONTH, F_DAY, F_HOUR, F_MINUTE,
    F_SECOND, F_SITE, F_COMMENTS, F_USER, F_GPS_VALID, F_LAT_DEG, F_LAT_MIN,
    F_LAT_SEC, F_LAT_NEG, F_LON_DEG, F_LON_MIN, F_LON_SEC, F_LON_NEG,
    F_ALTITUDE, F_PASSWORD, F_SCREENSHOT, F_COUNT
};

static const char *const field_names[F_COUNT] = {
    "ModelNumber", "SerialNumber", "SoftwareVersion", "Year", "Month", "Day",
    "Hour", "Minute", "Second", "SiteName", "Comments", "UserName",
    "GpsDataIsValid", "LatitudeDegrees", "LatitudeMinutes", "LatitudeSeconds",
    "LatitudeNegative", "LongitudeDegrees", "LongitudeMinutes",
    "LongitudeSeconds", "LongitudeNegative", "AltitudeInMeters", "Password",
    "ScreenShot"
};

/* Decoded UTF-8 text of each field; NULL when the element is missing. */
typedef struct { char *val[F_COUNT]; } Dataset;

/* The loaded dataset, plus UTF-16 copies and the decoded screenshot. */
static Dataset g_ds;
static int g_loaded;
static uint16_t *g_u16[F_COUNT];
static unsigned char *g_shot;
static uint32_t g_shot_size;

static const uint16_t empty_u16[1] = { 0 };
static const unsigned char empty_bytes[1] = { 0 };

/* ---------------------------------------------------------------- helpers */

static int starts(const char *p, const char *s)
{
    return strncmp(p, s, strlen(s)) == 0;
}

static int is_space(char c)
{
    return c == ' ' || c == '\t' || c == '\r' || c == '\n';
}

/* Reads a whole file into a NUL-terminated buffer; NULL when unreadable. */
static char *read_file(const char *path)
{
    FILE *f;
    char *buf = NULL, *nb;
    size_t len = 0, cap = 0, n;

    if (!path || !(f = fopen(path, "rb")))
        return NULL;
    for (;;) {
        if (cap - len < 4096 + 1) {
            cap = cap ? cap * 2 : 65536;
            if (!(nb = realloc(buf, cap))) {
                free(buf);
                buf = NULL;
                break;
            }
            buf = nb;
        }
        n = fread(buf + len, 1, cap - len - 1, f);
        len += n;
        if (n == 0)
            break;
    }
    if (ferror(f) || !buf) {
        free(buf);
        buf = NULL;
    } else {
        buf[len] = '\0';
    }
    fclose(f);
    return buf;
}

/* Appends code point cp as UTF-8 at out; returns the bytes written. */
static int put_utf8(char *out, unsigned long cp)
{
    if (cp < 0x80) { out[0] = (char)cp; return 1; }
    if (cp < 0x800) {
        out[0] = (char)(0xC0 | (cp >> 6));
        out[1] = (char)(0x80 | (cp & 0x3F));
        return 2;
    }
    if (cp < 0x10000) {
        out[0] = (char)(0xE0 | (cp >> 12));
        out[1] = (char)(0x80 | ((cp >> 6) & 0x3F));
        out[2] = (char)(0x80 | (cp & 0x3F));
        return 3;
    }
    out[0] = (char)(0xF0 | (cp >> 18));
    out[1] = (char)(0x80 | ((cp >> 12) & 0x3F));
    out[2] = (char)(0x80 | ((cp >> 6) & 0x3F));
    out[3] = (char)(0x80 | (cp & 0x3F));
    return 4;
}

/* Decodes the entity at p ('&'); writes it to out and returns the source
 * length consumed, or 0 when it is no known entity (copied literally). */
static size_t decode_entity(const char *p, const char *end, char *out, int *written)
{
    static const struct { const char *name; char ch; } named[] = {
        { "&amp;", '&' }, { "&lt;", '<' }, { "&gt;", '>' },
        { "&quot;", '"' }, { "&apos;", '\'' }
    };
    size_t i;
    const char *semi = memchr(p, ';', (size_t)(end - p) < 16 ? (size_t)(end - p) : 16);

    if (!semi)
        return 0;
    for (i = 0; i < sizeof named / sizeof named[0]; i++) {
        if (starts(p, named[i].name)) {
            *out = named[i].ch;
            *written = 1;
            return strlen(named[i].name);
        }
    }
    if (p[1] == '#') {
        const char *q = p + 2;
        int hex = (*q == 'x' || *q == 'X');
        unsigned long cp = 0;
        if (hex)
            q++;
        if (q == semi)
            return 0;
        for (; q < semi; q++) {
            int d;
            if (*q >= '0' && *q <= '9') d = *q - '0';
            else if (hex && *q >= 'a' && *q <= 'f') d = *q - 'a' + 10;
            else if (hex && *q >= 'A' && *q <= 'F') d = *q - 'A' + 10;
            else return 0;
            cp = cp * (hex ? 16 : 10) + (unsigned long)d;
            if (cp > 0x10FFFF)
                return 0;
        }
        if (cp == 0 || (cp >= 0xD800 && cp <= 0xDFFF))
            return 0;
        *written = put_utf8(out, cp);
        return (size_t)(semi - p) + 1;
    }
    return 0;
}

/* Decodes element content [p, end) to a new UTF-8 string: resolves
 * escapes and CDATA, drops comments and nested markup, and turns CR LF
 * into LF as XML does. Decoded text is never longer than its source. */
static char *decode_text(const char *p, const char *end)
{
    char *out = malloc((size_t)(end - p) + 1), *o = out;
    const char *q;

    if (!out)
        return NULL;
    while (p < end) {
        if (*p == '<') {
            const char *stop = ">";          /* nested tag: dropped */
            if (starts(p, "<![CDATA[")) {
                p += 9;
                q = strstr(p, "]]>");
                if (!q || q > end) q = end;
                memcpy(o, p, (size_t)(q - p));
                o += q - p;
                p = q + (q < end ? 3 : 0);
                continue;
            }
            if (starts(p, "<!--"))
                stop = "-->";
            q = strstr(p, stop);
            p = (q && q < end) ? q + strlen(stop) : end;
        } else if (*p == '&') {
            int w = 0;
            size_t used = decode_entity(p, end, o, &w);
            if (used) { o += w; p += used; }
            else *o++ = *p++;
        } else if (*p == '\r') {
            *o++ = '\n';
            p += (p + 1 < end && p[1] == '\n') ? 2 : 1;
        } else {
            *o++ = *p++;
        }
    }
    *o = '\0';
    return out;
}

/* End ('>') of the tag starting at p, honouring quoted attribute values. */
static const char *tag_end(const char *p)
{
    char quote = 0;
    for (; *p; p++) {
        if (quote) { if (*p == quote) quote = 0; }
        else if (*p == '"' || *p == '\'') quote = *p;
        else if (*p == '>') return p;
    }
    return NULL;
}

/* Skips a comment, CDATA section, processing instruction or declaration
 * at p; returns the position after it, p when there is none, NULL when
 * it is not terminated. */
static const char *skip_special(const char *p)
{
    const char *q;
    if (starts(p, "<!--"))      { q = strstr(p + 4, "-->"); return q ? q + 3 : NULL; }
    if (starts(p, "<![CDATA[")) { q = strstr(p + 9, "]]>"); return q ? q + 3 : NULL; }
    if (starts(p, "<?"))        { q = strstr(p + 2, "?>");  return q ? q + 2 : NULL; }
    if (starts(p, "<!"))        { q = tag_end(p);           return q ? q + 1 : NULL; }
    return p;
}

/* Finds the close tag matching the element whose content starts at p.
 * Sets *content_end to the '<' of that close tag and returns the position
 * after it; NULL when the element is not closed. */
static const char *find_close(const char *p, const char **content_end)
{
    int depth = 0;
    const char *e, *s;

    while ((p = strchr(p, '<')) != NULL) {
        if ((s = skip_special(p)) != p) {
            if (!s) return NULL;
            p = s;
            continue;
        }
        if (!(e = tag_end(p)))
            return NULL;
        if (p[1] == '/') {
            if (depth-- == 0) {
                *content_end = p;
                return e + 1;
            }
        } else if (e[-1] != '/') {
            depth++;
        }
        p = e + 1;
    }
    return NULL;
}

static void dataset_free(Dataset *ds)
{
    int i;
    for (i = 0; i < F_COUNT; i++) {
        free(ds->val[i]);
        ds->val[i] = NULL;
    }
}

/* Parses an XML text whose root must be <Dataset>. Lenient about a
 * truncated end: the children read so far are kept. */
static int parse_dataset(const char *p, Dataset *ds)
{
    const char *s, *e;

    memset(ds, 0, sizeof *ds);
    if (starts(p, "\xEF\xBB\xBF"))
        p += 3;
    for (;;) {                                  /* prolog */
        while (is_space(*p)) p++;
        if (*p != '<' || (s = skip_special(p)) == p) break;
        if (!s) return READ_NOT_DATASET;
        p = s;
    }
    if (!starts(p, "<Dataset") || !(is_space(p[8]) || p[8] == '>' || p[8] == '/'))
        return READ_NOT_DATASET;
    if (!(e = tag_end(p)))
        return READ_NOT_DATASET;
    if (e[-1] == '/')                           /* <Dataset/> */
        return READ_OK;
    p = e + 1;

    while ((p = strchr(p, '<')) != NULL) {      /* children */
        const char *name = p + 1, *content, *content_end = NULL;
        size_t name_len;
        int i;

        if ((s = skip_special(p)) != p) {
            if (!s) break;
            p = s;
            continue;
        }
        if (p[1] == '/' || !(e = tag_end(p)))   /* </Dataset> or truncated */
            break;
        name_len = strcspn(name, " \t\r\n/>");
        if (e[-1] == '/') {
            content = content_end = e;          /* <X/> */
            p = e + 1;
        } else {
            content = e + 1;
            if (!(p = find_close(content, &content_end)))
                break;
        }
        for (i = 0; i < F_COUNT; i++) {
            if (!ds->val[i] && strlen(field_names[i]) == name_len &&
                strncmp(field_names[i], name, name_len) == 0) {
                ds->val[i] = decode_text(content, content_end);
                break;
            }
        }
    }
    return READ_OK;
}

/* Reads and parses a dataset file: READ_OK, READ_CANNOT_OPEN or
 * READ_NOT_DATASET. On READ_OK the caller frees ds with dataset_free. */
static int read_dataset(const char *path, Dataset *ds)
{
    char *text = read_file(path);
    int rc;

    memset(ds, 0, sizeof *ds);
    if (!text)
        return READ_CANNOT_OPEN;
    rc = parse_dataset(text, ds);
    free(text);
    if (rc != READ_OK)
        dataset_free(ds);
    return rc;
}

static const char *text_of(const Dataset *ds, int f)
{
    return ds->val[f] ? ds->val[f] : "";
}

static int has_password(const Dataset *ds)
{
    return text_of(ds, F_PASSWORD)[0] != '\0';
}

/* Decodes base64, ignoring whitespace and anything outside the alphabet;
 * stops at '='. Sets *size to the decoded byte count. */
static unsigned char *base64_decode(const char *s, uint32_t *size)
{
    unsigned char *out = malloc(strlen(s) / 4 * 3 + 3), *o = out;
    unsigned long acc = 0;
    int bits = 0;

    *size = 0;
    if (!out)
        return NULL;
    for (; *s && *s != '='; s++) {
        int v;
        char c = *s;
        if (c >= 'A' && c <= 'Z') v = c - 'A';
        else if (c >= 'a' && c <= 'z') v = c - 'a' + 26;
        else if (c >= '0' && c <= '9') v = c - '0' + 52;
        else if (c == '+' || c == '-') v = 62;
        else if (c == '/' || c == '_') v = 63;
        else continue;
        acc = (acc << 6) | (unsigned long)v;
        bits += 6;
        if (bits >= 8) {
            bits -= 8;
            *o++ = (unsigned char)(acc >> bits);
            acc &= (1UL << bits) - 1;
        }
    }
    *size = (uint32_t)(o - out);
    return out;
}

/* Converts UTF-8 to a new NUL-terminated UTF-16 string; invalid bytes
 * become U+FFFD. */
static uint16_t *utf8_to_utf16(const char *s)
{
    const unsigned char *p = (const unsigned char *)s;
    uint16_t *out = malloc((strlen(s) + 1) * sizeof *out), *o = out;

    if (!out)
        return NULL;
    while (*p) {
        unsigned long cp = 0xFFFD, min = 0;
        int n = 0, i;
        if (*p < 0x80)                { cp = *p; n = 0; }
        else if ((*p & 0xE0) == 0xC0) { cp = *p & 0x1F; n = 1; min = 0x80; }
        else if ((*p & 0xF0) == 0xE0) { cp = *p & 0x0F; n = 2; min = 0x800; }
        else if ((*p & 0xF8) == 0xF0) { cp = *p & 0x07; n = 3; min = 0x10000; }
        else                          { p++; *o++ = 0xFFFD; continue; }
        for (i = 1; i <= n; i++) {
            if ((p[i] & 0xC0) != 0x80) break;
            cp = (cp << 6) | (p[i] & 0x3F);
        }
        if (i <= n || cp < min || cp > 0x10FFFF || (cp >= 0xD800 && cp <= 0xDFFF)) {
            p++;                                /* invalid sequence */
            *o++ = 0xFFFD;
            continue;
        }
        p += n + 1;
        if (cp >= 0x10000) {
            cp -= 0x10000;
            *o++ = (uint16_t)(0xD800 | (cp >> 10));
            *o++ = (uint16_t)(0xDC00 | (cp & 0x3FF));
        } else {
            *o++ = (uint16_t)cp;
        }
    }
    *o = 0;
    return out;
}

/* ------------------------------------------------- loaded-dataset getters */

static void unload(void)
{
    int i;
    dataset_free(&g_ds);
    for (i = 0; i < F_COUNT; i++) {
        free(g_u16[i]);
        g_u16[i] = NULL;
    }
    free(g_shot);
    g_shot = NULL;
    g_shot_size = 0;
    g_loaded = 0;
}

static const uint16_t *get_text(int f)
{
    if (!g_loaded || !g_ds.val[f])
        return empty_u16;
    if (!g_u16[f])
        g_u16[f] = utf8_to_utf16(g_ds.val[f]);
    return g_u16[f] ? g_u16[f] : empty_u16;
}

static long get_long(int f)
{
    const char *s = g_loaded ? text_of(&g_ds, f) : "";
    while (is_space(*s)) s++;
    if (starts(s, "true") || starts(s, "True") || starts(s, "TRUE"))
        return 1;
    return strtol(s, NULL, 10);
}

static double get_double(int f)
{
    static locale_t c_locale;
    locale_t old;
    double d;
    const char *s = g_loaded ? text_of(&g_ds, f) : "";

    if (!c_locale)
        c_locale = newlocale(LC_ALL_MASK, "C", (locale_t)0);
    if (!c_locale)
        return strtod(s, NULL);
    old = uselocale(c_locale);                  /* '.' whatever Mono set */
    d = strtod(s, NULL);
    uselocale(old);
    return d;
}

/* Loads path as the loaded dataset when password check passes. Any load
 * attempt first forgets the previously loaded dataset. */
static int16_t load(const char *path, const char *password)
{
    Dataset ds;

    unload();
    if (read_dataset(path, &ds) != READ_OK)
        return ERR_FAILED;
    if (has_password(&ds) && (!password || strcmp(password, text_of(&ds, F_PASSWORD)) != 0)) {
        dataset_free(&ds);
        return ERR_PASSWORD;
    }
    g_ds = ds;
    g_loaded = 1;
    return ERR_NONE;
}

EXPORT void VbLoad(void)
{
    unload();
}

EXPORT int16_t DatasetXmlLoadFile(const char *fileName)
{
    return load(fileName, NULL);
}

EXPORT int16_t DatasetXmlLoadEncryptedFile(const char *fileName, const char *password)
{
    return load(fileName, password ? password : "");
}

EXPORT void DatasetUnloadFile(void)
{
    unload();
}

#define GETTER(type, fn, get, field) EXPORT type fn(void) { return (type)get(field); }

GETTER(int16_t, DatasetXmlGetDateDay, get_long, F_DAY)
GETTER(int16_t, DatasetXmlGetDateMonth, get_long, F_MONTH)
GETTER(int16_t, DatasetXmlGetDateYear, get_long, F_YEAR)
GETTER(int16_t, DatasetXmlGetTimeHour, get_long, F_HOUR)
GETTER(int16_t, DatasetXmlGetTimeMinute, get_long, F_MINUTE)
GETTER(int16_t, DatasetXmlGetTimeSecond, get_long, F_SECOND)
GETTER(int16_t, DatasetXmlGetGpsDataIsValid, get_long, F_GPS_VALID)
GETTER(int32_t, DatasetXmlGetLatitudeDegrees, get_long, F_LAT_DEG)
GETTER(int32_t, DatasetXmlGetLatitudeMinutes, get_long, F_LAT_MIN)
GETTER(double, DatasetXmlGetLatitudeSeconds, get_double, F_LAT_SEC)
GETTER(int16_t, DatasetXmlGetLatitudeNegative, get_long, F_LAT_NEG)
GETTER(int32_t, DatasetXmlGetLongitudeDegrees, get_long, F_LON_DEG)
GETTER(int32_t, DatasetXmlGetLongitudeMinutes, get_long, F_LON_MIN)
GETTER(double, DatasetXmlGetLongitudeSeconds, get_double, F_LON_SEC)
GETTER(int16_t, DatasetXmlGetLongitudeNegative, get_long, F_LON_NEG)
GETTER(double, DatasetXmlGetAltitudeInMeters, get_double, F_ALTITUDE)
GETTER(const uint16_t *, DatasetXmlGetModelNumber, get_text, F_MODEL)
GETTER(const uint16_t *, DatasetXmlGetSerialNumber, get_text, F_SERIAL)
GETTER(const uint16_t *, DatasetXmlGetSoftwareVersion, get_text, F_SOFTWARE)
GETTER(const uint16_t *, DatasetXmlGetSiteName, get_text, F_SITE)
GETTER(const uint16_t *, DatasetXmlGetComments, get_text, F_COMMENTS)
GETTER(const uint16_t *, DatasetXmlGetUserName, get_text, F_USER)

/* Decoded <ScreenShot> bytes of the loaded dataset, valid until the next
 * load or unload; *size = 0 when there is none. */
EXPORT const unsigned char *DatasetGetScreenShotData(uint32_t *size)
{
    uint32_t n = 0;
    if (g_loaded && !g_shot && g_ds.val[F_SCREENSHOT])
        g_shot = base64_decode(g_ds.val[F_SCREENSHOT], &g_shot_size);
    if (g_loaded && g_shot)
        n = g_shot_size;
    if (size)
        *size = n;
    return n ? g_shot : empty_bytes;
}

/* ------------------------------------------------ file checks (no load) */

/* 0: model number present, 77: missing or empty, 1: no dataset. */
EXPORT int16_t DatasetCheckModelNumber(const char *fileName)
{
    Dataset ds;
    int16_t rc;
    if (read_dataset(fileName, &ds) != READ_OK)
        return ERR_FAILED;
    rc = text_of(&ds, F_MODEL)[0] ? ERR_NONE : ERR_NO_MODEL;
    dataset_free(&ds);
    return rc;
}

/* Reads *fileName; sets *returnValue non-zero only when it cannot be
 * opened. Returns 1 when it is a dataset. */
static int check_file(int16_t *returnValue, char **fileName, Dataset *ds)
{
    int rc = read_dataset(fileName ? *fileName : NULL, ds);
    if (returnValue)
        *returnValue = (int16_t)(rc == READ_CANNOT_OPEN ? ERR_FAILED : 0);
    return rc == READ_OK;
}

EXPORT int32_t DatasetContainsPassword(int16_t *returnValue, char **fileName)
{
    Dataset ds;
    int ret;
    if (!check_file(returnValue, fileName, &ds))
        return 0;
    ret = has_password(&ds);
    dataset_free(&ds);
    return ret;
}

EXPORT int32_t DatasetVerifyPassword(int16_t *returnValue, char **fileName, char **password)
{
    Dataset ds;
    int ret;
    const char *pw = (password && *password) ? *password : "";
    if (!check_file(returnValue, fileName, &ds))
        return 0;
    ret = strcmp(pw, text_of(&ds, F_PASSWORD)) == 0;
    dataset_free(&ds);
    return ret;
}

/* ------------------------------------------------------------ captions */

#define GERMAN_OFFSET 8000

static const struct { int id; const char *en, *de; } captions[] = {
    { 3501, "General Information", "Allgemeine Informationen" },
    { 3502, "User", "Benutzer" },
    { 3503, "Site", "Standort" },
    { 3504, "Date", "Datum" },
    { 3505, "Instrument", "Messgerät" },
    { 3506, "GPS Latitude", "GPS-Breitengrad" },
    { 3507, "GPS Longitude", "GPS-Längengrad" },
    { 3508, "Measurement", "Messung" },
    { 3509, "Markers", "Marker" },
    { 3510, "Measurement Results", "Messergebnisse" },
    { 3511, "Occupied Bandwidth", "Belegte Bandbreite" },
    { 3512, "TDMA Power", "TDMA-Leistung" },
    { 3513, "Tx Power", "Sendeleistung" },
    { 3514, "Tx Bandwidth", "Sendebandbreite" },
    { 3515, "Overall Result", "Gesamtergebnis" },
    { 3516, "Lower", "Unterer" },
    { 3517, "Upper", "Oberer" },
    { 3518, "RBW", "RBW" },
    { 3519, "Frequency", "Frequenz" },
    { 3520, "Power Abs.", "Leistung abs." },
    { 3521, "Power Rel.", "Leistung rel." },
    { 3522, "Delta to Limit", "Abstand zum Grenzwert" },
    { 3523, "Overall Result", "Gesamtergebnis" },
    { 3524, "Adjacent Channel", "Nachbarkanal" },
    { 3525, "Lower", "Unterer" },
    { 3526, "Upper", "Oberer" },
    { 3527, "Harmonic Distortion (%)", "Harmonische Verzerrung (%)" },
    { 3528, "Harmonic Distortion (dB)", "Harmonische Verzerrung (dB)" },
    { 3529, "AM Modulation Depth", "AM-Modulationsgrad" },
    { 3530, "Cable Loss 1", "Kabeldämpfung 1" },
    { 3531, "Cable Loss 2", "Kabeldämpfung 2" },
    { 3532, "Instrument Mode", "Betriebsart" },
    { 3533, "Calibration State", "Kalibrierstatus" },
    { 3534, "RF Attenuation", "HF-Dämpfung" },
    { 3535, "RF Attenuation Mode", "HF-Dämpfungsmodus" },
    { 3536, "Preamplifier", "Vorverstärker" },
    { 3537, "Tracking Generator Power", "Mitlaufgenerator-Leistung" },
    { 3538, "Sweep Time", "Sweep-Zeit" },
    { 3539, "Sweep", "Sweep" },
    { 3540, "RBW", "RBW" },
    { 3541, "VBW", "VBW" },
    { 3542, "Points", "Messpunkte" },
    { 3543, "Suppression", "Unterdrückung" },
    { 3544, "RF Input", "HF-Eingang" },
    { 3545, "Center Frequency", "Mittenfrequenz" },
    { 3546, "Span", "Darstellbreite" },
    { 3547, "Start Frequency", "Startfrequenz" },
    { 3548, "Stop Frequency", "Stoppfrequenz" },
    { 3549, "Measurement Mode", "Messmodus" },
    { 3550, "Reference Level", "Referenzpegel" },
    { 3551, "Reference Offset", "Referenz-Offset" },
    { 3552, "Y-Axis Range", "Y-Achsenbereich" },
    { 3553, "Measurement Format", "Messformat" },
    { 3554, "Trace Mode", "Messkurvenmodus" },
    { 3555, "Detector", "Detektor" },
    { 3556, "Limit Line Results", "Grenzwertlinien-Ergebnisse" },
    { 3557, "Upper Limit", "Oberer Grenzwert" },
    { 3558, "Lower Limit", "Unterer Grenzwert" },
    { 3559, "Upper Limit Line", "Obere Grenzwertlinie" },
    { 3560, "Lower Limit Line", "Untere Grenzwertlinie" },
    { 3561, "Measurement Settings", "Messeinstellungen" },
    { 3562, "Cable Model", "Kabelmodell" },
    { 3563, "Trace Settings", "Messkurveneinstellungen" },
    { 3564, "Trace 1", "Messkurve 1" },
    { 3565, "Trace 2", "Messkurve 2" },
    { 3566, "Channel Number", "Kanalnummer" },
    { 3567, "Scrambling Code", "Verwürfelungscode" },
    { 3568, "PN Offset", "PN-Offset" },
    { 3569, "Channel Bandwidth", "Kanalbandbreite" },
    { 3570, "Cell", "Zelle" },
    { 3571, "Antenna", "Antenne" },
    { 3572, "Uplink/Downlink", "Uplink/Downlink" },
    { 3573, "Display Line", "Anzeigelinie" },
    { 3574, "Bias-T", "Bias-T" },
    { 3575, "Switch Point", "Umschaltpunkt" },
    { 3576, "Slot Number", "Zeitschlitznummer" },
    { 3577, "Max. Users", "Max. Teilnehmer" },
    { 3578, "Fixed Frequency", "Feste Frequenz" },
    { 3579, "Measurement Time", "Messzeit" },
    { 3580, "CISPR Bandwidth", "CISPR-Bandbreite" },
    { 3581, "Fixed Power", "Feste Leistung" },
    { 3582, "Scan Step", "Scan-Schrittweite" },
    { 3583, "Trace Style", "Kurvendarstellung" },
    { 3584, "Channel Table", "Kanaltabelle" },
    { 3585, "Peak Power", "Spitzenleistung" },
    { 3586, "Peak Frequency", "Spitzenfrequenz" },
    { 3587, "Carrier to Noise", "Träger-Rausch-Abstand" },
    { 3588, "Carrier to Interference", "Träger-Stör-Abstand" },
    { 3589, "Subframes", "Unterrahmen" },
    { 3590, "Cyclic Prefix", "Zyklisches Präfix" },
    { 3591, "Cell ID Status", "Zellen-ID-Status" },
};

#define CAPTION_COUNT (sizeof captions / sizeof captions[0])

/* Caption id (English) or id + 8000 (German) as UTF-16; "" when unknown.
 * Converted once and kept for the life of the process. */
EXPORT const uint16_t *GetString(int32_t id)
{
    static uint16_t *cache[CAPTION_COUNT][2];
    int german = id >= GERMAN_OFFSET;
    size_t i;

    if (german)
        id -= GERMAN_OFFSET;
    for (i = 0; i < CAPTION_COUNT; i++) {
        if (captions[i].id == id) {
            if (!cache[i][german])
                cache[i][german] = utf8_to_utf16(german ? captions[i].de : captions[i].en);
            return cache[i][german] ? cache[i][german] : empty_u16;
        }
    }
    return empty_u16;
}
