/*
 * Stand-in for the Windows shell's SHGetFileInfo (shell32.dll) and user32's DestroyIcon, which
 * this machine does not have. It is not the shell: it looks at no file. Under Mono an icon handle
 * is a libgdiplus bitmap, so it hands out a blank one of the size the flags ask for and frees it.
 */
#include <stdint.h>
#include <string.h>

typedef struct
{
    uint32_t version;
    void *callback;
    int suppressBackgroundThread;
    int suppressExternalCodecs;
} GdiplusStartupInput;

extern int GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *input, void *output);
extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
extern int GdipDisposeImage(void *image);

#define SHGFI_SMALLICON 0x1
#define PIXEL_FORMAT_32BPP_ARGB 0x26200A

static uintptr_t gdiplusToken;

/* Fills info's first field, the icon handle, with a new bitmap: 16 px for SHGFI_SMALLICON, else 32 px. */
void *SHGetFileInfo(const char *path, uint32_t attributes, void *info, uint32_t size, uint32_t flags)
{
    GdiplusStartupInput input = { 1, NULL, 0, 0 };
    int pixels = (flags & SHGFI_SMALLICON) ? 16 : 32;
    void *bitmap = NULL;

    if (gdiplusToken == 0 && GdiplusStartup(&gdiplusToken, &input, NULL) != 0)
        return NULL;
    if (GdipCreateBitmapFromScan0(pixels, pixels, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap) != 0)
        return NULL;
    memset(info, 0, size);
    *(void **)info = bitmap;
    return (void *)1;
}

/* Returns nonzero on success, as user32's does. */
int DestroyIcon(void *icon)
{
    return GdipDisposeImage(icon) == 0;
}
