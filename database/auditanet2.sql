-- Books of AuditaNET's screens (IVA, project status, ERP payments, Article 69, SAT reconciliation),
-- in the T-SQL that SQLite also runs. Run after framework.sql and sat.sql.

-- Default book Compania: the company of the project (CLS_CompaniaBAL).
CREATE TABLE Compania (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Rfc NVARCHAR(20) NULL,
    RazonSocial NVARCHAR(400) NULL,
    NombreComercial NVARCHAR(400) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (301, 'Compania', 'Compania', 'Datos de la empresa', 0, 0, 1, 'A');
