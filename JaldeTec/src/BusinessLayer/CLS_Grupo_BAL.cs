using System;
using JaldeTec.DataLayer;
using JaldeTec.EntityObjects;

namespace JaldeTec.BusinessLayer
{
    /// <summary>Groups of the Excel export (book GrupoExportExcel).</summary>
    public class CLS_Grupo_BAL
    {
        CLS_Grupo_DAL GrupoDAL;

        public CLS_Grupo_BAL()
        {
            GrupoDAL = new CLS_Grupo_DAL();
        }

        /// <summary>The group with that record number, or null.</summary>
        public CLS_Grupo_Info GetGrupo(Int32 Id)
        {
            return GrupoDAL.GetGrupo(Id);
        }
    }
}
