# Sustituto del servidor FTP (pwd_ftp y los nombres de host del código): servidor FTP en 127.0.0.1 sobre python3-pyftpdlib
# de Debian. Acepta cualquier usuario y contraseña y guarda los archivos en una carpeta, con las carpetas de los sitios.
# Uso: python3 ftp.py <carpeta> [puerto]
import os, sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

raiz = os.path.abspath(sys.argv[1])
os.makedirs(raiz, exist_ok=True)
# las carpetas de los sitios de las que parten las subidas del código (las de abajo las crea el programa con MKD, o sube sin MKD a la
# de la empresa DEMO): Licencias, aptitudpsico, cobranza (comprobantes e imagenes), unidades, Schedule, ctrlftp, nomina, Venta_Mostrador
for sitio in ('portal.example/wwwroot/lema/DRIVERS', 'portal.example/wwwroot/docs', 'evsarel.example/wwwroot/lema/DRIVERS',
              'evsarel.example/wwwroot/nortex', 'evsarel.net/wwwroot/GESTION', 'evsarel.example/wwwroot/acero',
              'evsarel.net/wwwroot/lema/nomina', 'evsarel.net/backup/DEMO', 'respaldo.example/backup/DEMO'):
    os.makedirs(os.path.join(raiz, sitio), exist_ok=True)

class Cualquiera(DummyAuthorizer):
    def validate_authentication(self, username, password, handler): pass
    def get_home_dir(self, username): return raiz
    def has_user(self, username): return True
    def has_perm(self, username, perm, path=None): return True
    def get_perms(self, username): return 'elradfmwMT'
    def get_msg_login(self, username): return 'Bienvenido'
    def get_msg_quit(self, username): return 'Adios'
    def impersonate_user(self, username, password): pass
    def terminate_impersonation(self, username): pass

FTPHandler.authorizer = Cualquiera()
FTPHandler.passive_ports = range(60000, 60100)
servidor = FTPServer(('127.0.0.1', int(sys.argv[2]) if len(sys.argv) > 2 else 21), FTPHandler)
print('listo', flush=True)
servidor.serve_forever()
