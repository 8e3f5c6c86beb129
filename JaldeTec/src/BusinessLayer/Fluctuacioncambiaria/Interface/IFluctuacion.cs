using System;
using System.Data;

namespace JaldeTec.BusinessLayer.Fluctuacioncambiaria.Interface
{
    /// <summary>
    /// The queries of the exchange-rate fluctuation report, answered for one ledger (general
    /// ledger accounts, suppliers or customers).
    /// </summary>
    public interface IFluctuacion
    {
        DataTable SelectfechaCuentaMeses(string libmayor, int anio);
        DataTable SelectfechaCuentas(string libmayor, int anio);
        DataTable SelectfechaCuentasInicial(string libmayor, int anio);
        DataTable GetDataTableSaldoInit(string libmayor, int año);
        string SelectMesFatante(int anio, int mes);
        DataTable GetDataTableSaldo(string libmayor, DateTime fecha, DateTime fecha2, string tc);
        DataTable GetDataTableSaldoFinal(string libmayor, DateTime fecha, DateTime fecha2, string tc);
        DataTable GetDataTableSaldoSinMovimientos(string libmayor, DateTime fecha, DateTime fecha2, string tc, DateTime fechafin);
    }
}
