#!/bin/bash
# Arranca los sustitutos de los servidores del programa en esta máquina (FTP, SMTP, web), la pantalla (Xvfb si no
# hay) y los nombres de host del código (/etc/hosts). Uso: source stubs/servicios.sh <carpeta de datos>   (lo usa ./start)
# Con la carpeta "-" sólo agrega los nombres de host y la pantalla (lo usa .ci/run: las pruebas arrancan sus servidores).
RAIZ="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
grep -v '^#' "$RAIZ/stubs/hosts" | while read -r ip nombres; do
  for n in $nombres; do grep -qE "[[:space:]]$n([[:space:]]|\$)" /etc/hosts || echo "$ip $n" >> /etc/hosts; done
done
export LANG=es_MX.UTF-8; unset LC_ALL  # cultura es-MX del programa (Mono la toma de LANG)
# Xvfb toma una pantalla libre y dice cuál (un /tmp/.X99-lock viejo con un número de proceso vivo dejaría :99 sin servidor)
if [ -z "${DISPLAY:-}" ]; then
  pantalla=$(mktemp)
  Xvfb -displayfd 3 -screen 0 1600x1000x24 3>"$pantalla" >/dev/null 2>&1 &
  for _ in $(seq 1 100); do [ -s "$pantalla" ] && break; sleep 0.1; done
  export DISPLAY=:$(cat "$pantalla")
fi
# impresora de esta maquina (cheques de Compras3 por PrintDocument): CUPS con la impresora PDF de cups-pdf (~/PDF)
if command -v cupsd >/dev/null; then
  pgrep -x cupsd >/dev/null || { cupsd; sleep 1; }
  lpstat -p PDF >/dev/null 2>&1 || { lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null; lpadmin -d PDF; }
fi
[ "$1" = "-" ] && return 0
DATOS="$(mkdir -p "$1" && cd "$1" && pwd)"
espera() { for _ in $(seq 1 100); do grep -q listo "$1" 2>/dev/null && return 0; sleep 0.2; done; echo "no arrancó: $1" >&2; cat "$1" >&2; return 1; }
mkdir -p "$DATOS/correo"   # las carpetas de los sitios del FTP las crea stubs/Ftp/ftp.py
/usr/bin/python3 "$RAIZ/stubs/Ftp/ftp.py" "$DATOS/ftp" 21 > "$DATOS/ftp.log" 2>&1 &
/usr/bin/python3 "$RAIZ/stubs/Correo/smtp.py" "$DATOS/correo" 25 587 > "$DATOS/smtp.log" 2>&1 &
/usr/bin/python3 "$RAIZ/stubs/Web/web.py" "$DATOS/ftp" 80 > "$DATOS/web.log" 2>&1 &
espera "$DATOS/ftp.log" && espera "$DATOS/smtp.log" && espera "$DATOS/web.log"
