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

-- Book master (CLS_MAESTRA, CLS_Book): one row per book, its header table and its next folio.
CREATE TABLE dbCONF_BLOQ (
    CVE_BLOQ INT NOT NULL PRIMARY KEY,
    NOM_BLOQ NVARCHAR(200) NOT NULL,
    DES_BLOQ NVARCHAR(200) NOT NULL,
    DES_DET NVARCHAR(200) NULL,
    DESCRIPCION NVARCHAR(400) NULL,
    ENSAMBLADO NVARCHAR(200) NULL,
    VERSION NVARCHAR(50) NULL,
    FOL_ACT INT NOT NULL DEFAULT 1,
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
VALUES (1, 'PlantillasCorreo', 'PlantillasCorreo', 'Plantillas de correo', 1, 0, 1, 'A');
