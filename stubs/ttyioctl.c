/* Stand-in for the modem lines of a serial port: Mono's SerialPort asks for them with TIOCMGET and
   sets them with TIOCMSET, TIOCMBIS and TIOCMBIC, which fail with ENOTTY on the pseudo-terminal of
   stubs/sensorbox.py. Preloaded, this answers those calls with success and no lines set when the
   real ioctl fails so; every other call passes through unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int result;
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == NULL) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY) {
        switch (request) {
        case TIOCMGET:
            *(int *)arg = 0;
            return 0;
        case TIOCMSET: case TIOCMBIS: case TIOCMBIC:
            return 0;
        }
    }
    return result;
}
