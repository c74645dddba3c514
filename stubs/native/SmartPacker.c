/*
 * STAND-IN for SmartPacker.dll (the container library behind BRANEREXWrapper.cs), built as
 * libSmartPacker.so. It is not the original library: its container format is its own and is not
 * readable by the original DLL or a real server.
 *
 * Container: one self-contained file "SPK1" + records {u8 kind, u16 nameLen, name, u32 len, data}
 * (little-endian); kind 1 = section, 2 = document, 3 = prerequisite document. The identifier is a
 * section generated when the container is created. ErrorList is an alias of Security.
 * Every call reads the whole file and closes it; changes go to a temp file ".<name>.<pid>.sptmp"
 * in the same folder, then rename(). One process-wide mutex; the last error is thread-local.
 *
 * EncryptData/DecryptData use AES-256-GCM from OpenSSL's libcrypto with a key fixed in this file,
 * a random IV per call and Base64 text.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdarg.h>
#include <stdint.h>
#include <time.h>
#include <unistd.h>
#include <pthread.h>
#include <openssl/evp.h>
#include <openssl/rand.h>

#if defined(__i386__)
#  define SPAPI __attribute__((stdcall, visibility("default")))
#else
#  define SPAPI __attribute__((visibility("default")))
#endif

enum { K_SECTION = 1, K_DOC = 2, K_PREDOC = 3 };

typedef struct { int kind; char *name; uint32_t len; unsigned char *data; } entry;
typedef struct { entry *e; int n; } container;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static __thread int err_code;
static __thread char err_msg[100];

static int fail(int code, const char *fmt, ...)
{
    char tmp[600];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(tmp, sizeof tmp, fmt, ap);
    va_end(ap);
    size_t n = strlen(tmp);
    if (n > 99) { n = 99; while (n > 0 && (tmp[n] & 0xC0) == 0x80) n--; } /* never cut a UTF-8 sequence */
    memcpy(err_msg, tmp, n);
    err_msg[n] = 0;
    err_code = code;
    return code;
}

static void begin(void) { pthread_mutex_lock(&lock); err_code = 0; err_msg[0] = 0; }
static int end(int rc) { pthread_mutex_unlock(&lock); return rc; }

/* ---- whole-file I/O ---- */

static int read_file(const char *path, unsigned char **buf, long *len)
{
    FILE *f = fopen(path, "rb");
    if (!f) return fail(-2, "cannot open file %s", path);
    unsigned char *b = NULL;
    long n = 0, cap = 0;
    size_t r;
    do {
        if (n == cap) {
            unsigned char *nb = realloc(b, cap = cap ? cap * 2 : 65536);
            if (!nb) { free(b); fclose(f); return fail(-7, "out of memory"); }
            b = nb;
        }
        r = fread(b + n, 1, cap - n, f);
        n += r;
    } while (r > 0);
    int bad = ferror(f);
    fclose(f);
    if (bad) { free(b); return fail(-2, "cannot read file %s", path); }
    *buf = b; *len = n;
    return 0;
}

static void ct_free(container *c)
{
    for (int i = 0; i < c->n; i++) { free(c->e[i].name); free(c->e[i].data); }
    free(c->e);
    c->e = NULL; c->n = 0;
}

/* Folds one byte of a UTF-8 name: ASCII A-Z, and the Latin-1 capitals U+00C0-U+00DE (after 0xC3). */
static unsigned char fold(const unsigned char *p, const unsigned char *start)
{
    if (*p >= 'A' && *p <= 'Z') return *p + 32;
    if (p > start && p[-1] == 0xC3 && *p >= 0x80 && *p <= 0x9E && *p != 0x97) return *p + 32;
    return *p;
}

/* Names match case-insensitively, like the C# callers' ToLower() for ASCII and Latin-1 letters. */
static int same_name(const char *a, const char *b)
{
    const unsigned char *x = (const unsigned char *)a, *y = (const unsigned char *)b;
    for (; *x && *y; x++, y++)
        if (fold(x, (const unsigned char *)a) != fold(y, (const unsigned char *)b)) return 0;
    return *x == *y;
}

static entry *ct_find(container *c, int kind, const char *name)
{
    for (int i = 0; i < c->n; i++)
        if (c->e[i].kind == kind && same_name(c->e[i].name, name)) return &c->e[i];
    return NULL;
}

/* Inserts or replaces kind/name with a copy of d; the new spelling of the name is kept. */
static int ct_set(container *c, int kind, const char *name, const unsigned char *d, uint32_t len)
{
    unsigned char *copy = malloc(len ? len : 1);
    char *nm = strdup(name);
    if (!copy || !nm) { free(copy); free(nm); return fail(-7, "out of memory"); }
    if (len) memcpy(copy, d, len);
    entry *e = ct_find(c, kind, name);
    if (!e) {
        entry *ne = realloc(c->e, (c->n + 1) * sizeof *ne);
        if (!ne) { free(copy); free(nm); return fail(-7, "out of memory"); }
        c->e = ne;
        e = &c->e[c->n++];
    } else {
        free(e->name); free(e->data);
    }
    e->kind = kind; e->name = nm; e->data = copy; e->len = len;
    return 0;
}

static int ct_remove(container *c, int kind, const char *name)
{
    entry *e = ct_find(c, kind, name);
    if (!e) return 0;
    free(e->name); free(e->data);
    memmove(e, e + 1, (c->n - (e - c->e) - 1) * sizeof *e);
    c->n--;
    return 1;
}

static void make_identifier(char out[37])
{
    unsigned char r[16];
    FILE *f = fopen("/dev/urandom", "rb");
    if (!f || fread(r, 1, 16, f) != 16) {
        srand((unsigned)time(NULL) ^ (unsigned)getpid() ^ (unsigned)(uintptr_t)out);
        for (int i = 0; i < 16; i++) r[i] = (unsigned char)rand();
    }
    if (f) fclose(f);
    r[6] = (r[6] & 0x0f) | 0x40; r[8] = (r[8] & 0x3f) | 0x80;
    sprintf(out, "%02x%02x%02x%02x-%02x%02x-%02x%02x-%02x%02x-%02x%02x%02x%02x%02x%02x",
            r[0], r[1], r[2], r[3], r[4], r[5], r[6], r[7], r[8], r[9], r[10], r[11], r[12], r[13], r[14], r[15]);
}

static int add_identifier(container *c)
{
    char id[37];
    make_identifier(id);
    return ct_set(c, K_SECTION, "identifier", (unsigned char *)id, 36);
}

/* Loads a container. A missing file gives -2, or a new container with an identifier if create. */
static int ct_load(const char *path, container *c, int create)
{
    c->e = NULL; c->n = 0;
    if (!path || !*path) return fail(-5, "no file name given");
    if (access(path, F_OK) != 0) {
        if (!create) return fail(-2, "file not found: %s", path);
        return add_identifier(c);
    }
    unsigned char *b; long n;
    int rc = read_file(path, &b, &n);
    if (rc < 0) return rc;
    if (n == 0) { free(b); return create ? add_identifier(c) : 0; }
    if (n < 4 || memcmp(b, "SPK1", 4) != 0) { free(b); return fail(-3, "not a container: %s", path); }
    long p = 4;
    while (p < n) {
        if (n - p < 3) goto corrupt;
        int kind = b[p];
        uint32_t nl = b[p + 1] | (uint32_t)b[p + 2] << 8;
        p += 3;
        if (kind < K_SECTION || kind > K_PREDOC || nl == 0 || n - p < (long)nl + 4) goto corrupt;
        char *name = malloc(nl + 1);
        if (!name) { rc = fail(-7, "out of memory"); goto out; }
        memcpy(name, b + p, nl); name[nl] = 0;
        p += nl;
        uint32_t len = b[p] | (uint32_t)b[p + 1] << 8 | (uint32_t)b[p + 2] << 16 | (uint32_t)b[p + 3] << 24;
        p += 4;
        if ((unsigned long)(n - p) < len || len > 0x7fffffff) { free(name); goto corrupt; }
        rc = ct_set(c, kind, name, b + p, len);
        free(name);
        if (rc < 0) goto out;
        p += len;
    }
    free(b);
    return 0;
corrupt:
    rc = fail(-3, "corrupt container: %s", path);
out:
    free(b);
    ct_free(c);
    return rc;
}

static int ct_save(const char *path, container *c)
{
    const char *slash = strrchr(path, '/');
    size_t dl = slash ? (size_t)(slash - path + 1) : 0;
    char *tmp = malloc(strlen(path) + 40);
    if (!tmp) return fail(-7, "out of memory");
    sprintf(tmp, "%.*s.%s.%ld.sptmp", (int)dl, path, path + dl, (long)getpid());
    FILE *f = fopen(tmp, "wb");
    if (!f) { free(tmp); return fail(-6, "cannot write file %s", path); }
    int ok = fwrite("SPK1", 1, 4, f) == 4;
    for (int i = 0; ok && i < c->n; i++) {
        entry *e = &c->e[i];
        size_t nl = strlen(e->name);
        unsigned char h[3] = { (unsigned char)e->kind, nl & 0xff, (nl >> 8) & 0xff };
        unsigned char l[4] = { e->len & 0xff, (e->len >> 8) & 0xff, (e->len >> 16) & 0xff, e->len >> 24 };
        ok = fwrite(h, 1, 3, f) == 3 && fwrite(e->name, 1, nl, f) == nl && fwrite(l, 1, 4, f) == 4
             && fwrite(e->data, 1, e->len, f) == e->len;
    }
    ok = (fclose(f) == 0) && ok && rename(tmp, path) == 0;
    if (!ok) unlink(tmp);
    free(tmp);
    return ok ? 0 : fail(-6, "cannot write file %s", path);
}

static int check_name(const char *name)
{
    if (!name || !*name || strchr(name, ';') || strlen(name) > 0xffff)
        return fail(-5, "bad document name");
    return 0;
}

/* Hands a malloc'ed copy (at least 1 byte) to *out and returns its length. */
static int hand_out(const unsigned char *d, uint32_t len, unsigned char **out)
{
    unsigned char *b = malloc(len ? len : 1);
    if (!b) return fail(-7, "out of memory");
    if (len) memcpy(b, d, len);
    *out = b;
    return (int)len;
}

/* ---- generic operations, called with the lock held ---- */

static int entry_size(const char *file, int kind, const char *name, int missing_is_error)
{
    container c;
    int rc = ct_load(file, &c, 0);
    if (rc < 0) return rc;
    entry *e = ct_find(&c, kind, name);
    rc = e ? (int)e->len : missing_is_error ? fail(-4, "not found: %s", name) : 0;
    ct_free(&c);
    return rc;
}

static int entry_read(const char *file, int kind, const char *name, unsigned char **out, int missing_is_error)
{
    container c;
    if (out) *out = NULL;
    if (!out) return fail(-5, "no output pointer");
    int rc = ct_load(file, &c, 0);
    if (rc < 0) return rc;
    entry *e = ct_find(&c, kind, name);
    if (e) rc = hand_out(e->data, e->len, out);
    else rc = missing_is_error ? fail(-4, "not found: %s", name) : hand_out(NULL, 0, out);
    ct_free(&c);
    return rc;
}

static int entry_write(const char *file, int kind, const char *name, const unsigned char *d, int len)
{
    container c;
    if (len < 0 || (!d && len > 0)) return fail(-5, "bad data");
    int rc = ct_load(file, &c, 1);
    if (rc < 0) return rc;
    rc = ct_set(&c, kind, name, d, (uint32_t)len);
    if (rc == 0) rc = ct_save(file, &c);
    ct_free(&c);
    return rc;
}

static int entry_delete(const char *file, int kind, const char *name, int missing_is_error)
{
    container c;
    int rc = ct_load(file, &c, 0);
    if (rc < 0) return rc;
    if (ct_remove(&c, kind, name)) rc = ct_save(file, &c);
    else if (missing_is_error) rc = fail(-4, "not found: %s", name);
    ct_free(&c);
    return rc;
}

static int list_read(const char *file, int kind, unsigned char **out)
{
    container c;
    if (out) *out = NULL;
    int rc = ct_load(file, &c, 0);
    if (rc < 0) return rc;
    size_t n = 0;
    for (int i = 0; i < c.n; i++) if (c.e[i].kind == kind) n += strlen(c.e[i].name) + 1;
    unsigned char *b = malloc(n ? n : 1);
    if (!b) { ct_free(&c); return fail(-7, "out of memory"); }
    size_t p = 0;
    for (int i = 0; i < c.n; i++) {
        if (c.e[i].kind != kind) continue;
        if (p) b[p++] = ';';
        size_t l = strlen(c.e[i].name);
        memcpy(b + p, c.e[i].name, l);
        p += l;
    }
    ct_free(&c);
    if (out) *out = b; else free(b);
    return (int)p;
}

static int doc_import(const char *file, int kind, const char *src, const char *name)
{
    if (check_name(name) < 0) return err_code;
    if (!src || !*src) return fail(-5, "no source file given");
    unsigned char *b; long n;
    int rc = read_file(src, &b, &n);
    if (rc < 0) return rc;
    rc = n > 0x7fffffff ? fail(-6, "file too large: %s", src) : entry_write(file, kind, name, b, (int)n);
    free(b);
    return rc;
}

static int doc_export(const char *file, int kind, const char *name, const char *dest)
{
    if (check_name(name) < 0) return err_code;
    if (!dest || !*dest) return fail(-5, "no destination file given");
    container c;
    int rc = ct_load(file, &c, 0);
    if (rc < 0) return rc;
    entry *e = ct_find(&c, kind, name);
    if (!e) rc = fail(-4, "document not found: %s", name);
    else {
        FILE *f = fopen(dest, "wb");
        int ok = f && fwrite(e->data, 1, e->len, f) == e->len;
        if (f && fclose(f) != 0) ok = 0;
        rc = ok ? 0 : fail(-6, "cannot write file %s", dest);
    }
    ct_free(&c);
    return rc;
}

/* ---- exports ---- */

SPAPI int GetLastError(int *code, char *msg)
{
    if (code) *code = err_code;
    if (msg) {
        memset(msg, 0, 100);
        strcpy(msg, err_msg);
    }
    return 0;
}

#define SECTION(X, key) \
    SPAPI int Get##X##Size(const char *f) { begin(); return end(entry_size(f, K_SECTION, key, 0)); } \
    SPAPI int Read##X(const char *f, unsigned char **o) { begin(); return end(entry_read(f, K_SECTION, key, o, 0)); } \
    SPAPI int Write##X(const char *f, const unsigned char *d, int n) { begin(); return end(entry_write(f, K_SECTION, key, d, n)); }

SECTION(Request, "request")
SECTION(FingerPrint, "fingerprint")
SECTION(Transaction, "transaction")
SECTION(Header, "header")
SECTION(Transmit, "transmit")
SECTION(Security, "security")
SECTION(ErrorList, "security")
SECTION(Data, "data")
SECTION(AddInfo, "addinfo")
SECTION(AfisRequest, "afisrequest")

SPAPI int GetIdentifierSize(const char *f) { begin(); return end(entry_size(f, K_SECTION, "identifier", 0)); }
SPAPI int ReadIdentifier(const char *f, unsigned char **o) { begin(); return end(entry_read(f, K_SECTION, "identifier", o, 0)); }
SPAPI int DeleteFingerPrint(const char *f) { begin(); return end(entry_delete(f, K_SECTION, "fingerprint", 0)); }
SPAPI int DeleteAfisRequest(const char *f) { begin(); return end(entry_delete(f, K_SECTION, "afisrequest", 0)); }

#define DOCUMENTS(P, kind) \
    SPAPI int Get##P##DocumentSize(const char *f, const char *n) \
    { begin(); return end(check_name(n) < 0 ? err_code : entry_size(f, kind, n, 1)); } \
    SPAPI int Read##P##Document(const char *f, const char *n, unsigned char **o) \
    { begin(); if (o) *o = NULL; return end(check_name(n) < 0 ? err_code : entry_read(f, kind, n, o, 1)); } \
    SPAPI int Write##P##Document(const char *f, const char *n, const unsigned char *d, int len) \
    { begin(); return end(check_name(n) < 0 ? err_code : entry_write(f, kind, n, d, len)); } \
    SPAPI int Delete##P##Document(const char *f, const char *n) \
    { begin(); return end(check_name(n) < 0 ? err_code : entry_delete(f, kind, n, 1)); } \
    SPAPI int Import##P##File(const char *f, const char *src, const char *n) \
    { begin(); return end(doc_import(f, kind, src, n)); } \
    SPAPI int Export##P##File(const char *f, const char *n, const char *dest) \
    { begin(); return end(doc_export(f, kind, n, dest)); } \
    SPAPI int Get##P##DocumentsSize(const char *f) { begin(); return end(list_read(f, kind, NULL)); } \
    SPAPI int Read##P##Documents(const char *f, unsigned char **o) { begin(); return end(list_read(f, kind, o)); }

DOCUMENTS(, K_DOC)
DOCUMENTS(Prerequisite, K_PREDOC)

SPAPI int ImportFingerPrint(const char *branerexFile, const char *ksfFile)
{
    container k;
    begin();
    int rc = ct_load(ksfFile, &k, 0);
    if (rc < 0) return end(rc);
    entry *e = ct_find(&k, K_SECTION, "fingerprint");
    rc = e ? entry_write(branerexFile, K_SECTION, "fingerprint", e->data, (int)e->len)
           : fail(-4, "no fingerprint in %s", ksfFile);
    ct_free(&k);
    return end(rc);
}

SPAPI int FreeHeapMemory(void **pp, int size)
{
    (void)size;
    if (pp) { free(*pp); *pp = NULL; }
    return 0;
}

/* ---- EncryptData / DecryptData: AES-256-GCM through OpenSSL's libcrypto ----
 * The key is fixed in this stand-in; every call takes a fresh random IV. The text is the Base64 of
 * IV, ciphertext and tag, so altered or foreign text fails the tag check. */

static const unsigned char key[] = "SmartPacker stand-in AES-256 key";
enum { IV_SIZE = 12, TAG_SIZE = 16 };

SPAPI int EncryptData(const unsigned char *in, int len, unsigned char **out)
{
    err_code = 0; err_msg[0] = 0;
    if (out) *out = NULL;
    if (!out || len < 0 || (!in && len > 0) || len > 0x5fffff00) return fail(-5, "bad data");
    int n = 0, f = 0, size = len + IV_SIZE + TAG_SIZE;
    unsigned char *raw = malloc(size), *b = malloc((size + 2) / 3 * 4 + 1);
    EVP_CIPHER_CTX *c = EVP_CIPHER_CTX_new();
    int ok = raw && b && c && RAND_bytes(raw, IV_SIZE) == 1
        && EVP_EncryptInit_ex(c, EVP_aes_256_gcm(), NULL, key, raw) == 1
        && EVP_EncryptUpdate(c, raw + IV_SIZE, &n, in, len) == 1
        && EVP_EncryptFinal_ex(c, raw + IV_SIZE + n, &f) == 1
        && EVP_CIPHER_CTX_ctrl(c, EVP_CTRL_GCM_GET_TAG, TAG_SIZE, raw + IV_SIZE + n + f) == 1;
    EVP_CIPHER_CTX_free(c);
    int rc = ok ? EVP_EncodeBlock(b, raw, IV_SIZE + n + f + TAG_SIZE) : fail(-7, "cannot encrypt");
    free(raw);
    if (rc < 0) { free(b); return rc; }
    *out = b;
    return rc;
}

SPAPI int DecryptData(const unsigned char *in, int len, unsigned char **out)
{
    err_code = 0; err_msg[0] = 0;
    if (out) *out = NULL;
    if (!out || len < 0 || (!in && len > 0)) return fail(-5, "bad data");
    unsigned char *raw = malloc(len / 4 * 3 + 1), *b = malloc(len / 4 * 3 + 1);
    EVP_CIPHER_CTX *c = EVP_CIPHER_CTX_new();
    /* EVP_DecodeBlock counts the bytes that the '=' padding stands for. */
    int size = raw && len % 4 == 0 ? EVP_DecodeBlock(raw, in, len) : -1;
    if (size > 0) size -= (in[len - 1] == '=') + (in[len - 2] == '=');
    int m = 0, f = 0, ok = b && c && size >= IV_SIZE + TAG_SIZE
        && EVP_DecryptInit_ex(c, EVP_aes_256_gcm(), NULL, key, raw) == 1
        && EVP_DecryptUpdate(c, b, &m, raw + IV_SIZE, size - IV_SIZE - TAG_SIZE) == 1
        && EVP_CIPHER_CTX_ctrl(c, EVP_CTRL_GCM_SET_TAG, TAG_SIZE, raw + size - TAG_SIZE) == 1
        && EVP_DecryptFinal_ex(c, b + m, &f) == 1;
    EVP_CIPHER_CTX_free(c);
    free(raw);
    if (!ok) { free(b); return fail(-8, "cannot decrypt: altered or foreign data"); }
    *out = b;
    return m + f;
}
