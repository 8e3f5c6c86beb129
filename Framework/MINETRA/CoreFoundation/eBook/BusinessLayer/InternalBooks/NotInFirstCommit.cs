// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using System.Collections.Generic;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks
{
    public class CLS_OLAPCube
    {
        public int OlapCubeId { get; set; }
        public List<CLS_OLAPCubeInfo> FindBy(CLS_OLAPCubeInfo info) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public void PerformOlapCube() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_DashboardBAL { public int GetId(string name) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
    public class CLS_AlertasConfigBAL
    {
        public int GetId(string titulo) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public int Save(CLS_AlertasConfigInfo alerta) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public CLS_AlertasConfigInfo GetEntityObject(string titulo) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
