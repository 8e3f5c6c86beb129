using System.Linq;

namespace LORVAVEX.PROCNASA.Classes
{
    /// <summary>
    /// A user's permissions over a satellite, one per position; for AuditaNET 0 Clientes,
    /// 1 Proveedores, 2 Recibos de Nómina. A position not granted (or not given) is false.
    /// </summary>
    public class CLS_PERMISOS
    {
        private readonly bool[] permisos;

        /// <summary>The permissions as a text of '1' (granted) and '0', e.g. "110".</summary>
        public CLS_PERMISOS(string permisos)
        {
            this.permisos = (permisos ?? string.Empty).Select(c => c == '1').ToArray();
        }

        public bool this[int index]
        {
            get { return index >= 0 && index < permisos.Length && permisos[index]; }
        }
    }
}
