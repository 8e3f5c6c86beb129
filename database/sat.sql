-- Books of the invoices that AuditaNET imports from the SAT, read by JaldeTec's reports and Excel
-- export, in the T-SQL that SQLite also runs. Run after framework.sql.

-- gMaestraSAT: one record per CFDI (its UUID, parties, amounts, origin and status, its text, the
-- grouping it belongs to and its status at the SAT).
CREATE TABLE gMaestraSAT (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUIDSAT NVARCHAR(100) NULL,
    FolioSAT NVARCHAR(100) NULL,
    FechaFacturacionSAT DATETIME NULL,
    FechaTimbradoSAT DATETIME NULL,
    TipoComprobanteSAT NVARCHAR(20) NULL,
    OrigenSAT NVARCHAR(50) NULL,
    RFCEmisorSAT NVARCHAR(20) NULL,
    RazonSocialEmisorSAT NVARCHAR(400) NULL,
    RFCReceptorSAT NVARCHAR(20) NULL,
    RazonSocialReceptorSAT NVARCHAR(400) NULL,
    MetodoDePagoSAT NVARCHAR(20) NULL,
    FormaDePagoSAT NVARCHAR(20) NULL,
    MonedaSAT NVARCHAR(10) NULL,
    TipoCambioSAT DECIMAL(28, 8) NULL,
    SubtotalSAT DECIMAL(28, 8) NULL,
    DescuentoSAT DECIMAL(28, 8) NULL,
    IvaSAT DECIMAL(28, 8) NULL,
    Iva8SAT DECIMAL(28, 8) NULL,
    IvaRetenidoSAT DECIMAL(28, 8) NULL,
    TotalSAT DECIMAL(28, 8) NULL,
    CanceladoSAT BIT NULL,
    SerieSAT NVARCHAR(100) NULL,
    VersionSAT NVARCHAR(10) NULL,
    XMLSAT NTEXT NULL,
    EstatusSAT NVARCHAR(50) NULL,
    FechaIniSAT NVARCHAR(50) NULL,
    FechaUltSAT NVARCHAR(50) NULL,
    IsValidSAT BIT NULL,
    InformacionSAT NVARCHAR(4000) NULL,
    IdPDFSAT INT NULL,
    AgrupacionIDSAT INT NULL,
    PeriodicidadPagoSAT NVARCHAR(50) NULL,
    TipoNominaSAT NVARCHAR(50) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (201, 'gMaestraSAT', 'gMaestraSAT', 'Comprobantes importados del SAT', 1, 1, 1, 'A');

-- The invoices' headers and lines, payment complements and withholdings, as the reports of
-- DrataNo's invoice details (xGRC130010) name them; only the UUID is kept here.
CREATE TABLE gComprobanteSATENC (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUID NVARCHAR(100) NULL
);
CREATE TABLE gComprobanteSATDET (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUID NVARCHAR(100) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DES_DET, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (202, 'gComprobanteSATENC', 'gComprobanteSATENC', 'gComprobanteSATDET', 'Comprobantes del SAT y sus conceptos', 1, 1, 1, 'A');

CREATE TABLE ComplementosPagosPagoSAT (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUID NVARCHAR(100) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (203, 'ComplementosPagosPagoSAT', 'ComplementosPagosPagoSAT', 'Pagos de los complementos de pago', 1, 1, 1, 'A');

CREATE TABLE ComplementosPagosDoctoRelacionadoSAT (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUID NVARCHAR(100) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (204, 'ComplementosPagosDoctoRelacionadoSAT', 'ComplementosPagosDoctoRelacionadoSAT', 'Documentos relacionados de los pagos', 1, 1, 1, 'A');

CREATE TABLE Aud_ImpuestosRetenciones (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUID NVARCHAR(100) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (205, 'Aud_ImpuestosRetenciones', 'Aud_ImpuestosRetenciones', 'Impuestos retenidos de los comprobantes', 1, 1, 1, 'A');
