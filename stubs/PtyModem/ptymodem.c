/* Stand-in for the modem lines of a dock's serial port (LD_PRELOAD shim).
 * Mono's SerialPort reads and sets the modem lines with TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC,
 * which a pty does not answer. On a pty slave this shim answers them instead: DTR and RTS
 * are kept per descriptor as set, and DSR (pager docked) is on while the pty's window size
 * has a non-zero row count, which the pager stand-in sets on its master end while docked.
 * Once the master end is closed the port is gone: these calls fail with EIO, as on a dock
 * that was unplugged.
 * Build: gcc -shared -fPIC -O2 -o stubs/PtyModem/libptymodem.so stubs/PtyModem/ptymodem.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

static int lines[1024];

static int is_pty_slave(int fd)
{
	struct stat st;
	return fd >= 0 && fd < 1024 && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
		&& major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

static int master_open(int fd)
{
	struct pollfd p = { fd, POLLIN, 0 };
	return poll(&p, 1, 0) >= 0 && !(p.revents & POLLHUP);
}

int ioctl(int fd, unsigned long req, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int *bits;
	struct winsize ws;

	va_start(ap, req);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	if ((req != TIOCMGET && req != TIOCMSET && req != TIOCMBIS && req != TIOCMBIC) || !is_pty_slave(fd))
		return real_ioctl(fd, req, arg);
	if (!master_open(fd)) {
		errno = EIO;
		return -1;
	}
	bits = arg;
	switch (req) {
	case TIOCMGET:
		if (real_ioctl(fd, TIOCGWINSZ, &ws) != 0)
			return -1;
		*bits = (lines[fd] & (TIOCM_DTR | TIOCM_RTS)) | (ws.ws_row ? TIOCM_DSR : 0);
		break;
	case TIOCMSET: lines[fd] = *bits; break;
	case TIOCMBIS: lines[fd] |= *bits; break;
	case TIOCMBIC: lines[fd] &= ~*bits; break;
	}
	return 0;
}
