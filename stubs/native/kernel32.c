/*
 * STAND-IN for kernel32.dll's SetDllDirectory, built as libkernel32stub.so and reached through the
 * dllmap in src/LorraVan.Business.dll.config. Library folders mean nothing on Linux: it does
 * nothing and reports success (TRUE).
 */
__attribute__((visibility("default"))) int SetDllDirectory(const char *path) { (void)path; return 1; }
