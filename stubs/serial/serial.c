/* Stand-in for the terminal's serial ports (COM1-COM9 with a loopback plug), preloaded into the programs
 * (LD_PRELOAD, set by stubs/prepare.sh). Mono's SerialPort opens its PortName ("COM1") as a file and needs
 * a tty: the open becomes a pseudo terminal whose every written byte comes back as input (when the
 * device's transceiver lets it: SerialEcho of the coredll stand-in). Like the ports of Windows CE, a read
 * returns what has arrived: once a received burst is drained the next poll/read reports 0 bytes instead of
 * waiting for the timeout. Modem-line requests (TIOCM*) succeed with no lines set.
 * With SERIAL_FEED set to a folder, an open port COMn is also fed from outside, as by a device on the
 * line (a card reader): what is written to the FIFO $SERIAL_FEED/COMn (made on the port's first open)
 * arrives as the port's input. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <unistd.h>

#define MAXFD 1024

static struct {
    int port;    /* COMn, 0 = not a serial port */
    int master;
    int drained; /* bytes were read since the last write */
    int eof;     /* the next read returns 0 */
} ports[MAXFD];

static int (*echo_fn)(int);
static int feed_master[10]; /* master of the open port COMn + 1, 0 = closed */
static int feed_started[10];

#define REAL(name) static __typeof__(name) *real_##name; if (!real_##name) real_##name = dlsym(RTLD_NEXT, #name)

static int port_number(const char *path)
{
    const char *p = path;
    if (!p || strncmp(p, "COM", 3) != 0 || p[3] < '1' || p[3] > '9' || p[4])
        return 0;
    return p[3] - '0';
}

/* Copies every write to the FIFO $SERIAL_FEED/COMn into the open port COMn. */
static void *feed(void *arg)
{
    int n = (int)(long)arg, f, master;
    char path[4096], buf[256];
    ssize_t r;
    REAL(open);
    REAL(read);
    REAL(write);
    REAL(close);
    snprintf(path, sizeof path, "%s/COM%d", getenv("SERIAL_FEED"), n);
    while ((f = real_open(path, O_RDONLY)) >= 0) {
        while ((r = real_read(f, buf, sizeof buf)) > 0)
            if ((master = feed_master[n]) > 0)
                real_write(master - 1, buf, r);
        real_close(f);
    }
    return NULL;
}

static void start_feed(int n)
{
    const char *dir = getenv("SERIAL_FEED");
    char path[4096];
    pthread_t thread;
    if (!dir || feed_started[n])
        return;
    feed_started[n] = 1;
    mkdir(dir, 0777);
    snprintf(path, sizeof path, "%s/COM%d", dir, n);
    mkfifo(path, 0666);
    if (pthread_create(&thread, NULL, feed, (void *)(long)n) == 0)
        pthread_detach(thread);
}

static int open_port(int n, int flags)
{
    int master = posix_openpt(O_RDWR | O_NOCTTY), fd;
    void *lib;
    if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
        return -1;
    fd = open(ptsname(master), flags & ~O_CREAT);
    if (fd < 0 || fd >= MAXFD) {
        close(master);
        return -1;
    }
    if (!echo_fn && (lib = dlopen("libcoredll.so", RTLD_LAZY)))
        echo_fn = (int (*)(int))dlsym(lib, "SerialEcho");
    ports[fd].port = n;
    ports[fd].master = master;
    ports[fd].drained = ports[fd].eof = 0;
    feed_master[n] = master + 1;
    start_feed(n);
    return fd;
}

int open(const char *path, int flags, ...)
{
    va_list ap;
    int n = port_number(path);
    mode_t mode;
    REAL(open);
    va_start(ap, flags);
    mode = va_arg(ap, mode_t);
    va_end(ap);
    return n ? open_port(n, flags) : real_open(path, flags, mode);
}

static int is_port(int fd)
{
    return fd >= 0 && fd < MAXFD && ports[fd].port;
}

int close(int fd)
{
    REAL(close);
    if (is_port(fd)) {
        if (feed_master[ports[fd].port] == ports[fd].master + 1)
            feed_master[ports[fd].port] = 0;
        real_close(ports[fd].master);
        ports[fd].port = 0;
    }
    return real_close(fd);
}

ssize_t write(int fd, const void *buf, size_t count)
{
    REAL(write);
    if (!is_port(fd))
        return real_write(fd, buf, count);
    ports[fd].drained = ports[fd].eof = 0;
    if (!echo_fn || echo_fn(ports[fd].port))
        return real_write(ports[fd].master, buf, count);
    return count;
}

ssize_t read(int fd, void *buf, size_t count)
{
    ssize_t r;
    REAL(read);
    if (!is_port(fd))
        return real_read(fd, buf, count);
    if (ports[fd].eof) {
        ports[fd].eof = 0;
        return 0;
    }
    r = real_read(fd, buf, count);
    if (r > 0)
        ports[fd].drained = 1;
    return r;
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    int fd = nfds == 1 ? fds[0].fd : -1, r;
    REAL(poll);
    if (!is_port(fd) || fds[0].events != POLLIN)
        return real_poll(fds, nfds, timeout);
    r = real_poll(fds, 1, 0);
    if (r != 0 || !ports[fd].drained)
        return r != 0 ? r : real_poll(fds, 1, timeout);
    ports[fd].drained = 0;
    ports[fd].eof = 1;
    fds[0].revents = POLLIN;
    return 1;
}

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    void *arg;
    REAL(ioctl);
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (is_port(fd) && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return real_ioctl(fd, request, arg);
}
