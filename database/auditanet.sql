-- Books of AuditaNET's search and payment screens (ERP payments, groupings, settings, log) and the
-- framework's books they read, in the T-SQL that SQLite also runs. Run after framework.sql, sat.sql and auditanet2.sql.

-- PagosERP: the ERP's payments imported into AuditaNET, one row per paid invoice, with the kind
-- (Tipo C/P) and what the reconciliation found (CLS_PagosERP_BAL, CLS_PagoConciliado_BAL).
CREATE TABLE PagosERP (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Version NVARCHAR(10) NULL,
    RFCEmisor NVARCHAR(20) NULL,
    OrigenComprobante NVARCHAR(1) NULL,
    TipoComprobante NVARCHAR(20) NULL,
    NoDocumentoPago NVARCHAR(50) NULL,
    SeriePago NVARCHAR(50) NULL,
    FolioPago NVARCHAR(50) NULL,
    UUIDPago NVARCHAR(50) NULL,
    ClaveProveedor NVARCHAR(50) NULL,
    RFCProveedor NVARCHAR(20) NULL,
    RazonSocialProveedor NVARCHAR(400) NULL,
    FechaPago DATETIME NULL,
    FormaPago NVARCHAR(10) NULL,
    Moneda NVARCHAR(10) NULL,
    TipoCambio DECIMAL(28, 8) NULL,
    MontoPago DECIMAL(28, 8) NULL,
    FechaRegistro DATETIME NULL,
    SerieFactura NVARCHAR(50) NULL,
    FolioFactura NVARCHAR(50) NULL,
    UUIDFactura NVARCHAR(50) NULL,
    FechaFacturacion DATETIME NULL,
    MonedaDR NVARCHAR(10) NULL,
    TipoCambioDR DECIMAL(28, 8) NULL,
    Parcialidad NVARCHAR(10) NULL,
    ImporteFactura DECIMAL(28, 8) NULL,
    ImportePagado DECIMAL(28, 8) NULL,
    SaldoFactura DECIMAL(28, 8) NULL,
    Departamento NVARCHAR(200) NULL,
    ReferenciaERP NVARCHAR(200) NULL,
    NombreArchivoOrigen NVARCHAR(200) NULL,
    Observaciones NVARCHAR(4000) NULL,
    MetodoPago NVARCHAR(10) NULL,
    Comentarios NVARCHAR(4000) NULL,
    Tipo NVARCHAR(1) NULL,
    ExisteSAT NVARCHAR(20) NULL,
    DatosCorrectos NVARCHAR(2) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'PagosERP', 'PagosERP', 'Pagos del ERP', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- ConfigERP and ConfigERPPlantillas: how ERP payments are checked (CLS_ConfigERP_DAL).
CREATE TABLE ConfigERP (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    DiferenciaCantidades DECIMAL(28, 8) NULL,
    FechaEntradaVigor DATETIME NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'ConfigERP', 'ConfigERP', 'Configuración de pagos del ERP', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- ConfigERPPlantillas: the notice templates by days after the payment.
CREATE TABLE ConfigERPPlantillas (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Nombre NVARCHAR(200) NULL,
    DiasMinimo INT NULL,
    DiasMaximo INT NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'ConfigERPPlantillas', 'ConfigERPPlantillas', 'Plantillas de avisos de pagos del ERP', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- AgrupacionesSAT: the groupings of the CFDI imported from the SAT (CLS_AgrupacionesSAT_BAL).
CREATE TABLE AgrupacionesSAT (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Nombre NVARCHAR(200) NULL,
    Origen NVARCHAR(50) NULL,
    TipoComprobante NVARCHAR(20) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'AgrupacionesSAT', 'AgrupacionesSAT', 'Agrupaciones de comprobantes SAT', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- Agrupaciones: Guardata's groupings of imported CFDI (CLS_AgrupacionesBAL).
CREATE TABLE Agrupaciones (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Nombre NVARCHAR(200) NULL,
    Origen NVARCHAR(50) NULL,
    TipoComprobante NVARCHAR(20) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'Agrupaciones', 'Agrupaciones', 'Agrupaciones de comprobantes', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- ConfiguracionGeneralSAT: AuditaNET's general settings (CLS_GeneralConfig_BAL).
CREATE TABLE ConfiguracionGeneralSAT (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    IDProyEspirit NVARCHAR(50) NULL,
    FormatOutputName NVARCHAR(200) NULL,
    ImportarEspirit BIT NULL,
    MostrarImpuestos BIT NULL,
    MostrarImpuestosDet BIT NULL,
    MostrarImpuestosSum BIT NULL,
    TipoMigracion INT NULL,
    VisualizarResumen BIT NULL,
    LimpiarBitacora BIT NULL,
    DiasAntiguedad INT NULL,
    ImportErrorPath NVARCHAR(400) NULL,
    AutoImmportClient BIT NULL,
    AutoImmportSupplier BIT NULL,
    AutoImportSupplierProduct BIT NULL,
    AutoImmportProduct BIT NULL,
    AutoImmportTrabajador BIT NULL,
    AutoImportTrabajadorProduct BIT NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'ConfiguracionGeneralSAT', 'ConfiguracionGeneralSAT', 'Configuración general de AuditaNET', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- ConfiguracionGeneral: Guardata's general settings (CLS_GeneralConfigBAL).
CREATE TABLE ConfiguracionGeneral (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    IDProyEspirit NVARCHAR(50) NULL,
    ExportNameFormat NVARCHAR(200) NULL,
    ImportarEspirit BIT NULL,
    MostrarImpuestos BIT NULL,
    MostrarImpuestosDet BIT NULL,
    MostrarImpuestosSum BIT NULL,
    TipoMigracion INT NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'ConfiguracionGeneral', 'ConfiguracionGeneral', 'Configuración general de Guardata', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- BitacoraSAT: what the users did to the CFDI imported from the SAT (CLS_Bitacora_BAL).
CREATE TABLE BitacoraSAT (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Proceso NVARCHAR(200) NULL,
    Archivo NVARCHAR(200) NULL,
    Ruta NVARCHAR(200) NULL,
    Registros INT NULL,
    Resultado NVARCHAR(200) NULL,
    Origen NVARCHAR(200) NULL,
    Error NVARCHAR(4000) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'BitacoraSAT', 'BitacoraSAT', 'Bitácora de comprobantes SAT', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- Books of the eBook layer and the Guardata satellite that AuditaNET's screens read (Compania is in
-- auditanet2.sql, Reportes in ebook.sql).

-- ArchivosAdjuntos: files attached to records, in Base64 (CLS_FileAttach).
CREATE TABLE ArchivosAdjuntos (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    FileName NVARCHAR(200) NULL,
    FileData NTEXT NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'ArchivosAdjuntos', 'ArchivosAdjuntos', 'Archivos adjuntos', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- PermisosUsuario: each user's permissions over a satellite, e.g. '110' (CLS_PermissionBAL).
CREATE TABLE PermisosUsuario (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Login NVARCHAR(50) NULL,
    Satelite NVARCHAR(50) NULL,
    Permisos NVARCHAR(50) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'PermisosUsuario', 'PermisosUsuario', 'Permisos de los usuarios sobre los satélites', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- Bitacora: what the users did to the imported CFDI (CLS_BitacoraBAL).
CREATE TABLE Bitacora (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Proceso NVARCHAR(200) NULL,
    Archivo NVARCHAR(200) NULL,
    Ruta NVARCHAR(200) NULL,
    Registros INT NULL,
    Resultado NVARCHAR(200) NULL,
    Origen NVARCHAR(200) NULL,
    Error NVARCHAR(4000) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'Bitacora', 'Bitacora', 'Bitácora de comprobantes importados', 1, 0, 1, 'A' FROM dbCONF_BLOQ;

-- QRCodes: the QR text of the CFDI a report prints, by process and record (CLS_QRCodeBAL).
CREATE TABLE QRCodes (
    Proceso INT NOT NULL,
    Id INT NOT NULL,
    Codigo NVARCHAR(400) NULL
);
