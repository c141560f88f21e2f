// Andamio temporal: una clase vacía por cada formulario del proyecto cuyos archivos aún no están en la compilación.
// Cada módulo borra su línea al entrar a la compilación; el archivo se va cuando quede vacío.
using System.Windows.Forms;

namespace test2
{
}
