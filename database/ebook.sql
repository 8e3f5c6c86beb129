-- Internal books of the eBook (CLS_ReportBAL, CLS_SubSet, CLS_Button, CLS_Subset): the reports'
-- queries, the subsets that show them and the buttons of the subsets, in the T-SQL that SQLite
-- also runs. Run after framework.sql.

CREATE TABLE Reportes (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Name NVARCHAR(200) NULL,
    Description NVARCHAR(400) NULL,
    ReportType INT NULL,
    SQLStatement NTEXT NULL,
    ActualizarPorChk BIT NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (11, 'Reportes', 'Reportes', 'Reportes', 1, 0, 1, 'A');

CREATE TABLE Subconjuntos (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Code NVARCHAR(200) NULL,
    Title NVARCHAR(400) NULL,
    SourceType INT NULL,
    SourceId INT NULL,
    AllowNew BIT NULL,
    AllowEdit BIT NULL,
    AllowDelete BIT NULL,
    DisplayEmailButton BIT NULL,
    DisplayExcelButton BIT NULL,
    DisplayPreviewButton BIT NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (12, 'Subconjuntos', 'Subconjuntos', 'Subconjuntos', 1, 0, 1, 'A');

CREATE TABLE Botones (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    IdConfiguracion INT NULL,
    ProgramName NVARCHAR(100) NULL,
    ProgramSectionName NVARCHAR(100) NULL,
    Prompt NVARCHAR(200) NULL,
    Description NVARCHAR(400) NULL,
    MinetraOptionType INT NULL,
    ProcessType INT NULL,
    OptionTypeId NVARCHAR(50) NULL,
    ExeFullPath NVARCHAR(400) NULL,
    ExeParameters NVARCHAR(400) NULL,
    MinetraParameters NVARCHAR(400) NULL,
    Orden INT NULL,
    Enabled BIT NULL,
    IconPath NVARCHAR(400) NULL,
    Icon IMAGE NULL,
    IconUsuario NVARCHAR(50) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (13, 'Botones', 'Botones', 'Botones de los programas', 1, 0, 1, 'A');
