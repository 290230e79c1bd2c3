/*
 * Stand-in for the Windows DLLs that MyExplorer calls (shell32.dll, user32.dll, kernel32.dll)
 * when it runs on Mono. Built into libshell32.so, libuser32.so and libkernel32.so beside
 * MyExplorer.exe. Icons are GDI+ bitmaps from libgdiplus, as Mono's Icon.FromHandle takes them.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

typedef struct {
    void *hIcon;
    intptr_t iIcon;
    unsigned int dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

#define SHGFI_SMALLICON 0x1
#define SHGFI_OPENICON 0x2
#define PixelFormat32bppARGB 0x26200A

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipBitmapSetPixel(void *bitmap, int x, int y, uint32_t argb);
int GdipCreateHICONFromBitmap(void *bitmap, void **hicon);
int GdipDisposeImage(void *image);

/* フォルダ : 黄色の本体とタブ。開いたフォルダは前面が右へずれる */
static uint32_t folderPixel(int x, int y, int n, int open) {
    int u = n / 8;
    if(y < u || y >= n - u) return 0;
    if(y < 2 * u) return x < n / 2 ? 0xFFC89B28 : 0;
    if(open && y >= n / 2) return x >= (n - 1 - y) / 2 + u && x < n - 1 ? 0xFFFFE79A : 0xFFC89B28;
    return x < n - 1 ? 0xFFE8B83A : 0;
}

/* ファイル : 白い紙に、拡張子のハッシュから決めた色と高さの帯 */
static uint32_t filePixel(int x, int y, int n, uint32_t hash) {
    int u = n / 8;
    int top = n / 4 + (int)(hash >> 28 & 3) * u;
    if(x < u || x >= n - u) return 0;
    if(x == u || x == n - u - 1 || y == 0 || y == n - 1) return 0xFF606060;
    if(y >= top && y < top + 2 * u) return 0xFF000000 | (hash & 0x00CFCFCF);
    return 0xFFFFFFFF;
}

static uint32_t extHash(const char *path) {
    const char *ext = strrchr(path, '.');
    uint32_t h = 2166136261u;
    if(ext != NULL) {
        for(++ext; *ext; ++ext) {
            unsigned char c = (unsigned char)*ext;
            h = (h ^ (c >= 'A' && c <= 'Z' ? c + 32 : c)) * 16777619u;
        }
    }
    return h;
}

uintptr_t SHGetFileInfo(const char *path, unsigned int attr, SHFILEINFO *psfi, unsigned int size, unsigned int flags) {
    size_t len = strlen(path);
    int n = (flags & SHGFI_SMALLICON) ? 16 : 32;
    int folder = len > 0 && (path[len - 1] == '\\' || path[len - 1] == '/');
    uint32_t hash = extHash(path);
    void *bitmap = NULL;
    int x, y;

    memset(psfi, 0, size);
    if(GdipCreateBitmapFromScan0(n, n, 0, PixelFormat32bppARGB, NULL, &bitmap) != 0) return 0;
    for(y = 0; y < n; ++y) {
        for(x = 0; x < n; ++x) {
            GdipBitmapSetPixel(bitmap, x, y,
                folder ? folderPixel(x, y, n, flags & SHGFI_OPENICON) : filePixel(x, y, n, hash));
        }
    }
    GdipCreateHICONFromBitmap(bitmap, &psfi->hIcon);
    GdipDisposeImage(bitmap);
    return psfi->hIcon != NULL;
}

int DestroyIcon(void *h) {
    return GdipDisposeImage(h) == 0;
}

void OutputDebugString(const char *s) {
    fprintf(stderr, "%s\n", s);
}
