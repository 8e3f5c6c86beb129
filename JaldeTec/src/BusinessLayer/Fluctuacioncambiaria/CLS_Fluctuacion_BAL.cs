using System;
using System.Data;
using JaldeTec.BusinessLayer.Fluctuacioncambiaria.Interface;
using JaldeTec.DataLayer.FluctacionCambiaria;

namespace JaldeTec.BusinessLayer.Fluctuacioncambiaria
{
    /// <summary>
    /// Fluctuation of the general-ledger accounts (book FluctuacionCambiariaQuavariaCuentasMayor),
    /// and the list of accounts the report offers.
    /// </summary>
    public class CLS_Fluctuacion_BAL : IFluctuacion
    {
        CLS_Fluctuacion_DAL FluctuacionDAL;

        public string ConnectionString
        {
            get { return FluctuacionDAL.ConnectionString; }
            set { FluctuacionDAL.ConnectionString = value; }
        }

        public CLS_Fluctuacion_BAL()
        {
            FluctuacionDAL = new CLS_Fluctuacion_DAL();
        }

        /// <summary>Accounts of the catalogue with the ledger that holds their movements (column Origen).</summary>
        public DataTable GetCuentas()
        {
            return FluctuacionDAL.GetCuentas();
        }

        public DataTable SelectfechaCuentaMeses(string libmayor, int anio)
        {
            return FluctuacionDAL.SelectCuentasmeses(libmayor, anio);
        }

        public DataTable SelectfechaCuentas(string libmayor, int anio)
        {
            return FluctuacionDAL.SelectCuentas(libmayor, anio);
        }

        public DataTable SelectfechaCuentasInicial(string libmayor, int anio)
        {
            return FluctuacionDAL.SelectCuentasinicial(libmayor, anio);
        }

        public DataTable GetDataTableSaldoInit(string libmayor, int año)
        {
            return FluctuacionDAL.GetDataTableSaldoInit(libmayor, año);
        }

        public string SelectMesFatante(int anio, int mes)
        {
            return FluctuacionDAL.SelectMesFatante(anio, mes);
        }

        public DataTable GetDataTableSaldo(string libmayor, DateTime fecha, DateTime fecha2, string tc)
        {
            return FluctuacionDAL.GetDataTableSaldo(libmayor, fecha, fecha2, tc);
        }

        public DataTable GetDataTableSaldoFinal(string libmayor, DateTime fecha, DateTime fecha2, string tc)
        {
            return FluctuacionDAL.GetDataTableSaldoFinal(libmayor, fecha, fecha2, tc);
        }

        public DataTable GetDataTableSaldoSinMovimientos(string libmayor, DateTime fecha, DateTime fecha2, string tc, DateTime fechafin)
        {
            return FluctuacionDAL.GetDataTableSaldoSinMovimientos(libmayor, fecha, fecha2, tc, fechafin);
        }
    }
}
