/* Sustituto del abridor de documentos del escritorio. El Process.Start de un documento o de un URL (UseShellExecute) de
 * Mono 6.8 de Debian solo ejecuta archivos con permiso de ejecucion y nunca llega a xdg-open: un PDF, CSV o URL que el
 * programa quiere mostrar lanza Win32Exception. Esta biblioteca, cargada con LD_PRELOAD junto con lineas.so, deja que
 * Mono tome un documento (archivo sin permiso de ejecucion) o un URL por ejecutable y, en el proceso hijo, se lo da a
 * xdg-open en lugar de ejecutarlo, como Windows lo abre con su aplicacion. Mono cambia "c:\dir\archivo" por "/dir/archivo";
 * si ese no existe se busca el nombre con "\" en la carpeta actual (como el programa guarda esas rutas en Linux), con dos
 * separadores seguidos leidos como uno (como Windows). xdg-open es un guion de shell que interpreta las "\" de un nombre: recibe
 * un enlace simbolico al documento con el nombre sin carpetas.
 * La variable ABRIDOR cambia xdg-open por otro programa (las pruebas: /bin/true, sin visores que llenen la pantalla).
 * Cualquier otra llamada va a la libc. Compilar: gcc -shared -fPIC -O2 -o lineas.so ../Bascula/lineas.c abrir.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

static int (*stat_real)(const char *, struct stat *);
static int (*access_real)(const char *, int);
/* la ruta que access acaba de dar por documento en este hilo: solo esa cambia stat (la revision de Mono antes de ejecutar) */
static __thread char visto[4096];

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

/* arma en "otro" (que ya trae len caracteres) el resto de una ruta de Mono eligiendo para cada "/" si era "\\" (parte del
 * nombre) o "/" (carpeta que existe); 1 si asi se llega a un documento */
static int arma(char *otro, size_t len, size_t n, const char *resto)
{
    struct stat st;
    const char *fin = strchr(resto, '/');
    size_t k = fin ? (size_t)(fin - resto) : strlen(resto);
    if (len + k + 2 > n) return 0;
    memcpy(otro + len, resto, k);
    otro[len + k] = 0;
    if (!fin) return esdocumento(otro);
    otro[len + k] = '\\';
    if (arma(otro, len + k + 1, n, fin + 1)) return 1;
    otro[len + k] = 0;
    if (stat_real(otro, &st) != 0 || !S_ISDIR(st.st_mode)) return 0;
    otro[len + k] = '/';
    return arma(otro, len + k + 1, n, fin + 1);
}

/* Windows lee varios separadores seguidos como uno ("c:\\dir\\\\archivo"): se juntan las "/" seguidas de la ruta de Mono */
static void unsolo(char *s)
{
    char *o = s;
    for (const char *p = s; *p; p++)
        if (*p != '/' || o == s || o[-1] != '/') *o++ = *p;
    *o = 0;
}

/* el documento o URL que se abriria con la ruta dada, o 0 si es otra cosa. Mono cambia los "\\" de la ruta por "/" y quita
 * la unidad "c:": si la ruta no existe se busca el archivo cuyo nombre lleva esos "\\", desde la raiz o, con la unidad,
 * en la carpeta actual */
static const char *documento(const char *ruta, char *otro, size_t n)
{
    if (!stat_real) stat_real = (int (*)(const char *, struct stat *))dlsym(RTLD_NEXT, "stat");
    if (url(ruta)) return url(ruta);
    if (esdocumento(ruta)) return ruta;
    if (!access_real) access_real = (int (*)(const char *, int))dlsym(RTLD_NEXT, "access");
    if (ruta[0] != '/' || access_real(ruta, F_OK) == 0) return 0;
    char r[4096];
    snprintf(r, sizeof r, "%s", ruta);
    for (int vez = 0; vez < 2; vez++, unsolo(r))   /* como la dejo Mono ("//": carpeta cuyo nombre acaba en "\\"), luego sin "/" dobles */
        for (const char *d = "cC/"; *d; d++)
        {
            size_t len = *d == '/' ? 1 : 3;
            snprintf(otro, n, *d == '/' ? "/" : "%c:\\", *d);
            if (arma(otro, len, n, r + 1)) return otro;
        }
    return 0;
}

int access(const char *ruta, int modo)
{
    char otro[4096];
    if (!access_real) access_real = (int (*)(const char *, int))dlsym(RTLD_NEXT, "access");
    if (access_real(ruta, modo) == 0) return 0;
    if (!documento(ruta, otro, sizeof otro)) return access_real(ruta, modo);
    snprintf(visto, sizeof visto, "%s", ruta);
    return 0;
}

int stat(const char *ruta, struct stat *st)
{
    char otro[4096];
    const char *d;
    if (!stat_real) stat_real = (int (*)(const char *, struct stat *))dlsym(RTLD_NEXT, "stat");
    if (stat_real(ruta, st) == 0 || (!url(ruta) && strcmp(ruta, visto) != 0) || !(d = documento(ruta, otro, sizeof otro)))
        return stat_real(ruta, st);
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
        char absoluta[4096], dir[] = "/tmp/abrir-XXXXXX", enlace[4200];
        const char *base = strrchr(d, '\\');
        if (d != url(ruta) && base && realpath(d, absoluta) && mkdtemp(dir))
        {
            if (strrchr(d, '/') > base) base = strrchr(d, '/');
            snprintf(enlace, sizeof enlace, "%s/%s", dir, base + 1);
            if (symlink(absoluta, enlace) == 0) d = enlace;
        }
        const char *abridor = getenv("ABRIDOR") ? getenv("ABRIDOR") : "/usr/bin/xdg-open";
        char *const args[] = { (char *)abridor, (char *)d, 0 };
        return real(abridor, args, envp);
    }
    return real(ruta, argv, envp);
}
