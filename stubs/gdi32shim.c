/*
 * gdi32shim: a stand-in for the seven Windows GDI calls (gdi32.dll) with which ZedGraph's
 * ReversibleFrame draws the rubber-band frame of a drag zoom. Mono maps gdi32 to libgdiplus,
 * which has none of them, so the first drag ends the program (EntryPointNotFoundException).
 * Nothing is drawn here: each call reports success, and the zoom itself is ZedGraph's.
 *
 * Build: gcc -shared -fPIC -o libgdi32shim.so gdi32shim.c
 * Use:   ZedGraph.dll.config beside ZedGraph.dll:
 *        <configuration><dllmap dll="gdi32.dll" target="/abs/path/libgdi32shim.so"/></configuration>
 */
#define FAKE_PEN ((void *)0x9e01)
#define FAKE_STOCK ((void *)0x9e02)

void *CreatePen(int style, int width, int color) { return FAKE_PEN; }
void *GetStockObject(int index) { return FAKE_STOCK; }
void *SelectObject(void *dc, void *obj) { return obj ? obj : FAKE_STOCK; }
int DeleteObject(void *obj) { return 1; }
int SetBkColor(void *dc, int color) { return 0xFFFFFF; } /* previous: white */
int SetROP2(void *dc, int mode) { return 13; }           /* previous: R2_COPYPEN */
int Rectangle(void *dc, int left, int top, int right, int bottom) { return 1; }
