-- Tables of the framework (sign-in, book master, SMTP account, e-mail templates), in the T-SQL
-- that SQLite also runs, so that the same script serves Microsoft SQL Server and the SQL Server
-- stand-in of stubs/SqlServer.

-- Users of the satellites (CLS_USUARIO).
CREATE TABLE Usuarios (
    Id INT NOT NULL PRIMARY KEY,
    Login NVARCHAR(50) NOT NULL,
    Password NVARCHAR(100) NOT NULL,
    Nombre NVARCHAR(200) NULL,
    Iniciales NVARCHAR(10) NULL,
    Activo BIT NOT NULL DEFAULT 1
);

-- Book master (CLS_MAESTRA, CLS_Book): one row per book, its header table and its last folio.
CREATE TABLE dbCONF_BLOQ (
    CVE_BLOQ INT NOT NULL PRIMARY KEY,
    NOM_BLOQ NVARCHAR(200) NOT NULL,
    DES_BLOQ NVARCHAR(200) NOT NULL,
    DESCRIPCION NVARCHAR(400) NULL,
    ENSAMBLADO NVARCHAR(200) NULL,
    VERSION NVARCHAR(50) NULL,
    FOL_ACT INT NOT NULL DEFAULT 0,
    IS_MODULE BIT NOT NULL DEFAULT 0,
    IS_INTERNAL BIT NOT NULL DEFAULT 0,
    ESTATUS CHAR(1) NOT NULL DEFAULT 'A'
);

-- SMTP account of the project (CLS_ClientConfiguration).
CREATE TABLE EstuderConfiguracion (
    SmtpServer NVARCHAR(200) NULL,
    SmtpPort INT NULL,
    SmtpLogin NVARCHAR(200) NULL,
    SmtpPass NVARCHAR(200) NULL,
    SmtpSSL BIT NULL
);

-- Default book PlantillasCorreo: e-mail templates (CLS_EmailTemplate).
CREATE TABLE PlantillasCorreo (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Nombre NVARCHAR(200) NULL,
    Asunto NVARCHAR(400) NULL,
    Cuerpo NVARCHAR(4000) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (1, 'PlantillasCorreo', 'PlantillasCorreo', 'Plantillas de correo', 0, 0, 1, 'A');

-- Default and internal books of the eBook layer and the Guardata satellite that AuditaNET's screens read.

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
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'Compania', 'Compania', 'Compañía del proyecto', 0, 0, 1, 'A' FROM dbCONF_BLOQ;

-- Reportes: the report catalogue, each report's file in Base64 (CLS_ReportBAL).
CREATE TABLE Reportes (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Nombre NVARCHAR(200) NULL,
    Archivo NVARCHAR(200) NULL,
    Contenido NTEXT NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'Reportes', 'Reportes', 'Catálogo de reportes', 0, 0, 1, 'A' FROM dbCONF_BLOQ;

-- ArchivosAdjuntos: files attached to records, in Base64 (CLS_FileAttach).
CREATE TABLE ArchivosAdjuntos (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    FileName NVARCHAR(200) NULL,
    FileData NTEXT NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'ArchivosAdjuntos', 'ArchivosAdjuntos', 'Archivos adjuntos', 0, 0, 1, 'A' FROM dbCONF_BLOQ;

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
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'PermisosUsuario', 'PermisosUsuario', 'Permisos de los usuarios sobre los satélites', 0, 0, 1, 'A' FROM dbCONF_BLOQ;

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
SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1, 'Bitacora', 'Bitacora', 'Bitácora de comprobantes importados', 0, 0, 1, 'A' FROM dbCONF_BLOQ;

-- QRCodes: the QR text of the CFDI a report prints, by process and record (CLS_QRCodeBAL).
CREATE TABLE QRCodes (
    Proceso INT NOT NULL,
    Id INT NOT NULL,
    Codigo NVARCHAR(400) NULL
);
