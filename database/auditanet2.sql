-- Books of AuditaNET's IVA, project-status, ERP payment-result, Article 69 and SAT-reconciliation
-- screens, in the T-SQL that SQLite also runs. Run after framework.sql and sat.sql.

-- Compania: the project's company (CLS_CompaniaBAL).
CREATE TABLE Compania (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Rfc NVARCHAR(20) NULL,
    RazonSocial NVARCHAR(400) NULL,
    NombreComercial NVARCHAR(400) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'Compania', 'Compania', 'Compañía del proyecto', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- Aud_FielTemporal: the company's e.firma (CLS_FielTemporal_DAL).
CREATE TABLE Aud_FielTemporal (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    RFC NVARCHAR(20) NULL,
    RutaCertificado NVARCHAR(400) NULL,
    RutaKey NVARCHAR(400) NULL,
    ClavePrivada NVARCHAR(400) NULL,
    ValidoDe DATETIME NULL,
    ValidoHasta DATETIME NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'Aud_FielTemporal', 'Aud_FielTemporal', 'e.firma de la empresa', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- Articulo69 and Articulo69B: the company's RFCs found in the SAT's lists (CLS_Articulo69_DAL).
CREATE TABLE Articulo69 (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    RFC NVARCHAR(20) NULL,
    RazonSocial NVARCHAR(400) NULL,
    Tipo NVARCHAR(100) NULL,
    Message NVARCHAR(400) NULL,
    Persona NVARCHAR(50) NULL,
    FechaInicial DATETIME NULL,
    FechaPublicacion DATETIME NULL,
    FechaListaSAT DATETIME NULL,
    FechaActualizacionLista DATETIME NULL,
    IsArticulo69 BIT NULL,
    EstatusInvestigacion NVARCHAR(100) NULL,
    Origen NVARCHAR(50) NULL,
    FechaVerificacion DATETIME NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'Articulo69', 'Articulo69', 'RFC en la lista del artículo 69', 1, 0, 1, 'A' FROM dbCONF_BLOQ;
CREATE TABLE Articulo69B (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    RFC NVARCHAR(20) NULL,
    RazonSocial NVARCHAR(400) NULL,
    Tipo NVARCHAR(100) NULL,
    InfoSATpresunto NVARCHAR(400) NULL,
    InfoDOFpresunto NVARCHAR(400) NULL,
    InfoDesvirtuaron NVARCHAR(400) NULL,
    InfoDefinitivo NVARCHAR(400) NULL,
    FechaSATpresunto DATETIME NULL,
    FechaDOFpresunto DATETIME NULL,
    FechaSATdesvirtuaron DATETIME NULL,
    FechaDOFdesvirtuaron DATETIME NULL,
    FechaSATdefinitivo DATETIME NULL,
    FechaDOFdefinitivo DATETIME NULL,
    FechaListaSAT DATETIME NULL,
    FechaActualizacionLista DATETIME NULL,
    IsArticulo69 BIT NULL,
    EstatusInvestigacion NVARCHAR(100) NULL,
    Origen NVARCHAR(50) NULL,
    FechaVerificacion DATETIME NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'Articulo69B', 'Articulo69B', 'RFC en la lista del artículo 69-B', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- HistorialEstatusArticulo69: the changes of investigation status (CLS_HistorialEstatusInvestigacionArticulo69BAL).
CREATE TABLE HistorialEstatusArticulo69 (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    RFC NVARCHAR(20) NULL,
    Estatus NVARCHAR(100) NULL,
    Tipo NVARCHAR(100) NULL,
    Comentarios NVARCHAR(4000) NULL,
    FechaModificacionEstatus DATETIME NULL,
    Origen NVARCHAR(50) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'HistorialEstatusArticulo69', 'HistorialEstatusArticulo69', 'Historial de estatus de investigación', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- The central store of the project-status report (CLS_EstatusProyectos_BAL): its summary rows,
-- the companies' warnings and each module's counts.
CREATE TABLE ESTATUSPROYECTOSGENERAL (
    BD NVARCHAR(200) NULL, BDNAME NVARCHAR(200) NULL, BDNAME1 NVARCHAR(200) NULL, RFC NVARCHAR(20) NULL, RAZONSOCIAL NVARCHAR(400) NULL,
    CORREO NVARCHAR(50) NULL, FIELVigencia NVARCHAR(50) NULL, CSDVigencia NVARCHAR(50) NULL, AUDITANET NVARCHAR(50) NULL, GUARDATA NVARCHAR(50) NULL,
    ARTICULO69 NVARCHAR(50) NULL, ARTICULO69B NVARCHAR(50) NULL, CANCELANET NVARCHAR(50) NULL, CONTANET NVARCHAR(50) NULL,
    PagosErpProveedor NVARCHAR(50) NULL, PagosErpCliente NVARCHAR(50) NULL
);
CREATE TABLE PROYECTOSDETALLES (NOMBREBD NVARCHAR(200) NULL, CveProyecto NVARCHAR(50) NULL, Proyecto NVARCHAR(200) NULL, Mensajes NVARCHAR(4000) NULL);
CREATE TABLE AUDITANETESTATUS (Empresa NVARCHAR(200) NULL, ANIO INT NULL, MES INT NULL, Estatus NVARCHAR(20) NULL, CANTIDAD INT NULL, ORIGENSAT NVARCHAR(50) NULL, TIPOCOMPROBANTESAT NVARCHAR(20) NULL);
CREATE TABLE GUARDATAESTATUS (Empresa NVARCHAR(200) NULL, ANIO INT NULL, MES INT NULL, Estatus NVARCHAR(20) NULL, CANTIDAD INT NULL, ORIGEN NVARCHAR(50) NULL, TIPOCOMPROBANTE NVARCHAR(20) NULL);
CREATE TABLE PAGOSPROVEEDORESESTATUS (RFCEMPRESA NVARCHAR(20) NULL, ANIO INT NULL, MES INT NULL, CANTIDAD INT NULL, SEMAFORO NVARCHAR(50) NULL);
CREATE TABLE PAGOSCLIENTESESTATUS (RFCEMPRESA NVARCHAR(20) NULL, ANIO INT NULL, MES INT NULL, CANTIDAD INT NULL, SEMAFORO NVARCHAR(50) NULL);
CREATE TABLE CANCELANETESTATUS (RFCReceptor NVARCHAR(20) NULL, ANIO INT NULL, MES INT NULL, CANTIDAD INT NULL, ESTATUS NVARCHAR(50) NULL);
CREATE TABLE CONTANETESTATUS (RFCContribuyente NVARCHAR(20) NULL, ANIO INT NULL, MES INT NULL, CANTIDAD INT NULL);

-- The stores the SAT-reconciliation check counts (CLS_dbMetadatos_DAL): the SAT's daily counts,
-- the metadata downloaded from its web service, and the books of imported metadata.
CREATE TABLE CFDIDiario (RFC NVARCHAR(20) NULL, Fecha DATETIME NULL, Tipo NVARCHAR(20) NULL, Cantidad INT NULL);
CREATE TABLE dbMetadatos (
    Uuid NVARCHAR(50) NULL, RfcEmisor NVARCHAR(20) NULL, NombreEmisor NVARCHAR(400) NULL, RfcReceptor NVARCHAR(20) NULL, NombreReceptor NVARCHAR(400) NULL,
    FechaEmision DATETIME NULL, Monto DECIMAL(28, 8) NULL, EfectoComprobante NVARCHAR(5) NULL, Estatus NVARCHAR(5) NULL, FechaCancelacion DATETIME NULL
);
CREATE TABLE gMetadatosSAT (
    NUM_DOC INT NOT NULL PRIMARY KEY, CVE_BLOQ INT NULL, USUARIO NVARCHAR(50) NULL,
    Uuid NVARCHAR(50) NULL, RfcEmisor NVARCHAR(20) NULL, NombreEmisor NVARCHAR(400) NULL, RfcReceptor NVARCHAR(20) NULL, NombreReceptor NVARCHAR(400) NULL,
    FechaEmision DATETIME NULL, Monto DECIMAL(28, 8) NULL, EfectoComprobante NVARCHAR(5) NULL, Estatus NVARCHAR(5) NULL, FechaCancelacion DATETIME NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'gMetadatosSAT', 'gMetadatosSAT', 'Metadatos del servicio web del SAT', 1, 0, 1, 'A' FROM dbCONF_BLOQ;
CREATE TABLE gPHPMetadatosSAT (
    NUM_DOC INT NOT NULL PRIMARY KEY, CVE_BLOQ INT NULL, USUARIO NVARCHAR(50) NULL,
    Uuid NVARCHAR(50) NULL, RfcEmisor NVARCHAR(20) NULL, NombreEmisor NVARCHAR(400) NULL, RfcReceptor NVARCHAR(20) NULL, NombreReceptor NVARCHAR(400) NULL,
    FechaEmision DATETIME NULL, Monto DECIMAL(28, 8) NULL, EfectoComprobante NVARCHAR(5) NULL, Estatus NVARCHAR(5) NULL, FechaCancelacion DATETIME NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'gPHPMetadatosSAT', 'gPHPMetadatosSAT', 'Metadatos del portal del SAT', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- The IVA screens' data: the IVA of each CFDI as the calculation stores it (CLS_IVA_DAL), the
-- grid layout of the detail per CFDI, the stored dashboards and the months.
CREATE TABLE IVA_DetalleCFDI (
    ANIO INT NULL, MES INT NULL, ID_MAESTRA INT NULL, UUID NVARCHAR(50) NULL, FECHA DATETIME NULL, RFC_EMISOR NVARCHAR(20) NULL, RFC_RECEPTOR NVARCHAR(20) NULL,
    CFDI_ORIGEN NVARCHAR(50) NULL, CFDI_TIPO NVARCHAR(20) NULL, CFDI_ASPECTO NVARCHAR(20) NULL,
    IVA_IMPUESTO_16 DECIMAL(28, 8) NULL, IVA_IMPUESTO_8 DECIMAL(28, 8) NULL, IVA_RETENIDO DECIMAL(28, 8) NULL
);
CREATE TABLE IVA_EstructuraDetalleCFDI (
    ORDEN INT NOT NULL, FIELD_NAME NVARCHAR(50) NOT NULL, DISPLAY_NAME NVARCHAR(100) NULL, VISIBLE NVARCHAR(5) NOT NULL, _INDEX NVARCHAR(5) NULL,
    SUMMARY_FIELD_NAME NVARCHAR(50) NULL, SUMMARY_FORMAT_STRING NVARCHAR(50) NULL, SUMMARY_TYPE NVARCHAR(20) NULL, FIELD_TYPE NVARCHAR(20) NULL,
    FORMAT_STRING NVARCHAR(50) NULL, GROUP_INDEX NVARCHAR(5) NULL, GROUP_ALLOW_SUMMARY NVARCHAR(5) NULL
);
INSERT INTO IVA_EstructuraDetalleCFDI VALUES
    (1, 'CFDI_ASPECTO', 'Aspecto', 'true', '0', NULL, NULL, NULL, NULL, NULL, '0', NULL),
    (2, 'FECHA', 'Fecha', 'true', '1', NULL, NULL, NULL, 'DateTime', 'dd/MM/yyyy', NULL, NULL),
    (3, 'UUID', 'UUID', 'true', '2', 'UUID', '{0:n0} CFDI', 'Count', NULL, NULL, NULL, NULL),
    (4, 'CFDI_ORIGEN', 'Origen', 'true', '3', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (5, 'CFDI_TIPO', 'Tipo', 'true', '4', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (6, 'RFC_EMISOR', 'RFC emisor', 'true', '5', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (7, 'RFC_RECEPTOR', 'RFC receptor', 'true', '6', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (8, 'IVA_IMPUESTO_16', 'IVA 16%', 'true', '7', 'IVA_IMPUESTO_16', '{0:c2}', 'Sum', 'Numeric', 'c2', NULL, 'true'),
    (9, 'IVA_IMPUESTO_8', 'IVA 8%', 'true', '8', 'IVA_IMPUESTO_8', '{0:c2}', 'Sum', 'Numeric', 'c2', NULL, 'true'),
    (10, 'IVA_RETENIDO', 'IVA retenido', 'true', '9', 'IVA_RETENIDO', '{0:c2}', 'Sum', 'Numeric', 'c2', NULL, 'true'),
    (11, 'ID_MAESTRA', 'Registro', 'false', NULL, NULL, NULL, NULL, 'Numeric', NULL, NULL, NULL);
CREATE TABLE Dashboards (NUM_DOC INT NOT NULL PRIMARY KEY, CVE_BLOQ INT NULL, USUARIO NVARCHAR(50) NULL, Nombre NVARCHAR(200) NULL, Xml NTEXT NULL);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'Dashboards', 'Dashboards', 'Dashboards', 3, 0, 1, 'A' FROM dbCONF_BLOQ;
INSERT INTO Dashboards (NUM_DOC, Nombre, Xml) VALUES
    (1, 'Dashboard_IVA_Calculo_Resumen_Mensual_Group', '<Dashboard><Title Text="Cálculo del IVA: resumen mensual" /><DataSources><SqlDataSource Name="IVA mensual" ComponentName="dashboardSqlDataSource1" /></DataSources><Items><Grid ComponentName="gridDashboardItem1" DataSource="dashboardSqlDataSource1" /></Items></Dashboard>'),
    (2, 'Dashboard_IVA_Calculo_Detalle_Impuestos_Group', '<Dashboard><Title Text="Cálculo del IVA: detalle por impuesto" /><DataSources><SqlDataSource Name="IVA por impuesto" ComponentName="dashboardSqlDataSource1" /></DataSources><Items><Grid ComponentName="gridDashboardItem1" DataSource="dashboardSqlDataSource1" /></Items></Dashboard>');
CREATE TABLE Meses (NUM_DOC INT NOT NULL PRIMARY KEY, CVE_BLOQ INT NULL, USUARIO NVARCHAR(50) NULL, NumeroMes INT NULL, NombreMes NVARCHAR(20) NULL);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'Meses', 'Meses', 'Meses', 13, 0, 1, 'A' FROM dbCONF_BLOQ;
INSERT INTO Meses (NUM_DOC, NumeroMes, NombreMes) VALUES (1, 1, 'Enero'), (2, 2, 'Febrero'), (3, 3, 'Marzo'), (4, 4, 'Abril'), (5, 5, 'Mayo'), (6, 6, 'Junio'),
    (7, 7, 'Julio'), (8, 8, 'Agosto'), (9, 9, 'Septiembre'), (10, 10, 'Octubre'), (11, 11, 'Noviembre'), (12, 12, 'Diciembre');

-- ConciliacionManualREP: the forcing of ERP payments' reconciliation and its taking back (CLS_ConciliacionManualREP_BAL).
CREATE TABLE ConciliacionManualREP (
    NUM_DOC INT NOT NULL PRIMARY KEY, CVE_BLOQ INT NULL, USUARIO NVARCHAR(50) NULL,
    NoDocumentoPago NVARCHAR(50) NULL, UUID NVARCHAR(50) NULL, Accion NVARCHAR(20) NULL, Descripcion NVARCHAR(4000) NULL,
    MensajeAnterior NVARCHAR(4000) NULL, ErrorAnterior NVARCHAR(4000) NULL, Fecha DATETIME NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'ConciliacionManualREP', 'ConciliacionManualREP', 'Conciliación manual de complementos de pago', 1, 0, 1, 'A' FROM dbCONF_BLOQ;
