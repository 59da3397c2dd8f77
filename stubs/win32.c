/*
 * Stand-in for the Win32 DLLs user32.dll, gdi32.dll, kernel32.dll and shlwapi.dll, for the
 * functions that AgilentVee.dll calls through 004_AgilentVee/src/Win32Interop/Win32NativeMethods.cs
 * and that Mono does not provide. AgilentVee.dll.config maps those DLL names to libwin32stub.so,
 * which gcc builds beside AgilentVee.dll (stubs/native.targets).
 * MulDiv, GetCurrentThreadId and PathCompactPathEx compute their real results. There is no Win32
 * window system here, so the message, focus, keyboard and device-context functions answer
 * neutrally: nothing is sent, no key is down, and a device context has 96 dots per inch and no
 * mapping (MM_TEXT). CreateCompatibleBitmap makes a real bitmap, in the form that Mono's
 * System.Drawing takes for an HBITMAP (a GDI+ bitmap of libgdiplus), and DeleteObject frees it.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>
#include <unistd.h>

#define c_logPixelsX 88
#define c_logPixelsY 90
#define c_mmText 1
#define c_dotsPerInch 96
#define c_pixelFormat32bppRgb 0x00022009

/* ---- kernel32 ---- */

uint32_t GetCurrentThreadId(void)
{
    return (uint32_t)gettid();
}

/* number * numerator / denominator through a 64-bit product, rounded half away from zero; -1 on
   a zero denominator or when the result does not fit in an int. */
int MulDiv(int nNumber, int nNumerator, int nDenominator)
{
    int64_t product = (int64_t)nNumber * nNumerator;
    int64_t denominator = nDenominator;
    int negative = (product < 0) != (denominator < 0);
    int64_t quotient;
    if (denominator == 0)
        return -1;
    if (product < 0)
        product = -product;
    if (denominator < 0)
        denominator = -denominator;
    quotient = (product + denominator / 2) / denominator;
    if (quotient > INT32_MAX)
        return -1;
    return negative ? (int)-quotient : (int)quotient;
}

/* ---- shlwapi ---- */

/* Writes "..." followed by nothing more than fits: cchMax - 1 dots at most. */
static void ellipsisOnly(char *pszOut, int cchMax)
{
    int dots = cchMax - 1 < 3 ? cchMax - 1 : 3;
    memset(pszOut, '.', (size_t)dots);
    pszOut[dots] = '\0';
}

/*
 * Shortens szPath to at most cchMax - 1 characters. A path that fits is copied. Otherwise the last
 * component is kept with its separator and as much of the start as fits is followed by "...";
 * when even the last component does not fit, or there is no separator, the name is cut and
 * ends in "...".
 */
int PathCompactPathEx(char *pszOut, const char *szPath, int cchMax, int dwFlags)
{
    size_t length, nameLength, keep;
    const char *name;
    if (!pszOut || !szPath || cchMax <= 0)
        return 0;
    length = strlen(szPath);
    if (length < (size_t)cchMax)
    {
        memcpy(pszOut, szPath, length + 1);
        return 1;
    }
    if (cchMax <= 4)
    {
        ellipsisOnly(pszOut, cchMax);
        return 1;
    }
    name = strrchr(szPath, '\\');
    if (!name || (strrchr(szPath, '/') && strrchr(szPath, '/') > name))
        name = strrchr(szPath, '/');
    nameLength = name ? strlen(name) : 0;
    if (!name || nameLength + 3 >= (size_t)cchMax)
    {
        /* Cut the name itself (without its separator) to leave room for "..." and the NUL. */
        const char *start = name ? name + 1 : szPath;
        keep = (size_t)cchMax - 4;
        memcpy(pszOut, start, keep);
        strcpy(pszOut + keep, "...");
        return 1;
    }
    keep = (size_t)cchMax - 1 - 3 - nameLength;
    memcpy(pszOut, szPath, keep);
    memcpy(pszOut + keep, "...", 3);
    memcpy(pszOut + keep + 3, name, nameLength + 1);
    return 1;
}

/* ---- user32 ---- */

short GetKeyState(int keyCode) { return 0; }
int GetWindowTextLength(void *hWnd) { return 0; }

int GetWindowText(void *hWnd, char *lpString, int nMaxCount)
{
    if (lpString && nMaxCount > 0)
        lpString[0] = '\0';
    return 0;
}

/* Serves every PostMessage and SendMessage overload: the word-sized arguments are not read. */
void *PostMessage(void *hwnd, int msg, void *wparam, void *lparam) { return NULL; }
void *SendMessage(void *hWnd, int msg, void *wParam, void *lParam) { return NULL; }
void *SetFocus(void *hWnd) { return NULL; }
void *GetDC(void *hWnd) { return NULL; }
int ReleaseDC(void *hWnd, void *hDC) { return 0; }

/* ---- gdi32 ---- */

int GetDeviceCaps(void *hDC, int nIndex)
{
    return nIndex == c_logPixelsX || nIndex == c_logPixelsY ? c_dotsPerInch : 0;
}

int GetMapMode(void *hDC) { return c_mmText; }
int SetMapMode(void *hDC, int nMapMode) { return c_mmText; }

/* MM_TEXT maps logical to device units one to one, so the points stay as they are. */
int LPtoDP(void *hDC, void *lpPoints, int nCount) { return 1; }

/* A function of libgdiplus by name, or NULL when the library or the function is missing. */
static void *gdiplusFunction(const char *name)
{
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
    return gdiplus ? dlsym(gdiplus, name) : NULL;
}

/* A screen-compatible (32 bits per pixel) bitmap of the size asked for; Image.FromHbitmap under
   Mono copies it. NULL when the size is empty or libgdiplus cannot make it. */
void *CreateCompatibleBitmap(void *hDC, int width, int height)
{
    typedef int (*CreateBitmapFromScan0)(int, int, int, int, void *, void **);
    CreateBitmapFromScan0 create = (CreateBitmapFromScan0)gdiplusFunction("GdipCreateBitmapFromScan0");
    void *bitmap = NULL;
    if (!create || width <= 0 || height <= 0 || create(width, height, 0, c_pixelFormat32bppRgb, NULL, &bitmap) != 0)
        return NULL;
    return bitmap;
}

/* Frees a bitmap that CreateCompatibleBitmap made; FALSE for NULL or when libgdiplus is missing. */
int DeleteObject(void *hObject)
{
    typedef int (*DisposeImage)(void *);
    DisposeImage dispose = (DisposeImage)gdiplusFunction("GdipDisposeImage");
    return hObject != NULL && dispose != NULL && dispose(hObject) == 0;
}
