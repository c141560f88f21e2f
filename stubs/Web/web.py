# Sustituto de los servidores web del código (http://www.evsarel.example/..., descargas por WebClient): servidor HTTP en
# 127.0.0.1 sobre la biblioteca estándar de python3. Sirve los archivos que los trabajos subieron por FTP: la ruta
# http://[www.]<sitio>/<ruta> es <carpeta FTP>/<sitio>/wwwroot/<ruta>, como en el servidor original.
# Uso: python3 web.py <carpeta FTP> [puerto]
import os, sys, urllib.parse
from http.server import HTTPServer, SimpleHTTPRequestHandler

raiz = os.path.abspath(sys.argv[1])

class Sitio(SimpleHTTPRequestHandler):
    def translate_path(self, path):
        sitio = (self.headers.get('Host') or '').split(':')[0].lower()
        if sitio.startswith('www.'):
            sitio = sitio[4:]
        ruta = urllib.parse.unquote(urllib.parse.urlsplit(path).path)
        partes = [p for p in ruta.split('/') if p not in ('', '.', '..')]
        return os.path.join(raiz, sitio, 'wwwroot', *partes)

servidor = HTTPServer(('127.0.0.1', int(sys.argv[2]) if len(sys.argv) > 2 else 80), Sitio)
print('listo', flush=True)
servidor.serve_forever()
