using System;

namespace JaldeTec.EntityObjects.FluctuacionCambiaria
{
    /// <summary>A movement of a general-ledger account (book FluctuacionCambiariaQuavariaCuentasMayor).</summary>
    public class CLS_Fluctuacion_Info
    {
        public int Id { get; set; }
        public string LibrMay { get; set; } = string.Empty;
        public string Asign { get; set; } = string.Empty;
        public string TxtCabDoc { get; set; } = string.Empty;
        public string Referencia { get; set; } = string.Empty;
        public string NoDoc { get; set; } = string.Empty;
        public string Clase { get; set; } = string.Empty;
        public DateTime FechaDoc { get; set; }
        public string CT { get; set; } = string.Empty;
        public decimal ImporteEnML { get; set; }
        public string ImporteEnMD { get; set; } = string.Empty;
        public string TpCambio { get; set; } = string.Empty;
        public string Mon { get; set; } = string.Empty;
        public string DocComp { get; set; } = string.Empty;
        public string CtaCP { get; set; } = string.Empty;
        public string UsuarioFluc { get; set; } = string.Empty;
        public string TCDic { get; set; } = string.Empty;
        public decimal ImporteMN { get; set; }
        public decimal EfectoPorDev { get; set; }
    }
}
