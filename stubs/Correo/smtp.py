# Sustituto de los servidores SMTP: buzón en 127.0.0.1 sobre python3-aiosmtpd de Debian. Acepta todo mensaje (con o sin
# usuario y contraseña) y lo guarda completo, con sus adjuntos, como un archivo .eml en una carpeta.
# Uso: python3 smtp.py <carpeta> [puerto]
import os, sys, time, uuid, asyncio
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

carpeta = os.path.abspath(sys.argv[1])
os.makedirs(carpeta, exist_ok=True)

class Buzon:
    async def handle_DATA(self, server, session, envelope):
        nombre = os.path.join(carpeta, time.strftime('%Y%m%d%H%M%S-') + uuid.uuid4().hex[:8] + '.eml')
        with open(nombre, 'wb') as f:
            f.write(envelope.content if isinstance(envelope.content, bytes) else envelope.content.encode())
        return '250 OK'

def acepta(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=True)

for puerto in (sys.argv[2:] or ['25']):
    Controller(Buzon(), hostname='127.0.0.1', port=int(puerto), authenticator=acepta,
               auth_require_tls=False, decode_data=False).start()
print('listo', flush=True)
while True:
    time.sleep(3600)
