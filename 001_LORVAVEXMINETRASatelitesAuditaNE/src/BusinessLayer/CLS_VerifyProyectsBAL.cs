using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>The projects (companies) a search covers.</summary>
    public class CLS_VerifyProyectsBAL
    {
        /// <summary>A project of a search across projects and the global pages its rows take ("4,5,6,").</summary>
        public class Business
        {
            public string Conexion { get; set; }
            public string Rfc { get; set; }
            public string IdProyecto { get; set; }
            public string RazonSocial { get; set; }
            public string Paginas { get; set; }
            public string NumPaginas { get; set; }
        }

        /// <summary>Checks that the project's database holds AuditaNET's procedures; not in the first commit.</summary>
        public void ValidExistProcedures(string connectionString) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
