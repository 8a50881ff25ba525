/*
 * Stand-in for the Windows API functions that ManageOne imports from kernel32, shell32, user32, gdi32,
 * winmm and iphlpapi, which a Linux machine does not have. Mono's dllmap (in each assembly's .config)
 * points those DLL names at this library.
 * - LCMapString (W and A): Simplified/Traditional Chinese through OpenCC; case, full/half width and
 *   kana are mapped here. The A form takes the text in the ANSI code page of its locale.
 * - ShellExecute hands the file or address to xdg-open.
 * - The clipboard-viewer, GDI screen-copy, sound and ARP functions answer as Windows does when
 *   there is nothing to do; ExitWindowsEx as it does for a user without the shutdown right.
 */
#include <iconv.h>
#include <locale.h>
#include <pthread.h>
#include <spawn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <wctype.h>
#include <sys/wait.h>
#include <opencc/opencc.h>

extern char **environ;

#define LCMAP_LOWERCASE            0x00000100
#define LCMAP_UPPERCASE            0x00000200
#define LCMAP_HIRAGANA             0x00100000
#define LCMAP_KATAKANA             0x00200000
#define LCMAP_HALFWIDTH            0x00400000
#define LCMAP_FULLWIDTH            0x00800000
#define LCMAP_SIMPLIFIED_CHINESE   0x02000000
#define LCMAP_TRADITIONAL_CHINESE  0x04000000

/* Converts len bytes from one iconv encoding to another; returns a malloc'd buffer, its length in *outlen. */
static char *convert(const char *from, const char *to, const char *in, size_t len, size_t *outlen)
{
    iconv_t cd = iconv_open(to, from);
    if (cd == (iconv_t)-1)
        return NULL;
    size_t size = len * 4 + 8, left = size;
    char *out = malloc(size), *p = out, *src = (char *)in;
    size_t srcleft = len;
    if (iconv(cd, &src, &srcleft, &p, &left) == (size_t)-1) {
        free(out);
        out = NULL;
    }
    iconv_close(cd);
    *outlen = size - left;
    return out;
}

/* The code page of an East Asian locale's multi-byte ANSI text. */
static const char *ansi_codepage(int lcid)
{
    int lang = lcid & 0x3ff, sub = (lcid >> 10) & 0x3f;
    if (lang == 0x04)
        return (sub == 1 || sub == 3 || sub == 5) ? "BIG5" : "GBK";
    if (lang == 0x11)
        return "CP932";
    if (lang == 0x12)
        return "CP949";
    return "UTF-8";
}

static uint32_t map_char(uint32_t c, int flags, locale_t loc)
{
    if (flags & LCMAP_UPPERCASE)
        c = towupper_l(c, loc);
    if (flags & LCMAP_LOWERCASE)
        c = towlower_l(c, loc);
    if (flags & LCMAP_FULLWIDTH) {
        if (c == 0x20)
            c = 0x3000;
        else if (c > 0x20 && c < 0x7f)
            c += 0xfee0;
    }
    if (flags & LCMAP_HALFWIDTH) {
        if (c == 0x3000)
            c = 0x20;
        else if (c >= 0xff01 && c <= 0xff5e)
            c -= 0xfee0;
    }
    if ((flags & LCMAP_KATAKANA) && c >= 0x3041 && c <= 0x3096)
        c += 0x60;
    if ((flags & LCMAP_HIRAGANA) && c >= 0x30a1 && c <= 0x30f6)
        c -= 0x60;
    return c;
}

/* Maps UTF-8 text; returns a malloc'd UTF-8 string. */
static char *map_utf8(const char *in, size_t len, int flags, size_t *outlen)
{
    static opencc_t s2t = (opencc_t)-1, t2s = (opencc_t)-1;
    char *text = malloc(len + 1);
    memcpy(text, in, len);
    text[len] = 0;
    if (flags & (LCMAP_SIMPLIFIED_CHINESE | LCMAP_TRADITIONAL_CHINESE)) {
        opencc_t *od = (flags & LCMAP_TRADITIONAL_CHINESE) ? &s2t : &t2s;
        if (*od == (opencc_t)-1)
            *od = opencc_open((flags & LCMAP_TRADITIONAL_CHINESE) ? "s2t.json" : "t2s.json");
        if (*od != (opencc_t)-1) {
            char *done = opencc_convert_utf8(*od, text, len);
            if (done) {
                free(text);
                text = strdup(done);
                len = strlen(text);
                opencc_convert_utf8_free(done);
            }
        }
    }
    size_t n;
    uint32_t *chars = (uint32_t *)convert("UTF-8", "UTF-32LE", text, len, &n);
    free(text);
    if (!chars)
        return NULL;
    locale_t loc = newlocale(LC_CTYPE_MASK, "C.UTF-8", (locale_t)0);
    for (size_t i = 0; i < n / 4; i++)
        chars[i] = map_char(chars[i], flags, loc);
    freelocale(loc);
    char *out = convert("UTF-32LE", "UTF-8", (char *)chars, n, outlen);
    free(chars);
    return out;
}

/* Maps text in the given encoding; copies at most destlen bytes into dest and returns the mapped length. */
static int map_encoded(const char *encoding, const char *src, size_t srclen, int flags, char *dest, size_t destlen)
{
    size_t n, m;
    char *utf8 = convert(encoding, "UTF-8", src, srclen, &n);
    if (!utf8)
        return 0;
    char *mapped = map_utf8(utf8, n, flags, &m);
    free(utf8);
    if (!mapped)
        return 0;
    char *out = convert("UTF-8", encoding, mapped, m, &n);
    free(mapped);
    if (!out)
        return 0;
    if (dest && destlen)
        memcpy(dest, out, n < destlen ? n : destlen);
    free(out);
    return (int)n;
}

/* Copies n UTF-16 units into a malloc'd, NUL-terminated buffer. */
static uint16_t *copy_utf16(const uint16_t *s, size_t n)
{
    uint16_t *copy = calloc(n + 1, 2);
    memcpy(copy, s, n * 2);
    return copy;
}

/*
 * cchSrc and cchDest count UTF-16 units; the strings come by reference, as LocalStringHelper declares
 * them. Mono passes the managed strings' own buffers there and frees what the pointers hold after the
 * call, so both are replaced with malloc'd copies; the result is read back from *dest.
 */
int LCMapStringW(int locale, int flags, uint16_t **src, int cchSrc, uint16_t **dest, int cchDest)
{
    uint16_t *out = calloc(cchDest + 1, 2);
    int n = map_encoded("UTF-16LE", (char *)*src, cchSrc * 2, flags, (char *)out, cchDest * 2) / 2;
    *src = copy_utf16(*src, cchSrc);
    if (dest)
        *dest = out;
    else
        free(out);
    return n;
}

int LCMapStringA(int locale, int flags, const char *src, int cbSrc, char *dest, int cbDest)
{
    return map_encoded(ansi_codepage(locale), src, cbSrc, flags, dest, cbDest);
}

static void *reap(void *pid)
{
    waitpid((pid_t)(intptr_t)pid, NULL, 0);
    return NULL;
}

/*
 * Returns a value above 32 when xdg-open was started, SE_ERR_FNF (2) otherwise. A thread waits for
 * xdg-open to end, so that no defunct child is left.
 */
intptr_t ShellExecute(void *hwnd, const char *operation, const char *file, const char *parameters, const char *directory, int show)
{
    pid_t pid;
    pthread_t waiter;
    char *argv[] = { "xdg-open", (char *)file, NULL };
    if (!file || posix_spawnp(&pid, "xdg-open", NULL, NULL, argv, environ) != 0)
        return 2;
    if (pthread_create(&waiter, NULL, reap, (void *)(intptr_t)pid) == 0)
        pthread_detach(waiter);
    return 42;
}

/* No other clipboard viewer: the next one in the chain is NULL. */
int SetClipboardViewer(int hwnd) { return 0; }
int ChangeClipboardChain(void *remove, void *next) { return 0; }
intptr_t SendMessage(void *hwnd, int msg, void *wparam, void *lparam) { return 0; }

/* No display device: no DC, no bitmap, no capabilities. */
void *CreateDC(const char *driver, const char *device, const char *output, int init) { return NULL; }
void *CreateCompatibleDC(void *hdc) { return NULL; }
void *CreateCompatibleBitmap(void *hdc, int width, int height) { return NULL; }
void *SelectObject(void *hdc, void *obj) { return NULL; }
int BitBlt(void *dest, int x, int y, int w, int h, void *src, int sx, int sy, int rop) { return 0; }
int DeleteDC(void *hdc) { return 0; }
int DeleteObject(void *obj) { return 0; }
int GetDeviceCaps(void *hdc, int index) { return 0; }

/* The user has no shutdown right: FALSE, and nothing is shut down. */
int ExitWindowsEx(int flags, int reason) { return 0; }

/* No sound device. */
int PlaySound(const char *sound, void *module, int flags) { return 0; }

/* No ARP answer: ERROR_BAD_NET_NAME, the address left as it was. */
int SendARP(int dest, int src, void *mac, int *len) { return 67; }
