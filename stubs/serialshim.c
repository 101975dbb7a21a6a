/*
 * Shim for the meter stand-in's serial line, loaded into the program with LD_PRELOAD.
 * The line is a pseudo-terminal made by socat. A pty has no modem-control lines, so Mono's
 * SerialPort.Open fails when TIOCMGET answers ENOTTY, and tcflush(TCOFLUSH) from
 * DiscardOutBuffer drops what the meter has not read yet. Here the modem-control ioctls
 * that fail with ENOTTY count as done (TIOCMGET reads 0), and TCOFLUSH discards nothing.
 * Built by stubs/MeterStub/MeterStub.csproj into stubs/serialshim.so.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}

int tcflush(int fd, int queue_selector)
{
    static int (*real_tcflush)(int, int);

    if (queue_selector == TCOFLUSH)
        return 0;
    if (!real_tcflush)
        real_tcflush = (int (*)(int, int))dlsym(RTLD_NEXT, "tcflush");
    return real_tcflush(fd, queue_selector);
}
