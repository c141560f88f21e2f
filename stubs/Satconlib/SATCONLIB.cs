// Sustituto de SATCONLIB.exe, el programa del anfitrión (no se recompila) que ctrlftp corre para bajar del portal del SAT los
// CFDI emitidos o recibidos (botones Scrap de la pestaña SAT). Aquí no hay portal del SAT: lee la petición que el programa deja en
// c:\galbelix\scrap.txt (RFC|empresa|contraseña SAT|desde|hasta|archivo PFX|contraseña PFX|>EMITIDAS< o >RECIBIDAS<[Auditoria&]),
// crea la carpeta donde el programa busca los XML (C:\buzon\<RFC>\<emitidas|recibidas>\<año>\<mes>\[auditoria\]) y anota la petición
// en c:\galbelix\scrap2022\scrap.log. No baja ningún XML. Las rutas son las del programa (en Linux, nombres con "\" en la
// carpeta de trabajo). Se compila con: mcs -out:SATCONLIB.exe SATCONLIB.cs y va en c:\galbelix\scrap2022\SATCONLIB.exe (el
// archivo que el programa revisa) y en /galbelix/scrap2022/SATCONLIB.exe (el que Mono arranca para esa ruta: quita "c:" y cambia "\" por "/").
using System;
using System.IO;

class SATCONLIB
{
    static int Main()
    {
        string peticion = "c:\\galbelix\\scrap.txt";
        if (!File.Exists(peticion))
        {
            Console.Error.WriteLine("No existe " + peticion);
            return 1;
        }
        string linea = File.ReadAllLines(peticion)[0];
        string[] partes = linea.Split('|');
        if (partes.Length < 8)
        {
            Console.Error.WriteLine("Petición incompleta: " + linea);
            return 2;
        }
        DateTime desde = DateTime.ParseExact(partes[3].Substring(0, 10), "dd/MM/yyyy", null);
        string tipo = partes[7].Contains("EMITIDAS") ? "emitidas" : "recibidas";
        // como la arman los botones que leen lo bajado (button24, button27, button34): "C:\buzon\...\<mes>\[auditoria\]"
        string carpeta = "C:\\buzon\\" + partes[0] + "\\" + tipo + "\\" + desde.Year + "\\" + desde.Month + "\\" + (partes[7].Contains("Auditoria") ? "auditoria\\" : "");
        Directory.CreateDirectory(carpeta);
        File.AppendAllText("c:\\galbelix\\scrap2022\\scrap.log", DateTime.Now.ToString("s") + " " + partes[0] + " " + tipo + " " + partes[3] + " - " + partes[4] + " -> " + carpeta + Environment.NewLine);
        return 0;
    }
}
