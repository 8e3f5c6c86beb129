/*
 * Fills the tables of the shared DataSet `data` from a parsed CFDI object and from the raw XML
 * text held in XmlContent. Each loader appends rows whose CVE_ENC and NUM_DOC are the table's
 * current row count plus one, fills the same audit columns, and links each row back to its invoice
 * through IdMaestra, which is a 1-based position in the gMaestra table. Load_gMaestra_40All runs
 * the CFDI 4.0 loaders in a fixed order and passes ids returned by earlier steps into later ones.
 * If a step fails, it hands its progress counter to RemoveRowTablesBulk. The combustible loaders
 * parse XmlContent again themselves and silently drop any error, while the related-UUID and
 * local-tax loaders rethrow errors wrapped in a new exception.
 */
using CFDlibSerializer.Entities.Cfd33;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATProcess.Importacion
{
    public partial class CLS_LoaderDataSet
    {
        #region Metodos
        
        
        #region LoadMaster
        

        /// <summary>
        /// Writes one TipoRelacionCFDI header row for the invoice's related-CFDI block and one
        /// UUIDRelacionadoCFDI row for each UUID listed under it, all tagged with the master UUID
        /// and IdMaestra.
        /// </summary>
        private void Load_CFDIRelacionados_33(Comprobante Comprobante, int IdMaestra)
        {
            try
            {
                //Obtenemos el UUID de la tabla master de generales
                string UuidMaestra = data.Tables["gMaestra"].Rows[IdMaestra - 1]["UUID"].ToString();

                //Validamos que exista un CFDI Relacionado con su respectivo Tipo diferente de NULL
                if (Comprobante.CfdiRelacionados != null && Comprobante.CfdiRelacionados.TipoRelacion != null)
                {
                    //Generamos la clave que tendra el registro del TipoRelacion dentro de la tabla
                    var ClaveTipoRelacion = data.Tables["TipoRelacionCFDI"].Rows.Count + 1;

                    DataRow row = data.Tables["TipoRelacionCFDI"].NewRow();
                    row["CVE_ENC"] = ClaveTipoRelacion;
                    row["CVE_BLOQ"] = DBNull.Value;
                    row["NUM_DOC"] = ClaveTipoRelacion;
                    row["FHA_ALTA"] = DateTime.Now;
                    row["FHA_CAMBIO"] = DBNull.Value;
                    // The creating user comes from the global logged-in user, not from the XML.
                    row["USUARIO"] = LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login;
                    row["ULTIMOUSR"] = DBNull.Value;
                    row["ACTUALIZADO"] = DBNull.Value;
                    row["NUMDOCPADRE"] = 0;
                    row["BLQPADRE"] = 0;
                    row["CONT_ENC"] = 1;
                    row["Tipo"] = Comprobante.CfdiRelacionados.TipoRelacion;
                    row["UUIDMaestra"] = UuidMaestra;
                    row["IdOperacion"] = IdMaestra;
                    // The header must be added before the child loop, because each child row reads
                    // its Tipo back from this row by position.
                    row.Table.Rows.Add(row);

                    foreach (ComprobanteCfdiRelacionadosCfdiRelacionado UUIDRelacionado in Comprobante.CfdiRelacionados.CfdiRelacionado)
                    {
                        if (UUIDRelacionado != null)
                        {
                            char[] delimiter = { ',' };
                            // Spaces are stripped before splitting, so a value such as "A, B"
                            // becomes "A,B" and yields the two UUIDs "A" and "B", each stored as
                            // its own row.
                            string CAD_ARTICULO = UUIDRelacionado.UUID.Replace(" ", string.Empty);
                            string[] split;
                            // RemoveEmptyEntries keeps a trailing comma or a ",," from creating
                            // blank UUID rows, and an empty string gives no rows at all.
                            split = CAD_ARTICULO.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var item in split)
                            {
                                //Se genera la clave que tendra el registro del UUIDRelacionado dentro de la tabla
                                var ClaveUuidRelacionado = data.Tables["UUIDRelacionadoCFDI"].Rows.Count + 1;

                                DataRow row1 = data.Tables["UUIDRelacionadoCFDI"].NewRow();
                                row1["CVE_ENC"] = ClaveUuidRelacionado;
                                row1["CVE_BLOQ"] = DBNull.Value;
                                row1["NUM_DOC"] = ClaveUuidRelacionado;
                                row1["FHA_ALTA"] = DateTime.Now;
                                row1["FHA_CAMBIO"] = DBNull.Value;
                                row1["USUARIO"] = LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login;
                                row1["ULTIMOUSR"] = DBNull.Value;
                                row1["ACTUALIZADO"] = DBNull.Value;
                                row1["NUMDOCPADRE"] = 0;
                                row1["BLQPADRE"] = 0;
                                row1["CONT_ENC"] = 1;
                                // IdTipo holds the header's key, which is the join from each
                                // related UUID back to its relation type.
                                row1["IdTipo"] = ClaveTipoRelacion;
                                // Index ClaveTipoRelacion-1 is the header row added above only
                                // when the table's keys match positions; with key 5 it reads
                                // Rows[4].
                                row1["TipoRelacion"] = data.Tables["TipoRelacionCFDI"].Rows[ClaveTipoRelacion-1]["Tipo"].ToString();
                                row1["UUIDMaestra"] = UuidMaestra;
                                row1["IdOperacion"] = IdMaestra;
                                row1["UUIDRelacionado"] = item;
                                row1.Table.Rows.Add(row1);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception; the original type and stack
                // are not attached.
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region IMPLOCAL       
        /// <summary>
        /// Scans the complement elements for the first implocal:ImpuestosLocales element and writes
        /// one ImpuestosLocales header row. It then writes one row for each
        /// implocal:TrasladosLocales child and each implocal:RetencionesLocales child, and stops
        /// scanning.
        /// </summary>
        public void LoadImpuestoLocales(List<XmlElement> Body, int IdMaestra)
        {            
            try
            {
                foreach (XmlElement items in Body)
                {
                    // XmlElement.Name is the qualified name, so the prefix must be exactly
                    // "implocal" for the element to match.
                    if (items.Name == "implocal:ImpuestosLocales")
                    {
                        // This number is calculated before the attribute check and is also stored
                        // as IdImpuestoLocal in every child row, which ties the children to this
                        // header's CVE_ENC.
                        var NumImpLocal = data.Tables["ImpuestosLocales"].Rows.Count + 1;
                        // The header row is written only when the element has at least one
                        // attribute.
                        if (items.Attributes.Count >0)
                        {
                            DataRow row = data.Tables["ImpuestosLocales"].NewRow();
                            row["CVE_ENC"] = NumImpLocal;
                            row["CVE_BLOQ"] = DBNull.Value;
                            row["NUM_DOC"] = NumImpLocal;
                            row["FHA_ALTA"] = DateTime.Now;
                            row["FHA_CAMBIO"] = DBNull.Value;
                            row["USUARIO"] = LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login;
                            row["ULTIMOUSR"] = DBNull.Value;
                            row["ACTUALIZADO"] = DBNull.Value;
                            row["NUMDOCPADRE"] = 0;
                            row["BLQPADRE"] = 0;
                            row["CONT_ENC"] = 1;
                            row["IdgMaestra"] = IdMaestra;

                            foreach (XmlAttribute xmlAttr in items.Attributes)
                            {
                                // Lower-casing the name makes the match case-insensitive;
                                // attributes not listed are ignored, and the values are stored as
                                // text.
                                switch (xmlAttr.Name.ToLower())
                                {
                                    case "version":
                                        row["Version"] = xmlAttr.Value;
                                        break;
                                    case "totalderetenciones":
                                        row["TotaldeRetenciones"] = xmlAttr.Value;
                                        break;
                                    case "totaldetraslados":
                                        row["TotaldeTraslados"] = xmlAttr.Value;
                                        break;
                                }
                            }                            
                            row.Table.Rows.Add(row);
                        }

                        if (items.HasChildNodes)
                        {
                            foreach (XmlNode INodes in items.ChildNodes)
                            {
                                //  se ignoran los nodos que no son del prefijo implocal
                                if (!INodes.Prefix.Equals("implocal"))                                
                                    continue;

                                // A child node is checked against the two tax kinds one after the
                                // other; an implocal node that matches neither produces no row.
                                if (INodes.Name =="implocal:TrasladosLocales")
                                {                                    
                                    // The count is taken without the +1 here, and one is added
                                    // when CVE_ENC and NUM_DOC are set below.
                                    int NumTrasLocal = data.Tables["ImpuestosTrasladosLocales"].Rows.Count;                                    
                                    DataRow row = data.Tables["ImpuestosTrasladosLocales"].NewRow();
                                    row["CVE_ENC"] = NumTrasLocal + 1;
                                    row["CVE_BLOQ"] = DBNull.Value;
                                    row["NUM_DOC"] = NumTrasLocal + 1;
                                    row["FHA_ALTA"] = DateTime.Now;
                                    row["FHA_CAMBIO"] = DBNull.Value;
                                    row["USUARIO"] = LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login;
                                    row["ULTIMOUSR"] = DBNull.Value;
                                    row["ACTUALIZADO"] = DBNull.Value;
                                    row["NUMDOCPADRE"] = 0;
                                    row["BLQPADRE"] = 0;
                                    row["CONT_ENC"] = 1;
                                    row["IdgMaestra"] = IdMaestra;
                                    row["IdImpuestoLocal"] = NumImpLocal;


                                    foreach (XmlAttribute xmlAttr in INodes.Attributes)
                                    {
                                        switch (xmlAttr.Name.ToLower())
                                        {
                                            case "imploctrasladado":

                                                // The alias is normalised: "dersan" or "Derecho de
                                                // Saneamiento" in any letter case both become
                                                // "DERSAN", while any other name is copied into
                                                // TextAlias unchanged.
                                                switch(xmlAttr.Value.ToUpper())
                                                {
                                                    case "DERSAN":
                                                    case "DERECHO DE SANEAMIENTO":
                                                        row["TextAlias"] = "DERSAN";
                                                        break;                                                   

                                                    default:
                                                        row["TextAlias"] = xmlAttr.Value;
                                                        break;

                                                }                                              
                                                // ImpLocTrasladado always keeps the value exactly as
                                                // written in the XML, whatever TextAlias became.
                                                row["ImpLocTrasladado"] = xmlAttr.Value;
                                                break;
                                            case "tasadetraslado":
                                                row["TasadeTraslado"] = xmlAttr.Value;
                                                break;
                                            case "importe":
                                                row["Importe"] = xmlAttr.Value;
                                                break;
                                        }
                                    }
                                    row.Table.Rows.Add(row);
                                }
                                // This is a separate if, not an else, but a node has only one
                                // name, so at most one of the two branches runs.
                                if (INodes.Name == "implocal:RetencionesLocales")
                                {
                                    int NumRetLocal = data.Tables["ImpuestosRetencionesLocales"].Rows.Count;
                                    DataRow row = data.Tables["ImpuestosRetencionesLocales"].NewRow();
                                    row["CVE_ENC"] = NumRetLocal + 1;
                                    row["CVE_BLOQ"] = DBNull.Value;
                                    row["NUM_DOC"] = NumRetLocal + 1;
                                    row["FHA_ALTA"] = DateTime.Now;
                                    row["FHA_CAMBIO"] = DBNull.Value;
                                    row["USUARIO"] = LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login;
                                    row["ULTIMOUSR"] = DBNull.Value;
                                    row["ACTUALIZADO"] = DBNull.Value;
                                    row["NUMDOCPADRE"] = 0;
                                    row["BLQPADRE"] = 0;
                                    row["CONT_ENC"] = 1;
                                    row["IdgMaestra"] = IdMaestra;
                                    row["IdImpuestoLocal"] = NumImpLocal;
                                    foreach (XmlAttribute xmlAttr in INodes.Attributes)
                                    {
                                        switch (xmlAttr.Name.ToLower())
                                        {
                                            case "implocretenido":
                                                {
                                                    // Only "ISN" in any letter case is normalised, so
                                                    // "isn" gives the alias "ISN"; other retained-tax
                                                    // names pass through unchanged.
                                                    switch (xmlAttr.Value.ToUpper())
                                                    {
                                                        case "ISN":
                                                            row["TextAlias"] = "ISN";
                                                            break;                                                      

                                                        default:
                                                            row["TextAlias"] = xmlAttr.Value;
                                                            break;

                                                    }
                                                    
                                                    row["ImpLocRetenido"] = xmlAttr.Value;
                                                    break;
                                                }
                                            case "tasaderetencion":
                                                row["TasadeRetencion"] = xmlAttr.Value;
                                                break;
                                            case "importe":
                                                row["Importe"] = xmlAttr.Value;
                                                break;
                                        }
                                    }
                                    row.Table.Rows.Add(row);
                                }
                                
                            }
                            
                        }
                        // The break ends the outer scan, so any later ImpuestosLocales elements in
                        // the same complement are not loaded.
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                // The whole exception text, including its stack trace, is put into the new message
                // after the method name.
                throw new Exception(string.Format("LoadImpuestoLocales: {0}", ex));
            }
        }
        #endregion

        #region CMB
        /// <summary>
        /// Reads every ConceptoEstadoDeCuentaCombustible element from XmlContent into its table.
        /// Each row carries the invoice UUID, and its IdOperacion is the fuel-statement id returned
        /// earlier by Load_EstadoDeCuentaCombustible_33_40.
        /// </summary>
        public void LoadConceptoEdoCtaCombustible_32_33_40(int IdMaestra, int IdEdoCtaCombustible)
        {
            XmlDocument XmlDoc = new XmlDocument();
            try
            { XmlDoc.LoadXml(XmlContent); }
            catch (Exception) { }
            // Any error in this block, such as an attribute value that cannot be converted to a
            // number, ends the loop with no error reported; rows added before the failure stay in
            // the table.
            try
            {
                // The keys map attribute names to column names; the case-insensitive comparer
                // means "RFC", "rfc" and "Rfc" all reach the RFC column.
                Dictionary<string, string> Keys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                {
                    //atributos nuevos 
                    { "fecha", "Fecha" },
                    { "claveestacion", "ClaveEstacion" },
                    { "tipocombustible", "TipoCombustible" },
                    { "foliooperacion", "FolioOperacion" },

                    {"importe","Importe" },
                    {"identificador","Identificador" },
                    {"rfc" ,"RFC" },
                    {"cantidad" , "Cantidad"},
                    {"nombrecombustible" , "NombreCombustible"},
                    {"valorunitario" , "ValorUnitario"},
                    {"unidad" , "Unidad"},
                    {"noidentificacion" , "NoIdentificacion"},
                    {"tar" , "TAR"},
                };
                XmlNodeList nodesOrg = null;
                // Version 1.2 concepts are tried first, and the 1.1 tag is searched only when no
                // 1.2 node exists, so the two versions are never loaded together.
                nodesOrg = XmlDoc.GetElementsByTagName("ecc12:ConceptoEstadoDeCuentaCombustible");
                if (nodesOrg.Count == 0)
                { nodesOrg = XmlDoc.GetElementsByTagName("ecc11:ConceptoEstadoDeCuentaCombustible"); }
                foreach (XmlNode xmlNode in nodesOrg)
                {
                    int NumRetLocal = data.Tables["ConceptoEstadoDeCuentaCombustible"].Rows.Count;
                    DataRow row = data.Tables["ConceptoEstadoDeCuentaCombustible"].NewRow();
                    row["CVE_ENC"] = NumRetLocal + 1;
                    row["CVE_BLOQ"] = DBNull.Value;
                    row["NUM_DOC"] = NumRetLocal + 1;
                    row["FHA_ALTA"] = DateTime.Now;
                    row["FHA_CAMBIO"] = DBNull.Value;
                    row["USUARIO"] = LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login;
                    row["ULTIMOUSR"] = DBNull.Value;
                    row["ACTUALIZADO"] = DBNull.Value;
                    row["NUMDOCPADRE"] = 0;
                    row["BLQPADRE"] = 0;
                    row["CONT_ENC"] = 1;
                    foreach (XmlAttribute xmlAttr in xmlNode.Attributes)
                    {
                        string finalName;
                        // An attribute without an entry in the dictionary is skipped and not
                        // written to the row.
                        if (Keys.TryGetValue(xmlAttr.Name.ToLower(), out finalName))
                        {
                            // Only these three columns are stored as numbers; every other mapped
                            // attribute is stored as text.
                            if (finalName == "Cantidad" || finalName == "ValorUnitario" || finalName == "Importe" )
                            {
                                row[finalName] = Convert.ToDouble(xmlAttr.Value); //corrección de strings a double
                            }
                            else {
                                row[finalName] = xmlAttr.Value;
                            }
                        }
                        
                    }                  
                    // The same 1-based lookup as the other loaders: IdMaestra n reads the UUID
                    // from gMaestra.Rows[n-1].
                    row["UUID"] = data.Tables["gMaestra"].Rows[IdMaestra-1]["UUID"].ToString();
                    // IdOperacion here is the fuel-statement id, unlike the Traslado loader, which
                    // stores IdMaestra.
                    row["IdOperacion"] = IdEdoCtaCombustible;
                    row.Table.Rows.Add(row);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads the Traslado elements of the fuel-statement complement from XmlContent into
        /// TrasladoEstadoDeCuentaCombustible. Parse errors and row errors are dropped in the same
        /// way as in the concept loader.
        /// </summary>
        public void LoadImptoTraslEdoCtaCombustibleSAT_32_33_40(int IdMaestra)
        {
            XmlDocument XmlDoc = new XmlDocument();

            try
            {
                XmlDoc.LoadXml(XmlContent);
            }
            catch (Exception)
            { }

            try
            {
                XmlNodeList nodesOrg = null;
                // GetElementsByTagName searches the whole document, so every ecc12:Traslado
                // element at any depth becomes a row; the ecc11 tag is used only when none is
                // found.
                nodesOrg = XmlDoc.GetElementsByTagName("ecc12:Traslado");

                if (nodesOrg.Count == 0)
                { nodesOrg = XmlDoc.GetElementsByTagName("ecc11:Traslado"); }

                foreach (XmlNode items in nodesOrg)
                {
                    int NumRetLocal = data.Tables["TrasladoEstadoDeCuentaCombustible"].Rows.Count;
                    DataRow row = data.Tables["TrasladoEstadoDeCuentaCombustible"].NewRow();
                    row["CVE_ENC"] = NumRetLocal + 1;
                    row["CVE_BLOQ"] = DBNull.Value;
                    row["NUM_DOC"] = NumRetLocal + 1;
                    row["FHA_ALTA"] = DateTime.Now;
                    row["FHA_CAMBIO"] = DBNull.Value;
                    row["USUARIO"] = LORVAVEX.PROCNASA.GLOBAL.gUsuario.Login;
                    row["ULTIMOUSR"] = DBNull.Value;
                    row["ACTUALIZADO"] = DBNull.Value;
                    row["NUMDOCPADRE"] = 0;
                    row["BLQPADRE"] = 0;
                    row["CONT_ENC"] = 1;


                    // Impuesto stays text, while TasaOCuota and Importe are converted to double
                    // with the current culture; a value that does not parse ends the loop
                    // silently.
                    foreach (XmlAttribute typeAttr in items.Attributes)
                    {
                        switch (typeAttr.Name.ToLower())
                        {
                            case "impuesto":
                                row["Impuesto"] = typeAttr.Value;
                                break;

                            case "tasaocuota":
                                row["TasaOCuota"] = Convert.ToDouble(typeAttr.Value); //corrección de strings a double
                                break;

                            case "importe":
                                row["Importe"] = Convert.ToDouble(typeAttr.Value); //corrección de strings a double
                                break;

                          
                        }
                    }
                    // IdOperacion links the row to its invoice through IdMaestra.
                    row["IdOperacion"] = IdMaestra;
                    row.Table.Rows.Add(row);
                }
            }
            catch (Exception) { }
        }

        #endregion


        #region Metodo 40

        /// <summary>
        /// Loads one CFDI 4.0 invoice into every related table in a fixed order, passing the ids
        /// returned by earlier steps to later ones. After that, it fills the catalog tables enabled
        /// in LoaderSettings.
        /// </summary>
        private void Load_gMaestra_40All(DataSet dataSetXml, CFDlibSerializer.Entities.Cfd40.Comprobante cfdi40, String xmlcadena, string xmlPath)
        {
            int IdMasterCFDI40 = 0;
            int IdUuidTimbrado = 0;
            // iniciar counts how many steps have completed; if a step fails, RemoveRowTablesBulk
            // receives this count together with the ids.
            int iniciar = 0;
            int IdEdoCtaCombustible = 0;
            try
            {
                IdMasterCFDI40 = 0;
                IdUuidTimbrado = 0;
                iniciar = 0;
                IdEdoCtaCombustible = 0;
                // The master id returned here is passed to almost every later step, so this call
                // must come first.
                IdMasterCFDI40 = Load_gMaestra_40(cfdi40, dataSetXml, xmlcadena);
                iniciar = 1;
                Load_CFDIRelacionados_40(cfdi40, IdMasterCFDI40);
                iniciar = 2;
                // The id returned by the header load is needed by the detail, payment and receipt
                // steps, so this call must run before them.
                IdUuidTimbrado = Load_gComprobanteEnc_40(cfdi40, dataSetXml, IdMasterCFDI40);               
                iniciar = 3;
                Load_gComprobanteDet_40(cfdi40, IdUuidTimbrado);
                iniciar = 4;
                LoadImpuestos40(cfdi40, IdMasterCFDI40);
                iniciar = 5;
                Load_Addenda_32_33_40(xmlPath, IdMasterCFDI40);
                iniciar = 6;
                Load_ValesDeDespensa_32_33_40(xmlPath, IdMasterCFDI40);
                iniciar = 7;
                CargarComplementosComercioExterior40(cfdi40, IdMasterCFDI40);
                iniciar = 8;
                // This id is used only by the fuel-concept step further down, so this call must
                // run before that step.
                IdEdoCtaCombustible = Load_EstadoDeCuentaCombustible_33_40(IdMasterCFDI40);
                iniciar = 9;
                Load_ComplementosPagos40(cfdi40, IdMasterCFDI40, IdUuidTimbrado);
                iniciar = 10;
                Load_gRecibos_32_33_40(xmlPath, null, null, cfdi40, IdMasterCFDI40, IdUuidTimbrado, dataSetXml);
                iniciar = 11;
                Load_ACuentaTerceros_40(cfdi40, IdMasterCFDI40);
                iniciar = 12;
                // Only the complement's Any elements are passed, which are the ones the local-tax
                // scan looks through.
                LoadImpuestoLocales(cfdi40.Complemento.Any.ToList(), IdMasterCFDI40);
                iniciar = 13;
                LoadDivisas(dataSetXml, IdMasterCFDI40);
                iniciar = 14;
                // The step number is set to 14 both before and after this call.
                LoadConceptoEdoCtaCombustible_32_33_40(IdMasterCFDI40, IdEdoCtaCombustible);
                iniciar = 14;
                LoadImptoTraslEdoCtaCombustibleSAT_32_33_40(IdMasterCFDI40);
                iniciar = 15;

                // The key is the Origen value of the last gMaestra row, which is taken to be the
                // row that Load_gMaestra_40 added for this invoice.
                string key = data.Tables["gMaestra"].Rows[data.Tables["gMaestra"].Rows.Count-1]["Origen"].ToString();
                // Each catalog loader runs only when its LoaderSettings flag is on, and all of
                // them get the same Origen key.
                if(LoaderSettings.Clients) Load_eClient_40(cfdi40, key);              
                if (LoaderSettings.Suppliers) Load_eSupplier_40(cfdi40, key);                
                if (LoaderSettings.Employees) Load_eEmployee_40(dataSetXml, cfdi40, key);              
                if (LoaderSettings.Products) Load_eProduct_40(cfdi40, key);
                if (LoaderSettings.ProductSuppliers) Load_eProductSupplier_40(cfdi40, key);
                if(LoaderSettings.ProductEmployees) Load_eEmployeeConcept_40(dataSetXml, cfdi40, key);
            }
            catch (Exception ex)
            {
                // The false flag and the step count go to the cleanup together with the master and
                // stamp ids found so far, which are still 0 if the step that returns them did not
                // complete.
                RemoveRowTablesBulk(IdMasterCFDI40, IdUuidTimbrado, iniciar, false);
                // The message gets the method name in front, and the original exception is kept as
                // InnerException.
                throw new Exception("Load_gMaestra_40All: "+ex.Message, ex);
            }
        }


        /// <summary>
        /// Loads the invoice's transferred taxes first and its withheld taxes second, both under
        /// the same master id.
        /// </summary>
        private void LoadImpuestos40(CFDlibSerializer.Entities.Cfd40.Comprobante cfdi40, int IdMaestra)
        {
            try
            {
                Load_ImpuestosTraslados_40(cfdi40, IdMaestra);
                Load_ImpuestosRetenciones_40(cfdi40, IdMaestra);
            }
            catch (Exception ex)
            {
                // Only the message goes into the new exception, so the original stack is not
                // attached.
                throw new Exception("LoadImpuestos40: "+ex.Message);
            }
        }

        #endregion

        #endregion
    }
}
