using System;
using System.Data;
using System.IO;
using System.Linq;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATProcess.Importacion;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.Classes;
using Xunit;

namespace Tests.AuditaNETCore
{
    /// <summary>CLS_LoaderDataSet staging CFDI 4.0 files in its tables.</summary>
    public class LoaderDataSetTests : IDisposable
    {
        private const string Empresa = "EMP010101AB1";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "cfdi-" + Guid.NewGuid().ToString("N"));

        public LoaderDataSetTests()
        {
            Directory.CreateDirectory(folder);
            GLOBAL.gUsuario = new CLS_USUARIO { Login = "usr" };
        }

        public void Dispose()
        {
            GLOBAL.gUsuario = null;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ReceivedInvoiceFillsMasterHeaderLinesLocalTaxesAndFuelStatement()
        {
            var loader = new CLS_LoaderDataSet(Empresa);
            loader.LoadXml(Write("a.xml", Cfdi("AAAAAAAA-0000-4000-8000-000000000001", withComplement: true)));
            DataSet data = loader.data;

            DataRow master = data.Tables["gMaestra"].Rows.Cast<DataRow>().Single();
            Assert.Equal("AAAAAAAA-0000-4000-8000-000000000001", master["UUID"]);
            Assert.Equal("Proveedores", master["Origen"]);
            Assert.Equal("1160.00", data.Tables["gComprobanteEnc"].Rows[0]["Total"]);
            Assert.Equal(new object[] { 1, 1 }, Column(data, "gComprobanteDet", "IdComprobante"));
            Assert.Equal(new object[] { "0.160000" }, Column(data, "ImpuestosTraslados", "TasaOCuota"));
            Assert.Equal(new object[] { 1 }, Column(data, "ImpuestosRetenciones", "IdComprobante"));

            DataRow local = data.Tables["ImpuestosLocales"].Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "10.00", "5.00", 1 }, new[] { local["TotaldeRetenciones"], local["TotaldeTraslados"], local["IdgMaestra"] });
            Assert.Equal(new object[] { "DERSAN" }, Column(data, "ImpuestosTrasladosLocales", "TextAlias"));
            Assert.Equal(new object[] { "ISN" }, Column(data, "ImpuestosRetencionesLocales", "TextAlias"));
            Assert.Equal(new object[] { 1 }, Column(data, "ImpuestosRetencionesLocales", "IdImpuestoLocal"));

            Assert.Equal(new object[] { "Tarjeta" }, Column(data, "EstadoDeCuentaCombustible", "TipoOperacion"));
            Assert.Equal(new object[] { "Magna", "Premium" }, Column(data, "ConceptoEstadoDeCuentaCombustible", "NombreCombustible"));
            Assert.Equal(new object[] { "20", "10.5" }, Column(data, "ConceptoEstadoDeCuentaCombustible", "Cantidad"));
            Assert.All(data.Tables["ConceptoEstadoDeCuentaCombustible"].Rows.Cast<DataRow>(), r => Assert.Equal(master["UUID"], r["UUID"]));
            Assert.Equal(new object[] { "80", "40" }, Column(data, "TrasladoEstadoDeCuentaCombustible", "Importe"));
            Assert.Equal(new object[] { 1, 1 }, Column(data, "TrasladoEstadoDeCuentaCombustible", "IdOperacion"));
        }

        [Fact]
        public void InvoiceThatFailsMidwayLeavesOnlyTheRowsOfTheInvoicesBeforeIt()
        {
            var loader = new CLS_LoaderDataSet(Empresa);
            loader.LoadXml(Write("a.xml", Cfdi("AAAAAAAA-0000-4000-8000-000000000001", withComplement: true)));

            // An unstamped CFDI (no Complemento) stops at the local taxes, after master, header, lines and taxes were staged.
            var error = Assert.Throws<Exception>(() => loader.LoadXml(Write("b.xml", Cfdi("", withComplement: false))));

            Assert.StartsWith("Load_gMaestra_40All: ", error.Message);
            foreach (string table in new[] { "gMaestra", "gComprobanteEnc", "gComprobanteDet", "ImpuestosTraslados", "EstadoDeCuentaCombustible" })
                Assert.Equal(new[] { "1" }, loader.data.Tables[table].Rows.Cast<DataRow>().Select(r => Convert.ToString(table.StartsWith("gM") || table.StartsWith("gComprobanteE") ? r["CVE_ENC"] : r["IdgMaestra"])).Distinct());
        }

        [Fact]
        public void SupplierCatalogsTakeEachSupplierAndProductOnce()
        {
            var loader = new CLS_LoaderDataSet(Empresa);
            loader.LoaderSettings.Suppliers = true;
            loader.LoaderSettings.ProductSuppliers = true;
            loader.LoaderSettings.Clients = true;
            loader.LoadXml(Write("a.xml", Cfdi("AAAAAAAA-0000-4000-8000-000000000001", withComplement: true)));
            loader.LoadXml(Write("b.xml", Cfdi("AAAAAAAA-0000-4000-8000-000000000002", withComplement: true)));

            Assert.Equal(new object[] { "GAS010101AB1" }, Column(loader.data, "eSupplier", "RFC"));
            Assert.Equal(new object[] { "Gasolina Magna", "Gasolina Premium" }, Column(loader.data, "eProductSupplier", "Descripcion"));
            Assert.Empty(loader.data.Tables["eClient"].Rows);
        }

        private static object[] Column(DataSet data, string table, string column)
        {
            return data.Tables[table].Rows.Cast<DataRow>().Select(r => r[column]).ToArray();
        }

        private string Write(string name, string xml)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, xml);
            return path;
        }

        /// <summary>A fuel-card invoice received by the company, with local taxes and the fuel statement (ecc12).</summary>
        private static string Cfdi(string uuid, bool withComplement)
        {
            string complement = !withComplement ? "" : $@"
  <cfdi:Complemento>
    <implocal:ImpuestosLocales version=""1.0"" TotaldeRetenciones=""10.00"" TotaldeTraslados=""5.00"">
      <implocal:RetencionesLocales ImpLocRetenido=""ISN"" TasadeRetencion=""1.00"" Importe=""10.00""/>
      <implocal:TrasladosLocales ImpLocTrasladado=""Derecho de saneamiento"" TasadeTraslado=""0.50"" Importe=""5.00""/>
    </implocal:ImpuestosLocales>
    <ecc12:EstadoDeCuentaCombustible Version=""1.2"" TipoOperacion=""Tarjeta"" NumeroDeCuenta=""0011223344"" SubTotal=""750.00"" Total=""870.00"">
      <ecc12:Conceptos>
        <ecc12:ConceptoEstadoDeCuentaCombustible Identificador=""T-001"" Fecha=""2024-03-01T10:00:00"" Rfc=""EST010101AB1"" ClaveEstacion=""E1001"" Cantidad=""20.000"" TipoCombustible=""1"" Unidad=""LTR"" NombreCombustible=""Magna"" FolioOperacion=""F-1"" ValorUnitario=""25.00"" Importe=""500.00"">
          <ecc12:Traslados><ecc12:Traslado Impuesto=""IVA"" TasaOCuota=""0.160000"" Importe=""80.00""/></ecc12:Traslados>
        </ecc12:ConceptoEstadoDeCuentaCombustible>
        <ecc12:ConceptoEstadoDeCuentaCombustible Identificador=""T-001"" Fecha=""2024-03-02T10:00:00"" Rfc=""EST010101AB1"" ClaveEstacion=""E1001"" Cantidad=""10.500"" TipoCombustible=""2"" Unidad=""LTR"" NombreCombustible=""Premium"" FolioOperacion=""F-2"" ValorUnitario=""23.81"" Importe=""250.00"">
          <ecc12:Traslados><ecc12:Traslado Impuesto=""IVA"" TasaOCuota=""0.160000"" Importe=""40.00""/></ecc12:Traslados>
        </ecc12:ConceptoEstadoDeCuentaCombustible>
      </ecc12:Conceptos>
    </ecc12:EstadoDeCuentaCombustible>
    <tfd:TimbreFiscalDigital Version=""1.1"" UUID=""{uuid}"" FechaTimbrado=""2024-03-05T12:00:00"" RfcProvCertif=""SAT970701NN3"" SelloCFD=""x"" NoCertificadoSAT=""00001000000500000000"" SelloSAT=""y""/>
  </cfdi:Complemento>";
            return $@"<?xml version=""1.0"" encoding=""utf-8""?>
<cfdi:Comprobante xmlns:cfdi=""http://www.sat.gob.mx/cfd/4"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""
    xmlns:implocal=""http://www.sat.gob.mx/implocal"" xmlns:ecc12=""http://www.sat.gob.mx/EstadoDeCuentaCombustible12"" xmlns:tfd=""http://www.sat.gob.mx/TimbreFiscalDigital""
    Version=""4.0"" Serie=""A"" Folio=""77"" Fecha=""2024-03-05T11:00:00"" FormaPago=""04"" SubTotal=""1000.00"" Moneda=""MXN"" Total=""1160.00""
    TipoDeComprobante=""I"" Exportacion=""01"" MetodoPago=""PUE"" LugarExpedicion=""06600"" NoCertificado=""00001000000500000001"" Certificado=""c"" Sello=""s"">
  <cfdi:Emisor Rfc=""GAS010101AB1"" Nombre=""GASOLINERAS DEL CENTRO"" RegimenFiscal=""601""/>
  <cfdi:Receptor Rfc=""{Empresa}"" Nombre=""EMPRESA DE PRUEBA"" DomicilioFiscalReceptor=""06600"" RegimenFiscalReceptor=""601"" UsoCFDI=""G03""/>
  <cfdi:Conceptos>
    <cfdi:Concepto ClaveProdServ=""15101514"" NoIdentificacion=""MAG"" Cantidad=""20"" ClaveUnidad=""LTR"" Descripcion=""Gasolina Magna"" ValorUnitario=""25.00"" Importe=""500.00"" ObjetoImp=""02""/>
    <cfdi:Concepto ClaveProdServ=""15101515"" NoIdentificacion=""PRE"" Cantidad=""20"" ClaveUnidad=""LTR"" Descripcion=""Gasolina Premium"" ValorUnitario=""25.00"" Importe=""500.00"" ObjetoImp=""02""/>
  </cfdi:Conceptos>
  <cfdi:Impuestos TotalImpuestosRetenidos=""10.00"" TotalImpuestosTrasladados=""160.00"">
    <cfdi:Retenciones><cfdi:Retencion Impuesto=""001"" Importe=""10.00""/></cfdi:Retenciones>
    <cfdi:Traslados><cfdi:Traslado Base=""1000.00"" Impuesto=""002"" TipoFactor=""Tasa"" TasaOCuota=""0.160000"" Importe=""160.00""/></cfdi:Traslados>
  </cfdi:Impuestos>{complement}
</cfdi:Comprobante>";
        }
    }
}
