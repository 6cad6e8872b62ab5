/*
 * Stands in for Windows GDI's XOR drawing (gdi32), which ZedGraph's ReversibleFrame uses to draw
 * the rubber band of a box zoom. Under Mono gdi32 is mapped to libgdiplus, which has none of these
 * entry points, so the first drag ended the program with EntryPointNotFoundException.
 * ZedGraph.dll.config, beside ZedGraph.dll in the build output, maps gdi32 to this library for
 * ZedGraph alone. It draws nothing: the band is not shown, the zoom itself is ZedGraph's own.
 * Built by Stubs.csproj (gcc) when not on Windows.
 */
/* Any non-zero handle: ZedGraph only hands them back to the calls below. */
#define HANDLE ((void *)1)

void *CreatePen(int style, int width, int color) { return HANDLE; }
void *GetStockObject(int index) { return HANDLE; }
void *SelectObject(void *hdc, void *object) { return HANDLE; }
int DeleteObject(void *object) { return 1; }
int SetROP2(void *hdc, int mode) { return 13; /* R2_COPYPEN, the default mode */ }
int SetBkColor(void *hdc, int color) { return 0xFFFFFF; /* white, the default colour */ }
int Rectangle(void *hdc, int left, int top, int right, int bottom) { return 1; }
