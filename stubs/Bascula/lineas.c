/* Parte del sustituto de la bascula (stubs/Bascula): Mono, al abrir un SerialPort, lee y pone las lineas de control del
 * modem (DTR/RTS) con ioctl TIOCMGET/TIOCMSET, que un pseudoterminal no tiene (ENOTTY) y la apertura falla. Esta biblioteca,
 * cargada con LD_PRELOAD, contesta esas llamadas en un pseudoterminal como un puerto serie sin lineas conectadas;
 * cualquier otra llamada va a la ioctl de la libc.
 * Compilar: gcc -shared -fPIC -O2 -o lineas.so lineas.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

static int espty(int fd)
{
    char nombre[64];
    return ttyname_r(fd, nombre, sizeof nombre) == 0 && strncmp(nombre, "/dev/pts/", 9) == 0;
}

int ioctl(int fd, unsigned long peticion, ...)
{
    static int (*real)(int, unsigned long, ...) = 0;
    va_list ap;
    void *arg;
    int r;
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_start(ap, peticion);
    arg = va_arg(ap, void *);
    va_end(ap);
    r = real(fd, peticion, arg);
    if (r == -1 && (errno == ENOTTY || errno == EINVAL) &&
        (peticion == TIOCMGET || peticion == TIOCMSET || peticion == TIOCMBIS || peticion == TIOCMBIC) && espty(fd))
    {
        if (peticion == TIOCMGET && arg) *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return r;
}
