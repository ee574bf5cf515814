/*
 * ptyshim: an LD_PRELOAD shim for running the program against a pseudo-terminal.
 *
 * Mono's SerialPort.Open sets DTR/RTS with the modem-control ioctls (TIOCMGET, TIOCMSET,
 * TIOCMBIS, TIOCMBIC). A pseudo-terminal has no modem lines and refuses them (ENOTTY or
 * EINVAL), so Open throws. This wraps ioctl: when one of those four fails that way on a
 * terminal, it reports success instead (TIOCMGET answers DTR|RTS|CTS|DSR|CD). Every other
 * call, and those four on a real serial port, pass through unchanged.
 *
 * Build: gcc -shared -fPIC -o libptyshim.so ptyshim.c -ldl
 * Use:   LD_PRELOAD=/abs/path/libptyshim.so mono Program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

typedef int (*ioctl_fn)(int fd, unsigned long request, ...);

static int is_modem_request(unsigned long request)
{
    return request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC;
}

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    va_list ap;
    void *arg;
    int rc, saved_errno;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");

    saved_errno = errno;
    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && is_modem_request(request) && (errno == ENOTTY || errno == EINVAL) && isatty(fd))
    {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = saved_errno;
        return 0;
    }
    return rc;
}
