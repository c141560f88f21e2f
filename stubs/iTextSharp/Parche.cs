// Parche de iTextSharp.LGPLv2.Core 3.8.1 (el sustituto de iTextSharp 5.x): programa que Parche.targets compila con mcs y
// corre con Mono al compilar test2; con Mono.Cecil (de mono-devel) escribe una copia de la biblioteca del paquete con sus
// arreglos, y test2 usa esa copia. Son cosas en que el puerto no hace lo que hacían iTextSharp 4.1.6 y 5.x:
// 1. OutputStreamCounter (el flujo del PdfWriter) no cerraba el flujo que envuelve: Document.Close() dejaba abierto el
//    FileStream de PdfWriter.GetInstance(doc, new FileStream(...)) y un segundo PDF a la misma ruta fallaba. Se le agrega
//    el Close() de 4.1.6, que cierra ese flujo.
// 2. Celdas con Rowspan (el programa da Rowspan 2 a casi todas). PdfPTable.AddCell completaba con un "if" lo que en 5.x
//    es un "while": tras una fila de celdas de Rowspan 2 la fila de abajo, toda ocupada, quedaba sin cerrar; la siguiente
//    celda entraba con Colspan 0 y la pisaba la que seguía (se perdía la primera celda del cuerpo, las demás se corrían
//    una columna y se perdían las filas del final). Se agrega el salto de vuelta a la condición, como el "while" de 5.x.
// 3. PdfPTable.GetRowHeight repartía el alto de una celda de Rowspan 2 a medias entre sus filas y la tabla medía la mitad:
//    se encimaba con lo que seguía. Se pone el cálculo de 5.x (la última de sus filas lleva lo que falta).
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

        // 2. AddCell: tras "RowCompleted = true" vuelve a "skipColsWithRowspanAbove(); if (CurrentRowIdx >= CurrentRow.Length)"
        TypeDefinition tabla = modulo.GetType("iTextSharp.text.pdf.PdfPTable");
        MethodDefinition addCell = tabla.Methods.Single(m => m.Name == "AddCell" && m.Parameters.Count == 1 && m.Parameters[0].ParameterType.Name == "PdfPCell");
        var instrucciones = addCell.Body.Instructions;
        Instruction condicion = instrucciones.Where(i => i.OpCode == OpCodes.Call && ((MethodReference)i.Operand).Name == "skipColsWithRowspanAbove").ElementAt(1).Previous;
        Instruction completa = instrucciones.Last(i => i.OpCode == OpCodes.Stfld && ((FieldReference)i.Operand).Name == "RowCompleted");
        addCell.Body.GetILProcessor().InsertAfter(completa, Instruction.Create(OpCodes.Br, condicion));

        // 3. GetRowHeight: la celda de Rowspan n pone su alto en la ultima de sus filas, menos lo que miden las de arriba:
        //    "tmp = cell.GetMaxHeight(); while (rs > 0) { tmp -= GetRowHeight(idx - rs); rs--; }"
        MethodDefinition alto = tabla.Methods.Single(m => m.Name == "GetRowHeight" && m.Parameters.Count == 2);
        MethodDefinition altoDe = tabla.Methods.Single(m => m.Name == "GetRowHeight" && m.Parameters.Count == 1);
        instrucciones = alto.Body.Instructions;
        il = alto.Body.GetILProcessor();
        Instruction guarda = instrucciones.Single(i => i.OpCode == OpCodes.Callvirt && ((MethodReference)i.Operand).Name == "GetMaxHeight").Next;
        Instruction distinto = instrucciones.Single(i => i.OpCode == OpCodes.Bne_Un_S);
        Instruction fin = (Instruction)distinto.Operand;
        VariableDefinition tmp = (VariableDefinition)guarda.Operand, rs = (VariableDefinition)distinto.Previous.Previous.Previous.Operand;
        while (guarda.Next != fin) il.Remove(guarda.Next);
        Instruction cuerpo = il.Create(OpCodes.Ldloc, tmp), cond = il.Create(OpCodes.Ldloc, rs);
        foreach (Instruction i in new[] { il.Create(OpCodes.Br, cond), cuerpo, il.Create(OpCodes.Ldarg_0), il.Create(OpCodes.Ldarg_1),
            il.Create(OpCodes.Ldloc, rs), il.Create(OpCodes.Sub), il.Create(OpCodes.Call, altoDe), il.Create(OpCodes.Sub), il.Create(OpCodes.Stloc, tmp),
            il.Create(OpCodes.Ldloc, rs), il.Create(OpCodes.Ldc_I4_1), il.Create(OpCodes.Sub), il.Create(OpCodes.Stloc, rs),
            cond, il.Create(OpCodes.Ldc_I4_0), il.Create(OpCodes.Bgt, cuerpo) })
            il.InsertBefore(fin, i);

        ensamblado.Write(args[1]);
    }
}
