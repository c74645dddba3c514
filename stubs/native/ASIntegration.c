/*
 * STAND-IN for ASIntegrationDll.dll (the fingerprint device library behind ASWrapper.cs), built as
 * libASIntegrationDll.so. There is no device and no GUI: it only lets the calling code run.
 * Packages use these stand-in formats:
 *   offline capture: "ASOP", u16 version 1, u16 idType, gender, popGroup, searchType, convictions,
 *                    u32 externalKey, staticInfo[572], captureDate[8], userId[20], u32 N, payload[N]
 *   user profile:    "ASUP", u16 version 1, UserID[20], Name[20], Surname[20]
 * Little-endian. A capture's fingerprint payload is a fixed fake pattern, not an image of a finger.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <stdarg.h>
#include <time.h>
#include <pthread.h>

#if defined(__i386__)
#  define ASAPI __attribute__((stdcall, visibility("default")))
#else
#  define ASAPI __attribute__((visibility("default")))
#endif

#define STATIC_SIZE 572
#define PAYLOAD 256
#define CAPTURE_HEAD 624
#define PROFILE_SIZE 66

/* Field widths of the 572-byte static info, in order; DateOfBirth (index 4) is 8 raw digits. */
static const int widths[] = { 20, 50, 50, 30, 8, 40, 40, 85, 85, 30, 47, 47, 20, 20 };

static int last_code;
static char last_msg[100];
static char profile_user[21]; /* UserID of the loaded profile, "" when none */
static void *buffers[64];     /* buffers handed out, freed by ASDestroyAllocatedMemory or ASDestroyInterface */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static int fail(int code, const char *fmt, ...)
{
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(last_msg, sizeof last_msg, fmt, ap);
    va_end(ap);
    last_code = code;
    return code;
}

static int ok(void) { last_code = 0; last_msg[0] = 0; return 0; }

static void *track(size_t n)
{
    void *p = calloc(1, n);
    pthread_mutex_lock(&lock);
    for (int i = 0; p && i < 64; i++) if (!buffers[i]) { buffers[i] = p; break; }
    pthread_mutex_unlock(&lock);
    return p;
}

/* User IDs come without a terminator: take at most 20 printable bytes. */
static void user_id(const unsigned char *src, char out[21])
{
    int i = 0;
    for (; src && i < 20 && src[i] >= 0x20 && src[i] < 0x7f; i++) out[i] = (char)src[i];
    out[i] = 0;
}

static void put16(unsigned char *p, int v) { p[0] = v & 0xff; p[1] = (v >> 8) & 0xff; }
static int16_t get16(const unsigned char *p) { return (int16_t)(p[0] | p[1] << 8); }
static uint32_t get32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }

static int check_capture(const unsigned char *pkg, int size)
{
    if (!pkg || size < CAPTURE_HEAD || memcmp(pkg, "ASOP", 4) != 0 || get16(pkg + 4) != 1
        || get32(pkg + 620) != (uint32_t)(size - CAPTURE_HEAD))
        return fail(-1, "not an offline data package");
    return 0;
}

static int check_profile(const unsigned char *pkg, int size)
{
    if (!pkg || size != PROFILE_SIZE || memcmp(pkg, "ASUP", 4) != 0 || get16(pkg + 4) != 1)
        return fail(-1, "not a user profile package");
    return 0;
}

/* Copies one text field for the caller: Latin-1 becomes UTF-8 if it fits in width-1 bytes,
   otherwise each non-ASCII byte becomes '?'. ASCII is copied unchanged. */
static void copy_field(unsigned char *dst, const unsigned char *src, int w)
{
    int n = 0, u = 0;
    while (n < w && src[n]) { u += src[n] < 0x80 ? 1 : 2; n++; }
    if (u == n) { memcpy(dst, src, n); return; }
    for (int i = 0, p = 0; i < n; i++) {
        if (src[i] < 0x80) dst[p++] = src[i];
        else if (u <= w - 1) { dst[p++] = 0xC0 | src[i] >> 6; dst[p++] = 0x80 | (src[i] & 0x3f); }
        else dst[p++] = '?';
    }
}

ASAPI int ASCreateInterface(void) { profile_user[0] = 0; return ok(); }

ASAPI int ASDestroyInterface(void)
{
    pthread_mutex_lock(&lock);
    for (int i = 0; i < 64; i++) { free(buffers[i]); buffers[i] = NULL; }
    pthread_mutex_unlock(&lock);
    profile_user[0] = 0;
    return 0;
}

ASAPI int ASDestroyAllocatedMemory(void **pp)
{
    if (!pp || !*pp) return 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < 64; i++) if (buffers[i] == *pp) buffers[i] = NULL;
    pthread_mutex_unlock(&lock);
    free(*pp);
    *pp = NULL;
    return 0;
}

ASAPI int ASGetLastMessage(int *code, unsigned char *msg)
{
    if (code) *code = last_code;
    if (msg) { memset(msg, 0, 100); memcpy(msg, last_msg, strlen(last_msg)); }
    return 0;
}

ASAPI int ASGetVersion(void) { return 100; }
ASAPI int ASSetDemoModeOn(void) { return ok(); }
ASAPI int ASUserInterfaceSwitch(int backgroundPopups) { (void)backgroundPopups; return ok(); }
ASAPI int ASSignOffCurrentUser(void) { return ok(); }

ASAPI int ASUserSignOn(const unsigned char *userId, int allowEdit, int online)
{
    char id[21];
    (void)allowEdit;
    user_id(userId, id);
    if (!id[0]) return fail(-1, "no user ID");
    if (!online && profile_user[0] && strcmp(profile_user, id) != 0)
        return fail(-60399, "user %s does not match the loaded profile", id);
    return ok();
}

ASAPI int ASOfflineCapture(const unsigned char *userId, uint32_t externalKey, int16_t idType, int16_t gender,
    int16_t popGroup, int16_t searchType, const unsigned char *staticInfo, unsigned char **pkg, int convictions)
{
    char id[21], date[9];
    if (pkg) *pkg = NULL;
    if (!staticInfo || !pkg) return fail(-1, "bad argument");
    unsigned char *b = track(CAPTURE_HEAD + PAYLOAD);
    if (!b) return fail(-1, "out of memory");
    time_t now = time(NULL);
    strftime(date, sizeof date, "%Y%m%d", gmtime(&now));
    user_id(userId, id);
    memcpy(b, "ASOP", 4);
    put16(b + 4, 1);
    put16(b + 6, idType); put16(b + 8, gender); put16(b + 10, popGroup); put16(b + 12, searchType);
    put16(b + 14, convictions ? 1 : 0);
    for (int i = 0; i < 4; i++) { b[16 + i] = (externalKey >> (8 * i)) & 0xff; b[620 + i] = (PAYLOAD >> (8 * i)) & 0xff; }
    memcpy(b + 20, staticInfo, STATIC_SIZE);
    memcpy(b + 592, date, 8);
    memcpy(b + 600, id, strlen(id));
    uint32_t h = 2166136261u; /* fake payload: a pattern seeded from the identifier field */
    for (int i = 0; i < 20; i++) h = (h ^ staticInfo[i]) * 16777619u;
    for (int i = 0; i < PAYLOAD; i++) { h = h * 1103515245u + 12345u; b[CAPTURE_HEAD + i] = (unsigned char)(h >> 16); }
    *pkg = b;
    ok();
    return CAPTURE_HEAD + PAYLOAD;
}

ASAPI int ASRetrieveOfflineStaticData(const unsigned char *pkg, int size, int16_t *idType, int16_t *gender,
    int16_t *popGroup, int16_t *searchType, unsigned char *out)
{
    if (check_capture(pkg, size) < 0) return last_code;
    if (!out) return fail(-1, "bad argument");
    if (idType) *idType = get16(pkg + 6);
    if (gender) *gender = get16(pkg + 8);
    if (popGroup) *popGroup = get16(pkg + 10);
    if (searchType) *searchType = get16(pkg + 12);
    memset(out, 0, 650);
    for (int i = 0, o = 0; i < (int)(sizeof widths / sizeof *widths); o += widths[i++]) {
        if (i == 4) memcpy(out + o, pkg + 20 + o, 8);
        else copy_field(out + o, pkg + 20 + o, widths[i]);
    }
    memcpy(out + 572, pkg + 592, 8);
    memcpy(out + 580, pkg + 600, 20);
    return ok();
}

ASAPI int ASDisplayOfflineFingerDataEx(const unsigned char *pkg, int size, int16_t pass, int16_t fail_, int16_t cancel)
{
    (void)pass; (void)fail_; (void)cancel;
    return check_capture(pkg, size) < 0 ? last_code : ok();
}

ASAPI int ASDownloadUserProfilePackage(const unsigned char *userId, unsigned char **pkg, int *size, int showProgress)
{
    char id[21];
    (void)showProgress;
    if (pkg) *pkg = NULL;
    if (size) *size = 0;
    if (!pkg || !size) return fail(-1, "bad argument");
    user_id(userId, id);
    if (!id[0]) return fail(-1, "no user ID");
    unsigned char *b = track(PROFILE_SIZE);
    if (!b) return fail(-1, "out of memory");
    memcpy(b, "ASUP", 4);
    put16(b + 4, 1);
    memcpy(b + 6, id, strlen(id));
    memcpy(b + 26, "Offline", 7);
    memcpy(b + 46, "Operator", 8);
    *pkg = b;
    *size = PROFILE_SIZE;
    return ok();
}

ASAPI int ASLoadUserProfilePackage(const unsigned char *pkg, int size)
{
    if (check_profile(pkg, size) < 0) return last_code;
    user_id(pkg + 6, profile_user);
    return ok();
}

ASAPI int ASRetrieveUserProfilePackageStaticData(const unsigned char *pkg, int size, unsigned char *out60)
{
    if (check_profile(pkg, size) < 0) return last_code;
    if (!out60) return fail(-1, "bad argument");
    for (int i = 0; i < 60; i++) out60[i] = pkg[6 + i] == 0 || (pkg[6 + i] >= 0x20 && pkg[6 + i] < 0x7f) ? pkg[6 + i] : '?';
    return ok();
}

ASAPI int ASGetDeviceFirmwareVersion(char **buf, int *size)
{
    static const char fw[] = "STAND-IN-0.1";
    if (!buf || !size) return fail(-1, "bad argument");
    char *b = track(sizeof fw);
    if (!b) return fail(-1, "out of memory");
    memcpy(b, fw, sizeof fw);
    *buf = b;
    *size = (int)sizeof fw - 1;
    return ok();
}
