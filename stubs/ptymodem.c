/*
 * Stand-in for the modem lines of a USB-serial adapter: an LD_PRELOAD library.
 *
 * Mono's SerialPort.Open reads and sets RTS/DTR with ioctl TIOCMGET/TIOCMSET,
 * which a pseudo-terminal refuses ("Inappropriate ioctl for device"), so the
 * e-paper board stand-in's port (a pseudo-terminal) would never open. On a
 * pseudo-terminal this library answers those two calls as an adapter would:
 * CTS, DSR and CD on, RTS and DTR as last set. Every other call goes through
 * to the C library unchanged.
 *
 * Build: gcc -shared -fPIC -o stubs/ptymodem.so stubs/ptymodem.c -ldl
 * Use:   LD_PRELOAD=$PWD/stubs/ptymodem.so mono Com_Tool.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

#define MAX_FD 1024

static int modem_lines[MAX_FD];     /* RTS/DTR as last set, per descriptor */

static int is_pty(int fd)
{
    struct stat st;
    /* Unix98 pseudo-terminal slaves (/dev/pts/N) have the majors 136..143 */
    return fd >= 0 && fd < MAX_FD && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
        && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*next_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if ((request == TIOCMGET || request == TIOCMSET) && is_pty(fd))
    {
        int *lines = arg;
        if (request == TIOCMGET)
            *lines = modem_lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        else
            modem_lines[fd] = *lines & (TIOCM_RTS | TIOCM_DTR);
        return 0;
    }
    if (!next_ioctl)
        next_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    return next_ioctl(fd, request, arg);
}
