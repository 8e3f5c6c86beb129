-- JaldeTec's own books (see framework.sql for the book master dbCONF_BLOQ): the groups of the
-- Excel export and their projects, and the folders of the special reports (record 1).

CREATE TABLE GrupoExportExcel (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Name NVARCHAR(200) NULL,
    Description NVARCHAR(400) NULL,
    Email NVARCHAR(400) NULL,
    StorageDirectory NVARCHAR(400) NULL,
    IsCompressfile BIT NULL,
    IdTempleteEmail INT NULL,
    Process NVARCHAR(20) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (101, 'GrupoExportExcel', 'GrupoExportExcel', 'Grupos de exportación a Excel', 1, 1, 1, 'A');

CREATE TABLE ProyectosExportExcel (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Nombre NVARCHAR(200) NULL,
    IdGrupo INT NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (102, 'ProyectosExportExcel', 'ProyectosExportExcel', 'Proyectos de los grupos de exportación', 1, 1, 1, 'A');

CREATE TABLE QUAVARIAConfigReportesEspeciales (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    DirEntrada NVARCHAR(400) NULL,
    DirSalida NVARCHAR(400) NULL,
    DirSalidaPago NVARCHAR(400) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (103, 'QUAVARIAConfigReportesEspeciales', 'QUAVARIAConfigReportesEspeciales', 'Carpetas de los reportes especiales', 1, 1, 1, 'A');
