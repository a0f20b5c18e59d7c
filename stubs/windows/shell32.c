/*
 * Stand-in for Windows' Shell32.dll, as ShellIcons calls it: every file and every icon index
 * gets a blank 16x16 icon, made through libgdiplus (Mono's GDI+), where an HICON is a bitmap.
 */
#include <stdint.h>
#include <string.h>

typedef void *GpBitmap;
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, GpBitmap *bitmap);
int GdipCreateHICONFromBitmap(GpBitmap bitmap, void **hicon);
int GdipDisposeImage(GpBitmap image);

#define PixelFormat32bppARGB 0x26200A

static void *blank_icon(void)
{
    GpBitmap bitmap = 0;
    void *icon = 0;
    if (GdipCreateBitmapFromScan0(16, 16, 0, PixelFormat32bppARGB, 0, &bitmap) != 0)
        return 0;
    GdipCreateHICONFromBitmap(bitmap, &icon);
    GdipDisposeImage(bitmap);
    return icon;
}

/* SHFILEINFO as ShellIcons lays it out: the icon handle first, the rest left empty. */
void *SHGetFileInfo(const char *path, uint32_t attributes, void *info, uint32_t size, uint32_t flags)
{
    (void)path; (void)attributes; (void)flags;
    memset(info, 0, size);
    *(void **)info = blank_icon();
    return (void *)1;
}

uint32_t ExtractIconEx(const void *file, int index, void **large, void **small, uint32_t count)
{
    (void)file; (void)index;
    for (uint32_t i = 0; i < count; i++) {
        if (large)
            large[i] = blank_icon();
        if (small)
            small[i] = blank_icon();
    }
    return count;
}
