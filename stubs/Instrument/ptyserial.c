/* A stand-in for a serial port's modem lines on a pseudo-terminal, for running and testing here
   (LD_PRELOAD=libptyserial.so). Mono's SerialPort sets DTR and RTS when it opens a port; a pty
   (one end of a socat pair) has no modem lines and Linux answers ENOTTY, so Open fails. On a
   /dev/pts device only, this answers the modem-line requests as a port with no lines up:
   setting them is accepted and ignored, reading them gives 0. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;
    char *name;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        name = ttyname(fd);
        if (name && strncmp(name, "/dev/pts/", 9) == 0)
        {
            if (request == TIOCMGET)
                *(int *)arg = 0;
            result = 0;
        }
    }
    return result;
}
