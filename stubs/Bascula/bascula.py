#!/usr/bin/env python3
# Sustituto de la bascula del punto de venta (Venta_Mostrador, menu Bascula): un pseudoterminal que se porta como la
# bascula serie (9600 8N1) a la que el programa escribe "P" y que contesta el peso como " <kilos>kg".
# Uso: bascula.py <nombre del puerto> [<kilos>]: el puerto es un enlace a su pseudoterminal (/dev/pts/N) con ese nombre,
# lo que el usuario escribe en el cuadro "PUERTO COMUNICACION" (./start: COM4, el que el cuadro propone, en su carpeta).
import os, sys, tty

puerto = sys.argv[1]
kilos = sys.argv[2] if len(sys.argv) > 2 else "1.250"
maestro, esclavo = os.openpty()
tty.setraw(esclavo)
nombre = os.ttyname(esclavo)
if os.path.lexists(puerto + ".tmp"):
    os.remove(puerto + ".tmp")
os.symlink(nombre, puerto + ".tmp")
os.rename(puerto + ".tmp", puerto)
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
