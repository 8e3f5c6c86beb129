using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATProcess;
using Cfd40 = CFDlibSerializer.Entities.Cfd40;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATProcess.Importacion
{
    /// <summary>
    /// Stages CFDI files in the tables of the DataSet data, one table per node kind, ready to be
    /// written to the books. Every row carries the columns of a book record (CVE_ENC = NUM_DOC =
    /// its position + 1, FHA_ALTA, USUARIO…) and, except in gMaestra, IdgMaestra: the key of the
    /// invoice it came from. An invoice that fails to load leaves no rows behind.
    /// </summary>
    public partial class CLS_LoaderDataSet
    {
        #region Propiedades
        public readonly DataSet data;
        /// <summary>The XML text of the invoice being loaded.</summary>
        public string XmlContent { get; private set; }
        public CLS_LoaderSettingsInfo LoaderSettings { get; set; } = new CLS_LoaderSettingsInfo();
        /// <summary>The company's RFC: an invoice it issued comes from "Clientes" (or "Recibos de Nómina"), any other from "Proveedores".</summary>
        public string RFC { get; }
        #endregion

        #region Tablas
        private static readonly XmlSerializer Serializer40 = new XmlSerializer(typeof(Cfd40.Comprobante));

        private static readonly string[] ColumnasLibro = { "CVE_ENC", "CVE_BLOQ", "NUM_DOC", "FHA_ALTA", "FHA_CAMBIO", "USUARIO", "ULTIMOUSR", "ACTUALIZADO", "NUMDOCPADRE", "BLQPADRE", "CONT_ENC" };

        /// <summary>The tables each step of Load_gMaestra_40All fills; the index is the step (iniciar).</summary>
        private static readonly string[][] TablasPorPaso =
        {
            new[] { "gMaestra" },
            new[] { "TipoRelacionCFDI", "UUIDRelacionadoCFDI" },
            new[] { "gComprobanteEnc" },
            new[] { "gComprobanteDet" },
            new[] { "ImpuestosTraslados", "ImpuestosRetenciones" },
            new[] { "Addenda" },
            new[] { "ValesDeDespensa", "ValesDeDespensaConceptos" },
            new[] { "ComercioExterior", "ComercioExteriorMercancias" },
            new[] { "EstadoDeCuentaCombustible" },
            new[] { "ComplementosPagosPago", "ComplementosPagosDoctoRelacionado" },
            new[] { "gRecibos", "gRecibosConceptos" },
            new[] { "ACuentaTerceros" },
            new[] { "ImpuestosLocales", "ImpuestosTrasladosLocales", "ImpuestosRetencionesLocales" },
            new[] { "Divisas" },
            new[] { "ConceptoEstadoDeCuentaCombustible", "TrasladoEstadoDeCuentaCombustible" },
            new[] { "eClient", "eSupplier", "eEmployee", "eProduct", "eProductSupplier", "eEmployeeConcept" },
        };

        /// <summary>
        /// The columns of each table besides the book's; a complement's other attributes become
        /// columns as they appear. A column named Id + capital (IdOperacion…) holds a key.
        /// </summary>
        private static readonly Dictionary<string, string> Columnas = new Dictionary<string, string>
        {
            { "gMaestra", "UUID,Origen,Version,RFCEmisor,RFCReceptor,TipoDeComprobante,Fecha,Total,XML" },
            { "TipoRelacionCFDI", "Tipo,UUIDMaestra,IdOperacion" },
            { "UUIDRelacionadoCFDI", "IdTipo,TipoRelacion,UUIDMaestra,IdOperacion,UUIDRelacionado" },
            { "gComprobanteEnc", "UUID,Version,Serie,Folio,Fecha,FormaPago,CondicionesDePago,SubTotal,Descuento,Moneda,TipoCambio,Total,TipoDeComprobante,Exportacion,MetodoPago,LugarExpedicion," +
                "RfcEmisor,NombreEmisor,RegimenFiscalEmisor,RfcReceptor,NombreReceptor,DomicilioFiscalReceptor,RegimenFiscalReceptor,UsoCFDI,TotalImpuestosTrasladados,TotalImpuestosRetenidos,FechaTimbrado" },
            { "gComprobanteDet", "IdComprobante,ClaveProdServ,NoIdentificacion,Cantidad,ClaveUnidad,Unidad,Descripcion,ValorUnitario,Importe,Descuento,ObjetoImp" },
            { "ImpuestosTraslados", "Base,Impuesto,TipoFactor,TasaOCuota,Importe" },
            { "ImpuestosRetenciones", "IdComprobante,Impuesto,Importe" },
            { "Addenda", "Addenda" },
            { "ValesDeDespensaConceptos", "IdValesDeDespensa" },
            { "ComercioExteriorMercancias", "IdComercioExterior" },
            { "ComplementosPagosPago", "IdComprobante" },
            { "ComplementosPagosDoctoRelacionado", "IdPago" },
            { "gRecibos", "IdComprobante" },
            { "gRecibosConceptos", "IdRecibo,TipoConcepto" },
            { "ACuentaTerceros", "IdConcepto,RfcACuentaTerceros,NombreACuentaTerceros,RegimenFiscalACuentaTerceros,DomicilioFiscalACuentaTerceros" },
            { "ImpuestosLocales", "Version,TotaldeRetenciones,TotaldeTraslados" },
            { "ImpuestosTrasladosLocales", "IdImpuestoLocal,TextAlias,ImpLocTrasladado,TasadeTraslado,Importe" },
            { "ImpuestosRetencionesLocales", "IdImpuestoLocal,TextAlias,ImpLocRetenido,TasadeRetencion,Importe" },
            { "ConceptoEstadoDeCuentaCombustible", "Fecha,ClaveEstacion,TipoCombustible,FolioOperacion,Importe,Identificador,RFC,Cantidad,NombreCombustible,ValorUnitario,Unidad,NoIdentificacion,TAR,UUID,IdOperacion" },
            { "TrasladoEstadoDeCuentaCombustible", "Impuesto,TasaOCuota,Importe,IdOperacion" },
            { "eClient", "RFC,Nombre,DomicilioFiscal,RegimenFiscal" },
            { "eSupplier", "RFC,Nombre,RegimenFiscal" },
            { "eEmployee", "RFC,Nombre,Curp,NumEmpleado" },
            { "eProduct", "ClaveProdServ,NoIdentificacion,Descripcion,ClaveUnidad" },
            { "eProductSupplier", "RFC,ClaveProdServ,NoIdentificacion,Descripcion" },
            { "eEmployeeConcept", "RFC,TipoConcepto,Tipo,Clave,Concepto" },
        };
        #endregion

        public CLS_LoaderDataSet(string RFC)
        {
            this.RFC = RFC;
            data = new DataSet("CFDI");
            foreach (string tabla in TablasPorPaso.SelectMany(t => t))
            {
                DataTable table = data.Tables.Add(tabla);
                foreach (string columna in ColumnasLibro)
                    table.Columns.Add(columna, columna.StartsWith("FHA_") ? typeof(DateTime) : columna.EndsWith("USR") || columna == "USUARIO" || columna == "ACTUALIZADO" ? typeof(string) : typeof(int));
                if (tabla != "gMaestra")
                    table.Columns.Add("IdgMaestra", typeof(int));
                string columnas;
                if (Columnas.TryGetValue(tabla, out columnas))
                    foreach (string columna in columnas.Split(','))
                        table.Columns.Add(columna, columna.Length > 2 && columna.StartsWith("Id") && char.IsUpper(columna[2]) ? typeof(int) : typeof(string));
            }
        }

        #region Carga
        /// <summary>Loads one CFDI 4.0 file into the tables; on failure its rows are removed and the error is thrown.</summary>
        public void LoadXml(string xmlPath)
        {
            XmlContent = File.ReadAllText(xmlPath);
            Cfd40.Comprobante cfdi40;
            using (var reader = new StringReader(XmlContent))
                cfdi40 = (Cfd40.Comprobante)Serializer40.Deserialize(reader);
            Load_gMaestra_40All(data, cfdi40, XmlContent, xmlPath);
        }

        /// <summary>
        /// The master row: UUID of the timbre, origin, the main attributes and the XML. From here
        /// on every new row of the other tables belongs to this invoice (IdgMaestra).
        /// </summary>
        private int Load_gMaestra_40(Cfd40.Comprobante cfdi40, DataSet dataSetXml, string xmlcadena)
        {
            XmlElement timbre = Nodos(Complementos(cfdi40), "TimbreFiscalDigital").FirstOrDefault();
            bool emitida = string.Equals(cfdi40.Emisor?.Rfc, RFC, StringComparison.OrdinalIgnoreCase);
            DataRow row = NuevoRenglon("gMaestra");
            row["UUID"] = timbre?.GetAttribute("UUID") ?? string.Empty;
            row["Origen"] = !emitida ? "Proveedores" : cfdi40.TipoDeComprobante == "N" ? "Recibos de Nómina" : "Clientes";
            row["Version"] = cfdi40.Version;
            row["RFCEmisor"] = cfdi40.Emisor?.Rfc;
            row["RFCReceptor"] = cfdi40.Receptor?.Rfc;
            row["TipoDeComprobante"] = cfdi40.TipoDeComprobante;
            row["Fecha"] = cfdi40.Fecha;
            row["Total"] = cfdi40.Total;
            row["XML"] = xmlcadena;
            row.Table.Rows.Add(row);

            int IdMaestra = (int)row["CVE_ENC"];
            foreach (DataTable table in data.Tables)
                if (table.Columns.Contains("IdgMaestra"))
                    table.Columns["IdgMaestra"].DefaultValue = IdMaestra;
            return IdMaestra;
        }

        /// <summary>Each group of related CFDIs (its TipoRelacion) and each UUID in it.</summary>
        private void Load_CFDIRelacionados_40(Cfd40.Comprobante cfdi40, int IdMaestra)
        {
            foreach (Cfd40.ComprobanteCfdiRelacionados grupo in cfdi40.CfdiRelacionados ?? new Cfd40.ComprobanteCfdiRelacionados[0])
            {
                DataRow tipo = NuevoRenglon("TipoRelacionCFDI");
                tipo["Tipo"] = grupo.TipoRelacion;
                tipo["UUIDMaestra"] = UUIDMaestra(IdMaestra);
                tipo["IdOperacion"] = IdMaestra;
                tipo.Table.Rows.Add(tipo);
                foreach (Cfd40.ComprobanteCfdiRelacionadosCfdiRelacionado relacionado in grupo.CfdiRelacionado ?? new Cfd40.ComprobanteCfdiRelacionadosCfdiRelacionado[0])
                {
                    DataRow row = NuevoRenglon("UUIDRelacionadoCFDI");
                    row["IdTipo"] = tipo["CVE_ENC"];
                    row["TipoRelacion"] = grupo.TipoRelacion;
                    row["UUIDMaestra"] = tipo["UUIDMaestra"];
                    row["IdOperacion"] = IdMaestra;
                    row["UUIDRelacionado"] = relacionado.UUID;
                    row.Table.Rows.Add(row);
                }
            }
        }

        /// <summary>The header: the invoice's attributes, issuer, receiver, tax totals and timbre; returns its key.</summary>
        private int Load_gComprobanteEnc_40(Cfd40.Comprobante c, DataSet dataSetXml, int IdMaestra)
        {
            XmlElement timbre = Nodos(Complementos(c), "TimbreFiscalDigital").FirstOrDefault();
            DataRow row = NuevoRenglon("gComprobanteEnc");
            Asignar(row, "UUID", timbre?.GetAttribute("UUID"), "Version", c.Version, "Serie", c.Serie, "Folio", c.Folio, "Fecha", c.Fecha, "FormaPago", c.FormaPago,
                "CondicionesDePago", c.CondicionesDePago, "SubTotal", c.SubTotal, "Descuento", c.Descuento, "Moneda", c.Moneda, "TipoCambio", c.TipoCambio, "Total", c.Total,
                "TipoDeComprobante", c.TipoDeComprobante, "Exportacion", c.Exportacion, "MetodoPago", c.MetodoPago, "LugarExpedicion", c.LugarExpedicion,
                "RfcEmisor", c.Emisor?.Rfc, "NombreEmisor", c.Emisor?.Nombre, "RegimenFiscalEmisor", c.Emisor?.RegimenFiscal,
                "RfcReceptor", c.Receptor?.Rfc, "NombreReceptor", c.Receptor?.Nombre, "DomicilioFiscalReceptor", c.Receptor?.DomicilioFiscalReceptor,
                "RegimenFiscalReceptor", c.Receptor?.RegimenFiscalReceptor, "UsoCFDI", c.Receptor?.UsoCFDI,
                "TotalImpuestosTrasladados", c.Impuestos?.TotalImpuestosTrasladados, "TotalImpuestosRetenidos", c.Impuestos?.TotalImpuestosRetenidos,
                "FechaTimbrado", timbre?.GetAttribute("FechaTimbrado"));
            row.Table.Rows.Add(row);
            return (int)row["CVE_ENC"];
        }

        /// <summary>One line per concept, tied to the header.</summary>
        private void Load_gComprobanteDet_40(Cfd40.Comprobante cfdi40, int IdUuidTimbrado)
        {
            foreach (Cfd40.ComprobanteConcepto c in cfdi40.Conceptos ?? new Cfd40.ComprobanteConcepto[0])
            {
                DataRow row = NuevoRenglon("gComprobanteDet");
                Asignar(row, "IdComprobante", IdUuidTimbrado, "ClaveProdServ", c.ClaveProdServ, "NoIdentificacion", c.NoIdentificacion, "Cantidad", c.Cantidad,
                    "ClaveUnidad", c.ClaveUnidad, "Unidad", c.Unidad, "Descripcion", c.Descripcion, "ValorUnitario", c.ValorUnitario, "Importe", c.Importe,
                    "Descuento", c.Descuento, "ObjetoImp", c.ObjetoImp);
                row.Table.Rows.Add(row);
            }
        }

        /// <summary>The invoice's transferred taxes (its Impuestos, not the concepts').</summary>
        private void Load_ImpuestosTraslados_40(Cfd40.Comprobante cfdi40, int IdMaestra)
        {
            foreach (Cfd40.ComprobanteImpuestosTraslado t in cfdi40.Impuestos?.Traslados ?? new Cfd40.ComprobanteImpuestosTraslado[0])
            {
                DataRow row = NuevoRenglon("ImpuestosTraslados");
                Asignar(row, "Base", t.Base, "Impuesto", t.Impuesto, "TipoFactor", t.TipoFactor, "TasaOCuota", t.TasaOCuota, "Importe", t.Importe);
                row.Table.Rows.Add(row);
            }
        }

        /// <summary>The invoice's withheld taxes, tied to its header (IdComprobante).</summary>
        private void Load_ImpuestosRetenciones_40(Cfd40.Comprobante cfdi40, int IdMaestra)
        {
            foreach (Cfd40.ComprobanteImpuestosRetencion r in cfdi40.Impuestos?.Retenciones ?? new Cfd40.ComprobanteImpuestosRetencion[0])
            {
                DataRow row = NuevoRenglon("ImpuestosRetenciones");
                Asignar(row, "IdComprobante", data.Tables["gComprobanteEnc"].Select("IdgMaestra = " + IdMaestra)[0]["CVE_ENC"], "Impuesto", r.Impuesto, "Importe", r.Importe);
                row.Table.Rows.Add(row);
            }
        }

        /// <summary>The file's Addenda, as XML.</summary>
        private void Load_Addenda_32_33_40(string xmlPath, int IdMaestra)
        {
            foreach (XmlElement addenda in Documento(xmlPath).DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Addenda"))
            {
                DataRow row = NuevoRenglon("Addenda");
                row["Addenda"] = addenda.InnerXml;
                row.Table.Rows.Add(row);
            }
        }

        /// <summary>The food-voucher complement of the file and its concepts.</summary>
        private void Load_ValesDeDespensa_32_33_40(string xmlPath, int IdMaestra)
        {
            CargarComplemento(new[] { Documento(xmlPath).DocumentElement }, "ValesDeDespensa", "ValesDeDespensa", "Concepto", "ValesDeDespensaConceptos", "IdValesDeDespensa");
        }

        /// <summary>The foreign-trade complement and its goods.</summary>
        private void CargarComplementosComercioExterior40(Cfd40.Comprobante cfdi40, int IdMaestra)
        {
            CargarComplemento(Complementos(cfdi40), "ComercioExterior", "ComercioExterior", "Mercancia", "ComercioExteriorMercancias", "IdComercioExterior");
        }

        /// <summary>The fuel statement of XmlContent (ecc12, else ecc11); returns its key, 0 when there is none.</summary>
        private int Load_EstadoDeCuentaCombustible_33_40(int IdMaestra)
        {
            XmlElement estado = Nodos(new[] { Documento(null).DocumentElement }, "EstadoDeCuentaCombustible").FirstOrDefault();
            return estado == null ? 0 : Agregar("EstadoDeCuentaCombustible", estado);
        }

        /// <summary>The payments of the payment complement, each with its related documents.</summary>
        private void Load_ComplementosPagos40(Cfd40.Comprobante cfdi40, int IdMaestra, int IdUuidTimbrado)
        {
            foreach (XmlElement pago in Nodos(Complementos(cfdi40), "Pago"))
            {
                int IdPago = Agregar("ComplementosPagosPago", pago, "IdComprobante", IdUuidTimbrado);
                foreach (XmlElement documento in Nodos(new[] { pago }, "DoctoRelacionado"))
                    Agregar("ComplementosPagosDoctoRelacionado", documento, "IdPago", IdPago);
            }
        }

        /// <summary>
        /// The payroll complement: one receipt per Nomina with its employee's data (Receptor), and
        /// its perceptions, deductions and other payments.
        /// </summary>
        private void Load_gRecibos_32_33_40(string xmlPath, object cfdi32, CFDlibSerializer.Entities.Cfd33.Comprobante cfdi33, Cfd40.Comprobante cfdi40, int IdMaestra, int IdUuidTimbrado, DataSet dataSetXml)
        {
            foreach (XmlElement nomina in Nodos(Complementos(cfdi40), "Nomina"))
            {
                DataRow row = Renglon("gRecibos", nomina);
                XmlElement receptor = nomina.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "Receptor");
                if (receptor != null)
                    CopiarAtributos(row, receptor);
                row["IdComprobante"] = IdUuidTimbrado;
                row.Table.Rows.Add(row);
                foreach (XmlElement concepto in ConceptosNomina(nomina))
                    Agregar("gRecibosConceptos", concepto, "IdRecibo", row["CVE_ENC"], "TipoConcepto", concepto.LocalName);
            }
        }

        /// <summary>The third party each concept is billed for, tied to the concept's line.</summary>
        private void Load_ACuentaTerceros_40(Cfd40.Comprobante cfdi40, int IdMaestra)
        {
            List<DataRow> lineas = data.Tables["gComprobanteDet"].Rows.Cast<DataRow>().Where(r => (int)r["IdgMaestra"] == IdMaestra).ToList();
            Cfd40.ComprobanteConcepto[] conceptos = cfdi40.Conceptos ?? new Cfd40.ComprobanteConcepto[0];
            for (int i = 0; i < conceptos.Length; i++)
            {
                Cfd40.ComprobanteConceptoACuentaTerceros t = conceptos[i].ACuentaTerceros;
                if (t == null)
                    continue;
                DataRow row = NuevoRenglon("ACuentaTerceros");
                Asignar(row, "IdConcepto", lineas[i]["CVE_ENC"], "RfcACuentaTerceros", t.RfcACuentaTerceros, "NombreACuentaTerceros", t.NombreACuentaTerceros,
                    "RegimenFiscalACuentaTerceros", t.RegimenFiscalACuentaTerceros, "DomicilioFiscalACuentaTerceros", t.DomicilioFiscalACuentaTerceros);
                row.Table.Rows.Add(row);
            }
        }

        /// <summary>The currency-exchange complement of XmlContent.</summary>
        private void LoadDivisas(DataSet dataSetXml, int IdMaestra)
        {
            foreach (XmlElement divisas in Nodos(new[] { Documento(null).DocumentElement }, "Divisas"))
                Agregar("Divisas", divisas);
        }
        #endregion

        #region Catalogos
        /// <summary>The receiver of an invoice issued to a client, once per RFC.</summary>
        private void Load_eClient_40(Cfd40.Comprobante cfdi40, string key)
        {
            if (key == "Clientes" && cfdi40.Receptor != null && !Existe("eClient", "RFC", cfdi40.Receptor.Rfc))
                AgregarCatalogo("eClient", "RFC", cfdi40.Receptor.Rfc, "Nombre", cfdi40.Receptor.Nombre, "DomicilioFiscal", cfdi40.Receptor.DomicilioFiscalReceptor, "RegimenFiscal", cfdi40.Receptor.RegimenFiscalReceptor);
        }

        /// <summary>The issuer of an invoice received from a supplier, once per RFC.</summary>
        private void Load_eSupplier_40(Cfd40.Comprobante cfdi40, string key)
        {
            if (key == "Proveedores" && cfdi40.Emisor != null && !Existe("eSupplier", "RFC", cfdi40.Emisor.Rfc))
                AgregarCatalogo("eSupplier", "RFC", cfdi40.Emisor.Rfc, "Nombre", cfdi40.Emisor.Nombre, "RegimenFiscal", cfdi40.Emisor.RegimenFiscal);
        }

        /// <summary>The employee of a payroll receipt, once per RFC.</summary>
        private void Load_eEmployee_40(DataSet dataSetXml, Cfd40.Comprobante cfdi40, string key)
        {
            if (key != "Recibos de Nómina" || cfdi40.Receptor == null || Existe("eEmployee", "RFC", cfdi40.Receptor.Rfc))
                return;
            XmlElement receptor = Nodos(Nodos(Complementos(cfdi40), "Nomina"), "Receptor").FirstOrDefault();
            AgregarCatalogo("eEmployee", "RFC", cfdi40.Receptor.Rfc, "Nombre", cfdi40.Receptor.Nombre, "Curp", receptor?.GetAttribute("Curp"), "NumEmpleado", receptor?.GetAttribute("NumEmpleado"));
        }

        /// <summary>The products of an invoice issued to a client, once per product key, identification and description.</summary>
        private void Load_eProduct_40(Cfd40.Comprobante cfdi40, string key)
        {
            if (key != "Clientes")
                return;
            foreach (Cfd40.ComprobanteConcepto c in cfdi40.Conceptos ?? new Cfd40.ComprobanteConcepto[0])
                if (!Existe("eProduct", "ClaveProdServ", c.ClaveProdServ, "NoIdentificacion", c.NoIdentificacion, "Descripcion", c.Descripcion))
                    AgregarCatalogo("eProduct", "ClaveProdServ", c.ClaveProdServ, "NoIdentificacion", c.NoIdentificacion, "Descripcion", c.Descripcion, "ClaveUnidad", c.ClaveUnidad);
        }

        /// <summary>The products each supplier bills, once per supplier and product.</summary>
        private void Load_eProductSupplier_40(Cfd40.Comprobante cfdi40, string key)
        {
            if (key != "Proveedores" || cfdi40.Emisor == null)
                return;
            foreach (Cfd40.ComprobanteConcepto c in cfdi40.Conceptos ?? new Cfd40.ComprobanteConcepto[0])
                if (!Existe("eProductSupplier", "RFC", cfdi40.Emisor.Rfc, "ClaveProdServ", c.ClaveProdServ, "NoIdentificacion", c.NoIdentificacion, "Descripcion", c.Descripcion))
                    AgregarCatalogo("eProductSupplier", "RFC", cfdi40.Emisor.Rfc, "ClaveProdServ", c.ClaveProdServ, "NoIdentificacion", c.NoIdentificacion, "Descripcion", c.Descripcion);
        }

        /// <summary>The perceptions, deductions and other payments of each employee, once per employee, kind and key.</summary>
        private void Load_eEmployeeConcept_40(DataSet dataSetXml, Cfd40.Comprobante cfdi40, string key)
        {
            if (key != "Recibos de Nómina" || cfdi40.Receptor == null)
                return;
            foreach (XmlElement concepto in Nodos(Complementos(cfdi40), "Nomina").SelectMany(ConceptosNomina))
            {
                string tipo = concepto.GetAttribute("Tipo" + concepto.LocalName);
                if (!Existe("eEmployeeConcept", "RFC", cfdi40.Receptor.Rfc, "TipoConcepto", concepto.LocalName, "Clave", concepto.GetAttribute("Clave")))
                    AgregarCatalogo("eEmployeeConcept", "RFC", cfdi40.Receptor.Rfc, "TipoConcepto", concepto.LocalName, "Tipo", tipo, "Clave", concepto.GetAttribute("Clave"), "Concepto", concepto.GetAttribute("Concepto"));
            }
        }
        #endregion

        #region Reversa
        /// <summary>
        /// Removes an invoice's rows from the tables of the load steps up to Paso (see
        /// TablasPorPaso). With LanzarExcepcion false an error while removing is not raised, so
        /// the caller's own error is the one reported.
        /// </summary>
        private void RemoveRowTablesBulk(int IdMaestra, int IdUuidTimbrado, int Paso, bool LanzarExcepcion)
        {
            try
            {
                for (int paso = Math.Min(Paso, TablasPorPaso.Length - 1); paso >= 0; paso--)
                {
                    foreach (string tabla in TablasPorPaso[paso])
                    {
                        DataTable table = data.Tables[tabla];
                        string columna = tabla == "gMaestra" || tabla == "gComprobanteEnc" ? "CVE_ENC" : "IdgMaestra";
                        int clave = tabla == "gComprobanteEnc" ? IdUuidTimbrado : IdMaestra;
                        foreach (DataRow row in table.Rows.Cast<DataRow>().Where(r => !r.IsNull(columna) && (int)r[columna] == clave).ToList())
                            table.Rows.Remove(row);
                    }
                }
            }
            catch (Exception)
            {
                if (LanzarExcepcion)
                    throw;
            }
        }
        #endregion

        #region Auxiliares
        /// <summary>A new row of the table with the book columns filled; its key is the table's row count + 1.</summary>
        private DataRow NuevoRenglon(string tabla)
        {
            DataTable table = data.Tables[tabla];
            DataRow row = table.NewRow();
            row["CVE_ENC"] = table.Rows.Count + 1;
            row["NUM_DOC"] = table.Rows.Count + 1;
            row["FHA_ALTA"] = DateTime.Now;
            row["USUARIO"] = LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login;
            row["NUMDOCPADRE"] = 0;
            row["BLQPADRE"] = 0;
            row["CONT_ENC"] = 1;
            return row;
        }

        /// <summary>Sets pairs of column and value; a null value leaves the column empty.</summary>
        private static void Asignar(DataRow row, params object[] pares)
        {
            for (int i = 0; i < pares.Length; i += 2)
                row[(string)pares[i]] = pares[i + 1] ?? DBNull.Value;
        }

        /// <summary>A new row with the element's attributes, adding a text column for an attribute the table lacks.</summary>
        private DataRow Renglon(string tabla, XmlElement elemento)
        {
            DataRow row = NuevoRenglon(tabla);
            CopiarAtributos(row, elemento);
            return row;
        }

        private static void CopiarAtributos(DataRow row, XmlElement elemento)
        {
            foreach (XmlAttribute atributo in elemento.Attributes)
            {
                if (atributo.Prefix == "xmlns" || atributo.Name == "xmlns" || atributo.NamespaceURI == "http://www.w3.org/2001/XMLSchema-instance")
                    continue;
                if (!row.Table.Columns.Contains(atributo.LocalName))
                    row.Table.Columns.Add(atributo.LocalName, typeof(string));
                row[atributo.LocalName] = atributo.Value;
            }
        }

        /// <summary>Adds a row with the element's attributes and the given column/value pairs; returns its key.</summary>
        private int Agregar(string tabla, XmlElement elemento, params object[] pares)
        {
            DataRow row = Renglon(tabla, elemento);
            Asignar(row, pares);
            row.Table.Rows.Add(row);
            return (int)row["CVE_ENC"];
        }

        private void AgregarCatalogo(string tabla, params object[] pares)
        {
            DataRow row = NuevoRenglon(tabla);
            Asignar(row, pares);
            row.Table.Rows.Add(row);
        }

        /// <summary>True when a row of the table has these column/value pairs (an empty column matches null).</summary>
        private bool Existe(string tabla, params string[] pares)
        {
            return data.Tables[tabla].Rows.Cast<DataRow>().Any(r =>
                Enumerable.Range(0, pares.Length / 2).All(i => Convert.ToString(r[pares[2 * i]]) == (pares[2 * i + 1] ?? string.Empty)));
        }

        /// <summary>A complement (by local name) under the roots, each with its child nodes of another table tied to it.</summary>
        private void CargarComplemento(IEnumerable<XmlElement> raices, string nombre, string tabla, string nombreHijo, string tablaHijo, string columnaPadre)
        {
            foreach (XmlElement complemento in Nodos(raices, nombre))
            {
                int clave = Agregar(tabla, complemento);
                foreach (XmlElement hijo in Nodos(new[] { complemento }, nombreHijo))
                    Agregar(tablaHijo, hijo, columnaPadre, clave);
            }
        }

        private static IEnumerable<XmlElement> Complementos(Cfd40.Comprobante cfdi40)
        {
            return cfdi40.Complemento?.Any ?? new XmlElement[0];
        }

        /// <summary>The elements of that local name (any prefix or version) at or under the roots.</summary>
        private static IEnumerable<XmlElement> Nodos(IEnumerable<XmlElement> raices, string nombre)
        {
            return raices.SelectMany(r => r.SelectNodes("descendant-or-self::*[local-name()='" + nombre + "']").Cast<XmlElement>()).ToList();
        }

        private static IEnumerable<XmlElement> ConceptosNomina(XmlElement nomina)
        {
            return Nodos(new[] { nomina }, "Percepcion").Concat(Nodos(new[] { nomina }, "Deduccion")).Concat(Nodos(new[] { nomina }, "OtroPago"));
        }

        /// <summary>The document at xmlPath, or XmlContent's when xmlPath is null.</summary>
        private XmlDocument Documento(string xmlPath)
        {
            var document = new XmlDocument();
            if (xmlPath == null)
                document.LoadXml(XmlContent);
            else
                document.Load(xmlPath);
            return document;
        }

        private string UUIDMaestra(int IdMaestra)
        {
            return data.Tables["gMaestra"].Rows[IdMaestra - 1]["UUID"].ToString();
        }
        #endregion
    }
}
