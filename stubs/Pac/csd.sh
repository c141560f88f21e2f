#!/bin/bash
# Certificado de sello digital (CSD) de PRUEBA para timbrar con el sustituto stubs/Pac: no es un CSD del SAT. Hace con openssl
# un certificado RSA 2048 autofirmado con el RFC de la empresa en el sujeto y un número de serie como los del SAT (20 dígitos
# escritos en ASCII, que el programa lee con FormatearSerieCert), y deja en <carpeta>/<DirDatos>/ los archivos que nombra la
# fila sembrada de opcionesfe: csd.cer (DER), csd.key (PKCS#8 DER cifrada) y csd.pfx, los dos con la contraseña 12345678a.
# Uso: stubs/Pac/csd.sh <carpeta del programa> <DirDatos> [<RFC>]     (RFC: el de la empresa sembrada, EDE010101AB1)
# El programa arma rutas de Windows (StartupPath + "\\PKI\\" + DirDatos + "\\csd.cer", @"c:\galbelix\SAT4\..."), que en Linux
# son nombres de archivo con \ dentro: también deja copias con esos nombres (las de c:\galbelix en la carpeta actual).
set -e
[ $# -ge 2 ] || { echo "uso: $0 <carpeta del programa> <DirDatos> [<RFC>]" >&2; exit 1; }
PROGRAMA="${1%/}"
DESTINO="$PROGRAMA/PKI/$2"
RFC="${3:-EDE010101AB1}"
CLAVE=12345678a
mkdir -p "$DESTINO"
TMP="$(mktemp -d)"
trap 'rm -rf "$TMP"' EXIT
# serie: los códigos ASCII en hexadecimal de 20 dígitos (como 3330303031... de los CSD del SAT)
NUMERO="$(printf '3%04d%015d' $((RANDOM % 10000)) $(( $(date +%s) % 1000000000000000 )) | cut -c1-20)"
SERIE="0x$(printf '%s' "$NUMERO" | od -An -tx1 | tr -d ' \n')"
openssl req -x509 -newkey rsa:2048 -nodes -days 1460 -sha256 -set_serial "$SERIE" \
  -subj "/CN=EMPRESA DE PRUEBA/O=EMPRESA DE PRUEBA/x500UniqueIdentifier=$RFC/serialNumber=$RFC" \
  -keyout "$TMP/llave.pem" -out "$TMP/cert.pem" 2>/dev/null
openssl x509 -in "$TMP/cert.pem" -outform DER -out "$DESTINO/csd.cer"
openssl pkcs8 -topk8 -v2 des3 -v2prf hmacWithSHA1 -in "$TMP/llave.pem" -outform DER -passout "pass:$CLAVE" -out "$DESTINO/csd.key"
# PFX con cifrado 3DES/SHA1, el que Mono sabe leer
openssl pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -inkey "$TMP/llave.pem" -in "$TMP/cert.pem" \
  -passout "pass:$CLAVE" -out "$DESTINO/csd.pfx"
for f in csd.cer csd.key csd.pfx; do cp "$DESTINO/$f" "$PROGRAMA\\PKI\\$2\\$f"; done
for d in SAT SAT4 SATNOMINA; do
  if [ -f "$PROGRAMA/$d/cadenaoriginal_4_0.xslt" ]; then cp "$PROGRAMA/$d/cadenaoriginal_4_0.xslt" "$PROGRAMA\\$d\\cadenaoriginal_4_0.xslt"; fi
done
for d in SAT4 SATNOMINA; do cp "$PROGRAMA/SAT/cadenaoriginal_4_0.xslt" "c:\\galbelix\\$d\\cadenaoriginal_4_0.xslt"; done
echo "CSD de prueba $NUMERO para $RFC en $DESTINO"
