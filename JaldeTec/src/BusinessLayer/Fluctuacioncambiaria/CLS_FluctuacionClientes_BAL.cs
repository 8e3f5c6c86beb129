/*
 * Describes a book of exchange-rate fluctuation records and moves its rows to and from the
 * database, doing almost all of its work through one data-layer object created in the constructor.
 * GetBookStructure combines fixed book metadata, the field template from
 * GetTemplateFieldCollection and a version string into a CLS_BookStructure. The same field
 * template also drives bulk loading: BulkIns turns the template's field names into a column list,
 * removes matching existing rows and inserts the DataTable, all under the caller's SqlTransaction.
 * Save, Delete, the record-number methods and the DataTable queries forward their arguments to the
 * data layer and return its result unchanged.
 */
using JaldeTec.BusinessLayer.Fluctuacioncambiaria.Interface;
using JaldeTec.DataLayer.FluctacionCambiaria;
using JaldeTec.EntityObjects.FluctuacionCambiaria;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace JaldeTec.BusinessLayer.Fluctuacioncambiaria
{
    /// <summary>
    /// Implements IFluctuacion; every data access goes through FluctuacionClienteDAL, so the
    /// connection string must be set on this object before any method that reaches the database is
    /// called.
    /// </summary>
    public class CLS_FluctuacionClientes_BAL : IFluctuacion
    {
        /// <summary>
        /// Used four times in GetBookStructure: as the book name, the header table name, the
        /// template name and the template description.
        /// </summary>
        public const string BookName = "FluctuacionCambiariaClientes";
        /// <summary>
        /// Created once in the constructor and used by every database-facing member; this class
        /// keeps no other data state.
        /// </summary>
        CLS_FluctuacionClientes_DAL FluctuacionClienteDAL;
        
        /// <summary>
        /// Reads and writes the connection string held by the data-layer object rather than storing
        /// its own copy, so setting it here is how the data layer is configured.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return FluctuacionClienteDAL.ConnectionString;
            }

            set
            {
                FluctuacionClienteDAL.ConnectionString = value;
            }
        }
        /// <summary>
        /// Copied into template.Version each time GetBookStructure builds the structure.
        /// </summary>
        private string TemplateVersion = "1.0.0.0";
        /// <summary>
        /// Creates the data-layer object first, so ConnectionString and the forwarding methods can
        /// be used as soon as construction finishes.
        /// </summary>
        public CLS_FluctuacionClientes_BAL()
        {
            FluctuacionClienteDAL = new CLS_FluctuacionClientes_DAL();
        }
        /// <summary>
        /// Builds a new book description on each call from constants and the field template;
        /// AssemblyName is only passed through to the CLS_BookStructure constructor.
        /// </summary>
        public CLS_BookStructure GetBookStructure(string AssemblyName)
        {
            try
            {

               // get book info
               CLS_BookInfo bookInfo = new CLS_BookInfo();
               bookInfo.Description = "Fluctuacion Cambiaria Quavaria Clientes";
               bookInfo.IsForModule = true;
               bookInfo.Name = BookName;
               // The header table takes the same name as the book, so both values follow BookName
               // if it changes.
               bookInfo.HeaderTableName = BookName;
               bookInfo.IsInternalBook = true;

               //Get Template
               CLS_Template template = new CLS_Template(BookName);
               // The template is described by the book name, not by the longer text given to
               // bookInfo.Description.
               template.Description = BookName; ;
               //Get Field Info
               template.Fields = GetTemplateFieldCollection();
               //Versionando
               template.Version = TemplateVersion;
  
               // Combines the assembly name, book info, book name and template into the returned
               // structure.
               return new CLS_BookStructure(AssemblyName, bookInfo, BookName, template);

            }
            catch (Exception ex)
            {
                // Any failure, including one raised while building the field collection, reaches
                // the caller as a plain Exception whose message starts with "GetBookStructure:"
                // followed by the original message.
                throw new Exception(String.Format("GetBookStructure:  {0}", ex.Message));
            }
        }

        /// <summary>
        /// Returns a new collection on every call, so callers can change it without affecting other
        /// callers. The order of the Add calls sets both the template order and the column order
        /// that BulkIns sends to the data layer.
        /// </summary>
        public CLS_Template_Field_Collection GetTemplateFieldCollection()
        {
            // Each field below is an 'E' section field at Coord_X 5 with width 112 and isMandatory
            // false; only name, type, length, Coord_Y and TabIndex vary.
            CLS_Template_Field_Collection fieldH = new CLS_Template_Field_Collection();
            CLS_Template_Fields field;
            //columnas

            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 5,
                Description = "Deudor",
                Documentation = "",
                FieldName = "Deudor",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 1000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 4
            };
            // TabIndex starts at 4 and grows by 4 per field, so the nth field (counting from 1)
            // has TabIndex 4n.
            fieldH.Add(field);

           
            // Description holds the accented display text, while FieldName is the plain name that
            // BulkIns uses as a column name.
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 30,
                Description = "Asignación",
                Documentation = "",
                FieldName = "Asignacion",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 1000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 8
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 55,
                Description = "TextoCabDocumento",
                Documentation = "",
                FieldName = "TextoCabDocumento",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 4000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 12
            };
            // TextoCabDocumento, Referencia and Texto allow 4000 characters, the longest Length in
            // the template.
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 80,
                Description = "Referencia",
                Documentation = "",
                FieldName = "Referencia",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 4000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 16
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 105,
                Description = "NoDocumento",
                Documentation = "",
                FieldName = "NoDocumento",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 1000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 20
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 130,
                Description = "Clase",
                Documentation = "",
                FieldName = "Clase",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 100,
                Width = 112,
                SectionType = 'E',
                TabIndex = 24
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 155,
                Description = "FechaContab",
                Documentation = "",
                FieldName = "FechaContab",
                FieldType = "FECHA",
                isMandatory = false,
                Length = 100,
                Width = 112,
                SectionType = 'E',
                TabIndex = 28
            };
            // FechaContab is typed FECHA; the template contains only two FECHA fields, this one
            // and Compensacion.
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 180,
                Description = "ClvCT",
                Documentation = "",
                FieldName = "ClvCT",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 100,
                Width = 112,
                SectionType = 'E',
                TabIndex = 32
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 205,
                Description = "Texto",
                Documentation = "",
                FieldName = "Texto",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 4000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 36
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 230,
                Description = "ImpMonedaFuerte",
                Documentation = "",
                FieldName = "ImpMonedaFuerte",
                FieldType = "NUMERO",
                isMandatory = false,
                Length = 1000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 40
            };
            // ImpMonedaFuerte is the first NUMERO field. Each amount field is followed by a TEXTO
            // field for its currency, here MonedaFuerte.
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 255,
                Description = "MonedaFuerte",
                Documentation = "",
                FieldName = "MonedaFuerte",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 100,
                Width = 112,
                SectionType = 'E',
                TabIndex = 44
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 280,
                Description = "ImporteMonedaLocal",
                Documentation = "",
                FieldName = "ImporteMonedaLocal",
                FieldType = "NUMERO",
                isMandatory = false,
                Length = 100,
                Width = 112,
                SectionType = 'E',
                TabIndex = 48
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 305,
                Description = "MonedaLocal",
                Documentation = "",
                FieldName = "MonedaLocal",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 100,
                Width = 112,
                SectionType = 'E',
                TabIndex = 52
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 330,
                Description = "ImporteMonedaDocto",
                Documentation = "",
                FieldName = "ImporteMonedaDocto",
                FieldType = "NUMERO",
                isMandatory = false,
                Length = 1000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 56
            };
            // The document-currency amount (ImporteMonedaDocto) is stored as NUMERO with length
            // 1000, while ImporteMonedaLocal uses length 100.
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 355,
                Description = "MonedaDocto",
                Documentation = "",
                FieldName = "MonedaDocto",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 100,
                Width = 112,
                SectionType = 'E',
                TabIndex = 60
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 380,
                Description = "TipoDeCambioDocto",
                Documentation = "",
                FieldName = "TipoDeCambioDocto",
                FieldType = "NUMERO",
                isMandatory = false,
                Length = 1000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 64
            };
            // TipoDeCambioDocto is a NUMERO field; together with TipoDeCambioCompensacion it gives
            // two exchange-rate values per row.
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 405,
                Description = "DocComp",
                Documentation = "",
                FieldName = "DocComp",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 1000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 68
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 430,
                Description = "Compensacion",
                Documentation = "",
                FieldName = "Compensacion",
                FieldType = "FECHA",
                isMandatory = false,
                Length = 100,
                Width = 112,
                SectionType = 'E',
                TabIndex = 72
            };
            // Compensacion is the second FECHA field in the template.
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 430,
                Description = "TipoDeCambioCompensacion",
                Documentation = "",
                FieldName = "TipoDeCambioCompensacion",
                FieldType = "NUMERO",
                isMandatory = false,
                Length = 100,
                Width = 112,
                SectionType = 'E',
                TabIndex = 76
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 430,
                Description = "CtaMayorPerGan",
                Documentation = "",
                FieldName = "CtaMayorPerGan",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 1000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 80
            };
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 430,
                Description = "DescripCuenta",
                Documentation = "",
                FieldName = "DescripCuenta",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 1000,
                Width = 112,
                SectionType = 'E',
                TabIndex = 84
            };
            // CtaMayorPerGan and DescripCuenta are TEXTO fields of length 1000.
            fieldH.Add(field);

            //columnas
            field = new CLS_Template_Fields
            {
                Coord_X = 5,
                Coord_Y = 380,
                Description = "UsuarioCliente",
                Documentation = "",
                FieldName = "UsuarioClientes",
                FieldType = "TEXTO",
                isMandatory = false,
                Length = 100,
                Width = 112,
                SectionType = 'E',
                TabIndex = 88
            };
            // FieldName "UsuarioClientes" differs from its Description "UsuarioCliente"; the
            // FieldName is the value BulkIns sends as a column name.
            fieldH.Add(field);


            
            // Returns 22 fields, with TabIndex values from 4 to 88.
            return fieldH;
        }
        /// <summary>
        /// Método para obtener Fluctuacions de clientes
        /// </summary>
        /// <returns></returns>
        public DataTable GetFluctuacionProveedores()
        {
            // Despite its name, this calls the data layer's GetFluctuacionClientes and returns
            // that DataTable unchanged.
            return FluctuacionClienteDAL.GetFluctuacionClientes();
        }

        /// <summary>
        /// Método para guardar fluctuacion de clientes
        /// </summary>
        /// <param name="FluctuacionClienteInfo"></param>
        /// <returns></returns>
        public int Save(CLS_FluctuacionClientes_Info FluctuacionClienteInfo)
        {
            // Any exception from the data layer is rethrown as a new Exception that keeps only the
            // original message.
            try
            {
                // A null argument skips both branches and falls through to return 0.
                if (FluctuacionClienteInfo != null)
                {
                    // An Id of 0 means the record is new, and the method returns whatever Insert
                    // returns. Otherwise Update runs and the method returns the existing Id if at
                    // least one row was affected, or 0 if none was. For example, Id 7 with one row
                    // updated returns 7, and with zero rows updated returns 0.
                    if (FluctuacionClienteInfo.Id == 0)
                        return FluctuacionClienteDAL.Insert(FluctuacionClienteInfo);
                    else
                        return FluctuacionClienteDAL.Update(FluctuacionClienteInfo) > 0 ? FluctuacionClienteInfo.Id : 0;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            // Reached only when the argument is null, so 0 also stands for nothing saved.
            return 0;
        }

        /// <summary>
        /// Método para eliminar fluctuacion de clientes
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int Delete(int Id)
        {
            // Returns the data layer's result for the given Id unchanged; no check is made on Id
            // here.
            return FluctuacionClienteDAL.Delete(Id);
        }

        /// <summary>
        /// Builds the target column list from the field template and then replaces matching rows.
        /// The existing records are removed before the new rows are inserted, and both steps
        /// receive the same transaction, so the caller commits or rolls back the delete and the
        /// insert together.
        /// </summary>
        public void BulkIns(DataTable dt, SqlTransaction Transaction)
        {
            // Obtenemos los campos
            CLS_Template_Field_Collection fieldCollection = GetTemplateFieldCollection();
            // The collection is copied into an array sized to its Count, so the loop below sees
            // every template field in Add order.
            CLS_Template_Fields[] Campos = new CLS_Template_Fields[fieldCollection.Count];
            fieldCollection.CopyTo(Campos, 0);
            List<string> lstColumns = new List<string>();
            foreach (var item in Campos)
            {
                // Leaves any template field named CVE_ENC out of the column list.
                if (item.FieldName != "CVE_ENC")
                    lstColumns.Add(item.FieldName);
            }
            // NUM_DOC and USUARIO come after the template names. With the 22 template fields, the
            // list holds 24 names, ending with NUM_DOC and then USUARIO.
            lstColumns.Add("NUM_DOC");
            lstColumns.Add("USUARIO");

            // Must run before the insert below; reversing the order would give the delete a chance
            // to remove the rows just loaded.
            FluctuacionClienteDAL.EliminarRegistrosExistentes(dt, Transaction);
            // Calls the three-argument overload, which passes everything to the data layer's
            // BulkIns.
            BulkIns(dt, lstColumns, Transaction);
        }


      
        /// <summary>
        /// Metodo para cargar los datos temporales en la Base de datos
        /// </summary>
        /// <returns></returns>
        public void BulkIns(DataTable dt, List<string> ColumnsList, SqlTransaction Transaction)
        {
            // The caller supplies both the column list and the transaction; the data layer does
            // the actual load.
            FluctuacionClienteDAL.BulkIns(dt, ColumnsList,Transaction);
        }

        public int GetRecordNumber(SqlTransaction Transaction)
        {
            // Reads the record number inside the caller's transaction, so it can see uncommitted
            // changes made earlier in that transaction.
            return FluctuacionClienteDAL.GetRecordNumber(Transaction);
        }

        public void UpdateCurrentRecordNumber(int NewTotalOfFolios, SqlTransaction Transaction)
        {
            // Writes NewTotalOfFolios through the data layer inside the same transaction used for
            // the load.
            FluctuacionClienteDAL.UpdateCurrentRecordNumber(NewTotalOfFolios, Transaction);
        }

        /// <summary>
        /// Metodo para actualizar el identificador de encabezado
        /// </summary>
        /// <param name="Transaction"></param>
        public void UpdateCVE_ENC(SqlTransaction Transaction)
        {
            // The data layer's UpdateCVE_ENC runs with only the transaction; no other arguments
            // are passed.
            FluctuacionClienteDAL.UpdateCVE_ENC(Transaction);

        }

        #region METODOS GETDATATABLE

        public DataTable GetDataTableSaldoInit(string libmayor, int año)
        {
            // Passes libmayor and the year straight through and returns the data layer's table.
            return FluctuacionClienteDAL.GetDataTableSaldoInit(libmayor, año);
        }
        
        public DataTable GetDataTableSaldo(string libmayor, DateTime fecha, DateTime fecha2, string tc)
        {
            // The two dates and tc are forwarded in the same order to the data layer.
            return FluctuacionClienteDAL.GetDataTableSaldo(libmayor, fecha, fecha2, tc);
        }
        
        
        public DataTable GetDataTableSaldoSinMovimientos(string libmayor, DateTime fecha, DateTime fecha2, string tc, DateTime fechafin)
        {
            // Takes one more date than GetDataTableSaldo, fechafin, which is forwarded as the last
            // argument.
            return FluctuacionClienteDAL.GetDataTableSaldoSinMovimientos(libmayor, fecha, fecha2, tc, fechafin);
        }
        
        public DataTable GetDataTableSaldoFinal(string libmayor, DateTime fecha, DateTime fecha2, string tc)
        {
            // Same parameters as GetDataTableSaldo, but calls the data layer's
            // GetDataTableSaldoFinal.
            return FluctuacionClienteDAL.GetDataTableSaldoFinal(libmayor, fecha, fecha2, tc);

        }


        /// <summary>
        /// Metodo para cargar datatable con las fechas y cuentas
        /// </summary>
        /// <param name="libmayor"></param>
        /// <param name="anio"></param>
        /// <returns></returns>
        public DataTable SelectfechaCuentas(string libmayor, int anio)
        {
            // Returns the data layer's table for the given libmayor and year unchanged.
            return FluctuacionClienteDAL.SelectfechaCuentas(libmayor, anio);
        }
        
        
        public DataTable SelectfechaCuentasInicial(string libmayor, int anio)
        {
            // Forwards to the data layer's SelectfechaCuentasInicial with the same arguments.
            return FluctuacionClienteDAL.SelectfechaCuentasInicial(libmayor, anio);
        }
        
        
        public DataTable SelectfechaCuentaMeses(string libmayor, int anio)
        {
            // Forwards to the data layer method named SelectCuentasmeses, which has a different
            // name from this method.
            return FluctuacionClienteDAL.SelectCuentasmeses(libmayor, anio);
        }
        
        
        public string SelectMesFatante(int anio, int mes)
        {
            // Returns the data layer's string for the given year and month unchanged.
            return FluctuacionClienteDAL.SelectMesFatante(anio, mes);
        }
        #endregion
    }
}
