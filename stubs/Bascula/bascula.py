#!/usr/bin/env python3
# Sustituto de la bascula del punto de venta (Venta_Mostrador, menu Bascula): un pseudoterminal que se porta como la
# bascula serie (9600 8N1) a la que el programa escribe "P" y que contesta el peso como " <kilos>kg".
# Uso: bascula.py <archivo donde escribe la ruta del puerto> [<kilos>]
# La ruta del puerto (/dev/pts/N) es lo que el usuario escribe en el cuadro "PUERTO COMUNICACION".
import os, sys, tty

ruta_archivo = sys.argv[1]
kilos = sys.argv[2] if len(sys.argv) > 2 else "1.250"
maestro, esclavo = os.openpty()
tty.setraw(esclavo)
nombre = os.ttyname(esclavo)
with open(ruta_archivo + ".tmp", "w") as f:
    f.write(nombre)
os.rename(ruta_archivo + ".tmp", ruta_archivo)
print("bascula en " + nombre + " listo", flush=True)
while True:
    try:
        datos = os.read(maestro, 64)
    except OSError:
        # nadie tiene abierto el puerto: espera a que el programa lo abra
        import time
        time.sleep(0.2)
        continue
    if b"P" in datos:
        os.write(maestro, (" " + kilos + "kg").encode("ascii"))
