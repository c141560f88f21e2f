// Parche de iTextSharp.LGPLv2.Core 3.8.1 (el sustituto de iTextSharp 5.x): programa que Parche.targets compila con mcs y
// corre con Mono al compilar test2; con Mono.Cecil (de mono-devel) escribe una copia de la biblioteca del paquete con dos
// arreglos, y test2 usa esa copia. Son dos cosas en que el puerto no hace lo que hacían iTextSharp 4.1.6 y 5.x:
// 1. OutputStreamCounter (el flujo del PdfWriter) no cerraba el flujo que envuelve: Document.Close() dejaba abierto el
//    FileStream de PdfWriter.GetInstance(doc, new FileStream(...)) y un segundo PDF a la misma ruta fallaba. Se le agrega
//    el Close() de 4.1.6, que cierra ese flujo.
// 2. PdfPTable.AddCell completaba con un "if" lo que en 5.x es un "while": tras una fila de celdas con Rowspan 2 la fila
//    de abajo, toda ocupada, quedaba sin cerrar; la siguiente celda entraba con Colspan 0 y la pisaba la que seguía (se
//    perdía la primera celda del cuerpo, las demás se corrían una columna y se perdían las filas del final). Se agrega
//    el salto de vuelta a la condición, como el "while" de 5.x.
// Uso: mono Parche.exe <dll del paquete> <dll parchada>
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

class Parche
{
    static void Main(string[] args)
    {
        AssemblyDefinition ensamblado = AssemblyDefinition.ReadAssembly(args[0]);
        ModuleDefinition modulo = ensamblado.MainModule;
        MethodReference cerrar = modulo.ImportReference(typeof(System.IO.Stream).GetMethod("Close"));

        // 1. public override void Close() { Outc.Close(); base.Close(); }
        TypeDefinition contador = modulo.GetType("iTextSharp.text.pdf.OutputStreamCounter");
        MethodDefinition close = new MethodDefinition("Close", MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.HideBySig, modulo.TypeSystem.Void);
        ILProcessor il = close.Body.GetILProcessor();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldfld, contador.Fields.Single(f => f.Name == "Outc"));
        il.Emit(OpCodes.Callvirt, cerrar);
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Call, cerrar);
        il.Emit(OpCodes.Ret);
        contador.Methods.Add(close);

        // 2. tras "RowCompleted = true" vuelve a "skipColsWithRowspanAbove(); if (CurrentRowIdx >= CurrentRow.Length)"
        MethodDefinition addCell = modulo.GetType("iTextSharp.text.pdf.PdfPTable").Methods.Single(m => m.Name == "AddCell" && m.Parameters.Count == 1 && m.Parameters[0].ParameterType.Name == "PdfPCell");
        var instrucciones = addCell.Body.Instructions;
        Instruction condicion = instrucciones.Where(i => i.OpCode == OpCodes.Call && ((MethodReference)i.Operand).Name == "skipColsWithRowspanAbove").ElementAt(1).Previous;
        Instruction completa = instrucciones.Last(i => i.OpCode == OpCodes.Stfld && ((FieldReference)i.Operand).Name == "RowCompleted");
        addCell.Body.GetILProcessor().InsertAfter(completa, Instruction.Create(OpCodes.Br, condicion));

        ensamblado.Write(args[1]);
    }
}
