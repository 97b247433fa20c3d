/*
 * Stand-in for the serial cable of the firing module, preloaded (LD_PRELOAD) into the
 * program and the tests. Mono's SerialPort asks the port for its modem lines (TIOCMGET,
 * TIOCMSET, TIOCMBIS, TIOCMBIC); a pseudo-terminal has none and refuses with ENOTTY, so
 * Open fails. Here those requests succeed on a terminal, with every line up.
 * The program sets the port to even parity, which a pseudo-terminal cannot carry: it drops
 * the bit, and the next opening, with the parity bit set again, is refused with EINVAL.
 * Here the terminal settings of a pseudo-terminal are applied without the parity bits
 * (PARENB, PARODD), so that the line behaves as a cable would.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

int tcsetattr(int fd, int action, const struct termios *settings)
{
    static int (*real)(int, int, const struct termios *);
    char name[64];
    struct termios line;
    if (real == NULL)
        real = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    if (settings != NULL && ttyname_r(fd, name, sizeof name) == 0 && strncmp(name, "/dev/pts/", 9) == 0)
    {
        line = *settings;
        line.c_cflag &= ~(PARENB | PARODD);
        settings = &line;
    }
    return real(fd, action, settings);
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (real == NULL)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    if (r == -1 && errno == ENOTTY && isatty(fd) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return r;
}
