/* Stand-in for Windows' user32 (the host's API), built as libuser32.so beside the executable so
 * that Mono finds it for "user32.dll" and "User32.dll". It answers as a desktop on which no other
 * window exists: nothing is found, nothing is brought forward, no icon is extracted, and a message
 * sent to a window is not handled. */
#include <stdint.h>

void *FindWindow(const void *class_name, const void *window_name) { return 0; }
void *FindWindowW(const void *class_name, const void *window_name) { return 0; }
void *FindWindowA(const char *class_name, const char *window_name) { return 0; }

int SetForegroundWindow(void *hwnd) { return 0; }

int32_t SendMessage(void *hwnd, int32_t msg, int32_t wparam, void *lparam) { return 0; }
int32_t SendMessageW(void *hwnd, int32_t msg, int32_t wparam, void *lparam) { return 0; }
int32_t SendMessageA(void *hwnd, int32_t msg, int32_t wparam, void *lparam) { return 0; }

uint32_t PrivateExtractIcons(const void *file, int index, int cx, int cy, void **icons, void *ids, uint32_t count, uint32_t flags) { return 0; }
uint32_t PrivateExtractIconsW(const void *file, int index, int cx, int cy, void **icons, void *ids, uint32_t count, uint32_t flags) { return 0; }
uint32_t PrivateExtractIconsA(const char *file, int index, int cx, int cy, void **icons, void *ids, uint32_t count, uint32_t flags) { return 0; }

uint32_t DestroyIcon(void *icon) { return 1; }
