using System;

namespace JaldeTec.EntityObjects.FluctuacionCambiaria
{
    /// <summary>A movement of the customer ledger for the exchange-rate fluctuation (book FluctuacionCambiariaClientes).</summary>
    public class CLS_FluctuacionClientes_Info
    {
        public int Id { get; set; }
        public string Deudor { get; set; }
        public string Asignacion { get; set; }
        public string TextoCabDocumento { get; set; }
        public string Referencia { get; set; }
        public string NoDocumento { get; set; }
        public string Clase { get; set; }
        public DateTime FechaContab { get; set; }
        public string ClvCT { get; set; }
        public string Texto { get; set; }
        public decimal ImpMonedaFuerte { get; set; }
        public string MonedaFuerte { get; set; }
        public decimal ImporteMonedaLocal { get; set; }
        public string MonedaLocal { get; set; }
        public decimal ImporteMonedaDocto { get; set; }
        public string MonedaDocto { get; set; }
        public decimal TipoDeCambioDocto { get; set; }
        public string DocComp { get; set; }
        public DateTime? Compensacion { get; set; }
        public decimal TipoDeCambioCompensacion { get; set; }
        public string CtaMayorPerGan { get; set; }
        public string DescripCuenta { get; set; }
        public string UsuarioClientes { get; set; }
    }
}
