-- DrataNo's books and tables, in the T-SQL that SQLite also runs. Run after framework.sql.

-- Book ConfigBusquedaAvanzada_Gr: the RFC catalogue (xGRC110010).
CREATE TABLE ConfigBusquedaAvanzada_Gr (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    RFC NVARCHAR(20) NULL,
    RAZONSOCIAL NVARCHAR(400) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (301, 'ConfigBusquedaAvanzada_Gr', 'ConfigBusquedaAvanzada_Gr', 'Catálogo de RFCs', 1, 1, 1, 'A');

-- Operation types of the RFCs (xGRC100010), as the screen itself creates the table.
CREATE TABLE TipoOperacionQuavaria (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    Nombre NVARCHAR(400) NULL,
    CorreoElectronico NVARCHAR(400) NULL,
    RFC NVARCHAR(400) NULL,
    Clasificacion NVARCHAR(400) NULL,
    clavesociedad NVARCHAR(400) NULL
);

-- Ledger accounts and daily exchange rates (xGRC350010), as the screen itself creates them.
CREATE TABLE CuentasContablesQuavaria (
    NombreCuenta NVARCHAR(255) NULL,
    CuentaContable INT NULL
);
CREATE TABLE tipos_de_cambios_quavaria (
    fecha DATE NOT NULL,
    valor DECIMAL(10, 4) NOT NULL
);

-- Book FluctuacionCambiariaQuavariaCuentasMayor: the general-ledger movements (bulk loaded;
-- NUM_DOC is then taken from CVE_ENC).
CREATE TABLE FluctuacionCambiariaQuavariaCuentasMayor (
    CVE_ENC INT IDENTITY(1,1),
    NUM_DOC INT NULL,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    LibrMay NVARCHAR(50) NULL,
    Asign NVARCHAR(100) NULL,
    TxtCabDoc NVARCHAR(400) NULL,
    Referencia NVARCHAR(100) NULL,
    NoDoc NVARCHAR(50) NULL,
    Clase NVARCHAR(20) NULL,
    FechaDoc DATETIME NULL,
    CT NVARCHAR(20) NULL,
    ImporteEnML FLOAT NULL,
    ImporteEnMD FLOAT NULL,
    TpCambio NVARCHAR(50) NULL,
    Mon NVARCHAR(10) NULL,
    DocComp NVARCHAR(50) NULL,
    CtaCP NVARCHAR(50) NULL,
    UsuarioFluc NVARCHAR(50) NULL,
    TCDic NVARCHAR(50) NULL,
    ImporteMN FLOAT NULL,
    EfectoPorDev FLOAT NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (302, 'FluctuacionCambiariaQuavariaCuentasMayor', 'FluctuacionCambiariaQuavariaCuentasMayor', 'Movimientos de las cuentas de mayor', 1, 1, 1, 'A');

-- Books FluctuacionCambiariaClientes and FluctuacionCambiariaProveedores: the open items of
-- clients and suppliers, the fields of the templates of 003's CLS_FluctuacionClientes_BAL and
-- CLS_FluctuacionProveedores_BAL.
CREATE TABLE FluctuacionCambiariaClientes (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Deudor NVARCHAR(50) NULL,
    Asignacion NVARCHAR(100) NULL,
    TextoCabDocumento NVARCHAR(400) NULL,
    Referencia NVARCHAR(100) NULL,
    NoDocumento NVARCHAR(50) NULL,
    Clase NVARCHAR(20) NULL,
    FechaContab DATETIME NULL,
    ClvCT NVARCHAR(20) NULL,
    Texto NVARCHAR(400) NULL,
    ImpMonedaFuerte DECIMAL(28, 8) NULL,
    MonedaFuerte NVARCHAR(10) NULL,
    ImporteMonedaLocal DECIMAL(28, 8) NULL,
    MonedaLocal NVARCHAR(10) NULL,
    ImporteMonedaDocto DECIMAL(28, 8) NULL,
    MonedaDocto NVARCHAR(10) NULL,
    TipoDeCambioDocto DECIMAL(28, 8) NULL,
    DocComp NVARCHAR(50) NULL,
    Compensacion DATETIME NULL,
    TipoDeCambioCompensacion DECIMAL(28, 8) NULL,
    CtaMayorPerGan NVARCHAR(50) NULL,
    DescripCuenta NVARCHAR(400) NULL,
    UsuarioClientes NVARCHAR(50) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (303, 'FluctuacionCambiariaClientes', 'FluctuacionCambiariaClientes', 'Partidas abiertas de clientes', 1, 1, 1, 'A');

CREATE TABLE FluctuacionCambiariaProveedores (
    NUM_DOC INT NOT NULL PRIMARY KEY,
    CVE_BLOQ INT NULL,
    USUARIO NVARCHAR(50) NULL,
    Acreedor NVARCHAR(50) NULL,
    Asignacion NVARCHAR(100) NULL,
    TextoCabDocumento NVARCHAR(400) NULL,
    Referencia NVARCHAR(100) NULL,
    NoDocumento NVARCHAR(50) NULL,
    Clase NVARCHAR(20) NULL,
    FechaContab DATETIME NULL,
    ClvCT NVARCHAR(20) NULL,
    Texto NVARCHAR(400) NULL,
    ImpMonedaFuerte DECIMAL(28, 8) NULL,
    MonedaFuerte NVARCHAR(10) NULL,
    ImporteMonedaLocal DECIMAL(28, 8) NULL,
    MonedaLocal NVARCHAR(10) NULL,
    ImporteMonedaDocto DECIMAL(28, 8) NULL,
    MonedaDocto NVARCHAR(10) NULL,
    TipoDeCambioDocto DECIMAL(28, 8) NULL,
    DocComp NVARCHAR(50) NULL,
    Compensacion DATETIME NULL,
    TipoDeCambioCompensacion DECIMAL(28, 8) NULL,
    CtaMayorPerGan NVARCHAR(50) NULL,
    DescripCuenta NVARCHAR(400) NULL,
    UsuarioProveedores NVARCHAR(50) NULL
);
INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS)
VALUES (304, 'FluctuacionCambiariaProveedores', 'FluctuacionCambiariaProveedores', 'Partidas abiertas de proveedores', 1, 1, 1, 'A');
