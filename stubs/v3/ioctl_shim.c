/*
 * Stands in for the modem-control lines (DTR, RTS) of a real serial port, for the Altis V3
 * stand-in (adb_device.py), which is a pseudo-terminal.
 *
 * Mono's SerialPort.Open sets DTR and RTS with the ioctls TIOCMBIS/TIOCMBIC, and a pseudo-terminal
 * has no modem lines, so Linux answers ENOTTY and Open throws "Inappropriate ioctl for device".
 * Loaded with LD_PRELOAD, this library passes every ioctl on to the C library and, only when one
 * of TIOCMBIS, TIOCMBIC, TIOCMSET or TIOCMGET fails with ENOTTY or EINVAL, reports success
 * instead (TIOCMGET: no line raised). The program itself is not changed.
 *
 *     gcc -shared -fPIC -o stubs/v3/ioctl_shim.so stubs/v3/ioctl_shim.c -ldl
 *     LD_PRELOAD=$PWD/stubs/v3/ioctl_shim.so mono ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMSET || request == TIOCMGET))
    {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
