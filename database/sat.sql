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

-- gMaestra: Guardata's book of imported CFDI (CLS_gMaestraBAL), the columns of gMaestraSAT
-- without the suffix, read by the advanced search in Guardata's mode (ANRW 0).
CREATE TABLE gMaestra (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUID NVARCHAR(100) NULL,
    Folio NVARCHAR(100) NULL,
    FechaFacturacion DATETIME NULL,
    FechaTimbrado DATETIME NULL,
    TipoComprobante NVARCHAR(20) NULL,
    Origen NVARCHAR(50) NULL,
    RFCEmisor NVARCHAR(20) NULL,
    RazonSocialEmisor NVARCHAR(400) NULL,
    RFCReceptor NVARCHAR(20) NULL,
    RazonSocialReceptor NVARCHAR(400) NULL,
    MetodoDePago NVARCHAR(20) NULL,
    Moneda NVARCHAR(10) NULL,
    TipoCambio DECIMAL(28, 8) NULL,
    Subtotal DECIMAL(28, 8) NULL,
    Descuento DECIMAL(28, 8) NULL,
    Total DECIMAL(28, 8) NULL,
    Cancelado BIT NULL,
    Serie NVARCHAR(100) NULL,
    Version NVARCHAR(10) NULL,
    XML NTEXT NULL,
    Estatus NVARCHAR(50) NULL,
    FechaIni NVARCHAR(50) NULL,
    FechaUlt NVARCHAR(50) NULL,
    IsValid BIT NULL,
    Informacion NVARCHAR(4000) NULL,
    IdPDF INT NULL,
    AgrupacionID INT NULL,
    PeriodicidadPago NVARCHAR(50) NULL,
    TipoNomina NVARCHAR(50) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (207, 'gMaestra', 'gMaestra', 'Comprobantes importados de Guardata', 1, 1, 1, 'A');

-- The invoices' headers and lines, payment complements and withholdings, as the reports of
-- DrataNo's invoice details (xGRC130010), JaldeTec's special reports and AuditaNET's procedures
-- read them. UUID is the UUID of the CFDI the record comes from (the payment's, in the payment
-- books). A header keeps its CFDI's record of gMaestraSAT (IdgMaestraSAT), its issuer and
-- receiver (node name + attribute + SAT: ReceptorUsoCFDISAT…); a line its header (IdComprobanteSAT).
CREATE TABLE gComprobanteSATENC (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUID NVARCHAR(100) NULL,
    IdgMaestraSAT INT NULL,
    SerieSAT NVARCHAR(100) NULL,
    FolioSAT NVARCHAR(100) NULL,
    FechaSAT DATETIME NULL,
    MonedaSAT NVARCHAR(10) NULL,
    TotalSAT DECIMAL(28, 8) NULL,
    MetodoPagoSAT NVARCHAR(10) NULL,
    EmisorRfcSAT NVARCHAR(20) NULL,
    EmisorNombreSAT NVARCHAR(400) NULL,
    EmisorRegimenFiscalSAT NVARCHAR(10) NULL,
    ReceptorRfcSAT NVARCHAR(20) NULL,
    ReceptorNombreSAT NVARCHAR(400) NULL,
    ReceptorRegimenFiscalReceptorSAT NVARCHAR(10) NULL,
    ReceptorUsoCFDISAT NVARCHAR(10) NULL
);
CREATE TABLE gComprobanteSATDET (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUID NVARCHAR(100) NULL,
    IdComprobanteSAT INT NULL,
    ClaveProdServSAT NVARCHAR(20) NULL,
    DescripcionSAT NVARCHAR(1000) NULL,
    CantidadSAT DECIMAL(28, 8) NULL,
    ValorUnitarioSAT DECIMAL(28, 8) NULL,
    ImporteSAT DECIMAL(28, 8) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DES_DET, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (202, 'gComprobanteSATENC', 'gComprobanteSATENC', 'gComprobanteSATDET', 'Comprobantes del SAT y sus conceptos', 1, 1, 1, 'A');

-- A payment of a payment complement and the documents it pays (IdDocumentoSAT: the paid invoice's
-- UUID); OperacionIdSAT is the record of gMaestraSAT of the complement, IdPagoSAT a document's payment.
CREATE TABLE ComplementosPagosPagoSAT (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUID NVARCHAR(100) NULL,
    OperacionIdSAT INT NULL,
    FechaPagoSAT DATETIME NULL,
    MonedaPSAT NVARCHAR(10) NULL,
    MontoSAT DECIMAL(28, 8) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (203, 'ComplementosPagosPagoSAT', 'ComplementosPagosPagoSAT', 'Pagos de los complementos de pago', 1, 1, 1, 'A');

CREATE TABLE ComplementosPagosDoctoRelacionadoSAT (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUID NVARCHAR(100) NULL,
    OperacionIdSAT INT NULL,
    IdPagoSAT INT NULL,
    IdDocumentoSAT NVARCHAR(100) NULL,
    SerieSAT NVARCHAR(100) NULL,
    FolioSAT NVARCHAR(100) NULL,
    MonedaDRSAT NVARCHAR(10) NULL,
    EquivalenciaDRSAT DECIMAL(28, 8) NULL,
    NumParcialidadSAT INT NULL,
    ImpPagadoSAT DECIMAL(28, 8) NULL,
    ImpSaldoInsolutoSAT DECIMAL(28, 8) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (204, 'ComplementosPagosDoctoRelacionadoSAT', 'ComplementosPagosDoctoRelacionadoSAT', 'Documentos relacionados de los pagos', 1, 1, 1, 'A');

-- A tax withheld by a CFDI (Impuesto: 001 ISR, 002 IVA, 003 IEPS); IdComprobante is its header
-- in gComprobanteSATENC.
CREATE TABLE Aud_ImpuestosRetenciones (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUID NVARCHAR(100) NULL,
    IdComprobante INT NULL,
    Impuesto NVARCHAR(10) NULL,
    Importe DECIMAL(28, 8) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (205, 'Aud_ImpuestosRetenciones', 'Aud_ImpuestosRetenciones', 'Impuestos retenidos de los comprobantes', 1, 1, 1, 'A');

-- The CFDI that each CFDI relates (UUIDMaestra: the relating one's UUID) and the kind of relation.
CREATE TABLE UUIDRelacionadoCFDISAT (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    UUIDMaestra NVARCHAR(100) NULL,
    UUIDRelacionado NVARCHAR(100) NULL,
    TipoRelacion NVARCHAR(10) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (206, 'UUIDRelacionadoCFDISAT', 'UUIDRelacionadoCFDISAT', 'CFDI relacionados de los comprobantes', 1, 1, 1, 'A');
