/* Sustituto del abridor de documentos del escritorio. El Process.Start de un documento o de un URL (UseShellExecute) de
 * Mono 6.8 de Debian solo ejecuta archivos con permiso de ejecucion y nunca llega a xdg-open: un PDF, CSV o URL que el
 * programa quiere mostrar lanza Win32Exception. Esta biblioteca, cargada con LD_PRELOAD junto con lineas.so, deja que
 * Mono tome un documento (archivo sin permiso de ejecucion) o un URL por ejecutable y, en el proceso hijo, se lo da a
 * xdg-open en lugar de ejecutarlo, como Windows lo abre con su aplicacion. Mono cambia "c:\dir\archivo" por "/dir/archivo";
 * si ese no existe se busca el nombre con "\" en la carpeta actual (como el programa guarda esas rutas en Linux).
 * Cualquier otra llamada va a la libc. Compilar: gcc -shared -fPIC -O2 -o lineas.so ../Bascula/lineas.c abrir.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

static int (*stat_real)(const char *, struct stat *);
static int (*access_real)(const char *, int);

/* el URL dentro de una ruta (Mono le antepone una carpeta): "esquema://..." */
static const char *url(const char *ruta)
{
    const char *p = strstr(ruta, "://");
    if (!p) return 0;
    while (p > ruta && ((p[-1] >= 'a' && p[-1] <= 'z') || (p[-1] >= 'A' && p[-1] <= 'Z'))) p--;
    return p;
}

static int esdocumento(const char *ruta)
{
    struct stat st;
    if (!stat_real) stat_real = (int (*)(const char *, struct stat *))dlsym(RTLD_NEXT, "stat");
    return stat_real(ruta, &st) == 0 && S_ISREG(st.st_mode) && !(st.st_mode & 0111);
}

/* el documento o URL que se abriria con la ruta dada, o 0 si es otra cosa */
static const char *documento(const char *ruta, char *otro, size_t n)
{
    char *p;
    if (url(ruta)) return url(ruta);
    if (esdocumento(ruta)) return ruta;
    if (!access_real) access_real = (int (*)(const char *, int))dlsym(RTLD_NEXT, "access");
    if (ruta[0] != '/' || access_real(ruta, F_OK) == 0) return 0;
    for (const char *d = "cC"; *d; d++)
    {
        snprintf(otro, n, "%c:%s", *d, ruta);
        for (p = otro + 2; *p; p++) if (*p == '/') *p = '\\';
        if (esdocumento(otro)) return otro;
    }
    return 0;
}

int access(const char *ruta, int modo)
{
    char otro[4096];
    if (!access_real) access_real = (int (*)(const char *, int))dlsym(RTLD_NEXT, "access");
    if (access_real(ruta, modo) == 0) return 0;
    return documento(ruta, otro, sizeof otro) ? 0 : access_real(ruta, modo);
}

int stat(const char *ruta, struct stat *st)
{
    char otro[4096];
    const char *d;
    if (!stat_real) stat_real = (int (*)(const char *, struct stat *))dlsym(RTLD_NEXT, "stat");
    if (stat_real(ruta, st) == 0 || !(d = documento(ruta, otro, sizeof otro))) return stat_real(ruta, st);
    if (d != url(ruta)) return stat_real(d, st);
    memset(st, 0, sizeof *st);
    st->st_mode = S_IFREG | 0644;
    return 0;
}

int execve(const char *ruta, char *const argv[], char *const envp[])
{
    static int (*real)(const char *, char *const[], char *const[]) = 0;
    char otro[4096];
    const char *d;
    if (!real) real = (int (*)(const char *, char *const[], char *const[]))dlsym(RTLD_NEXT, "execve");
    if ((d = documento(ruta, otro, sizeof otro)))
    {
        char *const args[] = { "xdg-open", (char *)d, 0 };
        return real("/usr/bin/xdg-open", args, envp);
    }
    return real(ruta, argv, envp);
}
