-- The stored procedures that AuditaNET calls by name, in T-SQL as SQL Server takes it, one a batch
-- (GO between them). Run after sat.sql and visores_sat.sql. The same file is embedded in
-- AuditaNET.Core: its procedure check (ANRQ, CLS_VerifyProyectsBAL.ValidExistProcedures) creates
-- from it each procedure that a project's database lacks.

-- ANRW 1, the advanced search (xANC780010.SearchData; the "Buscar y Exportar" items pass @NUMPAGINA
-- and @Paginar empty: every row). The CFDI of gMaestraSAT that meet the filters as the search builds
-- them, lists of quoted values ("'Clientes','Proveedores'", "'1', '3'"), an empty list filtering
-- nothing: @TIPOFECHA ANIOYMES (year @Anio and months @Mes of the invoice date), Fechas (@FHAINI to
-- @FHAFIN, both days whole) or SINESPECIFICAR; @Origen; @Tipo; @Estatus ('0' current, '1'
-- cancelled); @RFCEmisor, @RFCReceptor, @UUID, @Serie, @Folio; the total compared by @Signo with
-- @Cantidad when this is not 0. Page @NUMPAGINA (from 1) of @Paginar rows by invoice date, with the
-- grid's columns; AgrupacionIDSAT and IDPDF are those the Excel export leaves out.
CREATE PROCEDURE usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportadosSAT
    @TIPOFECHA NVARCHAR(20) = '',
    @Anio NVARCHAR(10) = NULL,
    @Mes NVARCHAR(100) = '',
    @FHAINI NVARCHAR(10) = '',
    @FHAFIN NVARCHAR(10) = '',
    @Origen NVARCHAR(200) = '',
    @Tipo NVARCHAR(200) = '',
    @RFCEmisor NVARCHAR(MAX) = '',
    @RFCReceptor NVARCHAR(MAX) = '',
    @Estatus NVARCHAR(20) = '',
    @UUID NVARCHAR(MAX) = '',
    @Serie NVARCHAR(MAX) = '',
    @Folio NVARCHAR(MAX) = '',
    @Signo NVARCHAR(2) = '=',
    @Cantidad NVARCHAR(40) = '0',
    @NUMPAGINA NVARCHAR(10) = '',
    @Paginar NVARCHAR(10) = ''
AS
BEGIN
    DECLARE @Ejercicio INT
    DECLARE @Inicio DATE
    DECLARE @Fin DATE
    DECLARE @Monto DECIMAL(28, 8)
    DECLARE @Desde INT
    DECLARE @Hasta INT
    IF ISNULL(@TIPOFECHA, '') = 'ANIOYMES'
        SET @Ejercicio = @Anio
    IF ISNULL(@TIPOFECHA, '') = 'Fechas'
    BEGIN
        SET @Inicio = @FHAINI
        SET @Fin = @FHAFIN
    END
    SET @Monto = CAST(ISNULL(NULLIF(@Cantidad, ''), '0') AS DECIMAL(28, 8))
    SET @Desde = 1
    SET @Hasta = 2147483647
    IF ISNULL(@Paginar, '') <> ''
    BEGIN
        SET @Hasta = CAST(@NUMPAGINA AS INT) * CAST(@Paginar AS INT)
        SET @Desde = @Hasta - CAST(@Paginar AS INT) + 1
    END

    SELECT M.OrigenSAT AS Origen, M.TipoComprobanteSAT AS TipoComprobante, M.NUM_DOC, M.SerieSAT AS Serie, M.FolioSAT AS Folio,
        M.RFCEmisorSAT AS RFCEmisor, M.RFCReceptorSAT AS RFCReceptor, M.RazonSocialEmisorSAT AS RazonSocialEmisor,
        M.RazonSocialReceptorSAT AS RazonSocialReceptor, M.UUIDSAT AS UUID, M.TotalSAT AS Total,
        M.FechaFacturacionSAT AS FechaFacturacion, M.FechaTimbradoSAT AS FechaTimbrado, M.MonedaSAT AS Moneda,
        M.MetodoDePagoSAT AS MetodoDePago, M.TotalSAT * CASE WHEN ISNULL(M.TipoCambioSAT, 0) = 0 THEN 1 ELSE M.TipoCambioSAT END AS TotalMXN,
        M.VersionSAT AS Version, M.IdPDFSAT AS IDPDF, M.AgrupacionIDSAT AS AgrupacionID, M.AgrupacionIDSAT,
        CASE WHEN M.CanceladoSAT = 1 THEN 1 ELSE 0 END AS Estatus
    FROM (
        SELECT NUM_DOC, ROW_NUMBER() OVER (ORDER BY FechaFacturacionSAT, NUM_DOC) AS Renglon
        FROM gMaestraSAT
        WHERE NUM_DOC > 0
            AND (@Ejercicio IS NULL OR (YEAR(FechaFacturacionSAT) = @Ejercicio AND @Mes LIKE CONCAT('%''', MONTH(FechaFacturacionSAT), '''%')))
            AND (@Inicio IS NULL OR DATEADD(dd, 0, DATEDIFF(dd, 0, FechaFacturacionSAT)) BETWEEN @Inicio AND @Fin)
            AND (ISNULL(@Origen, '') = '' OR @Origen LIKE CONCAT('%''', OrigenSAT, '''%'))
            AND (ISNULL(@Tipo, '') = '' OR @Tipo LIKE CONCAT('%''', TipoComprobanteSAT, '''%'))
            AND (ISNULL(@Estatus, '') = '' OR @Estatus LIKE CONCAT('%''', CASE WHEN CanceladoSAT = 1 THEN 1 ELSE 0 END, '''%'))
            AND (ISNULL(@RFCEmisor, '') = '' OR @RFCEmisor LIKE CONCAT('%''', RFCEmisorSAT, '''%'))
            AND (ISNULL(@RFCReceptor, '') = '' OR @RFCReceptor LIKE CONCAT('%''', RFCReceptorSAT, '''%'))
            AND (ISNULL(@UUID, '') = '' OR @UUID LIKE CONCAT('%''', UUIDSAT, '''%'))
            AND (ISNULL(@Serie, '') = '' OR @Serie LIKE CONCAT('%''', SerieSAT, '''%'))
            AND (ISNULL(@Folio, '') = '' OR @Folio LIKE CONCAT('%''', FolioSAT, '''%'))
            AND (@Monto = 0 OR (@Signo = '=' AND TotalSAT = @Monto) OR (@Signo = '<' AND TotalSAT < @Monto) OR (@Signo = '<=' AND TotalSAT <= @Monto)
                OR (@Signo = '>' AND TotalSAT > @Monto) OR (@Signo = '>=' AND TotalSAT >= @Monto) OR (@Signo = '<>' AND TotalSAT <> @Monto))
    ) R
    INNER JOIN gMaestraSAT M ON M.NUM_DOC = R.NUM_DOC
    WHERE R.Renglon BETWEEN @Desde AND @Hasta
    ORDER BY R.Renglon
END
GO

-- ANRW 0: the same search over Guardata's book gMaestra, whose columns have no SAT suffix.
CREATE PROCEDURE usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportados
    @TIPOFECHA NVARCHAR(20) = '',
    @Anio NVARCHAR(10) = NULL,
    @Mes NVARCHAR(100) = '',
    @FHAINI NVARCHAR(10) = '',
    @FHAFIN NVARCHAR(10) = '',
    @Origen NVARCHAR(200) = '',
    @Tipo NVARCHAR(200) = '',
    @RFCEmisor NVARCHAR(MAX) = '',
    @RFCReceptor NVARCHAR(MAX) = '',
    @Estatus NVARCHAR(20) = '',
    @UUID NVARCHAR(MAX) = '',
    @Serie NVARCHAR(MAX) = '',
    @Folio NVARCHAR(MAX) = '',
    @Signo NVARCHAR(2) = '=',
    @Cantidad NVARCHAR(40) = '0',
    @NUMPAGINA NVARCHAR(10) = '',
    @Paginar NVARCHAR(10) = ''
AS
BEGIN
    DECLARE @Ejercicio INT
    DECLARE @Inicio DATE
    DECLARE @Fin DATE
    DECLARE @Monto DECIMAL(28, 8)
    DECLARE @Desde INT
    DECLARE @Hasta INT
    IF ISNULL(@TIPOFECHA, '') = 'ANIOYMES'
        SET @Ejercicio = @Anio
    IF ISNULL(@TIPOFECHA, '') = 'Fechas'
    BEGIN
        SET @Inicio = @FHAINI
        SET @Fin = @FHAFIN
    END
    SET @Monto = CAST(ISNULL(NULLIF(@Cantidad, ''), '0') AS DECIMAL(28, 8))
    SET @Desde = 1
    SET @Hasta = 2147483647
    IF ISNULL(@Paginar, '') <> ''
    BEGIN
        SET @Hasta = CAST(@NUMPAGINA AS INT) * CAST(@Paginar AS INT)
        SET @Desde = @Hasta - CAST(@Paginar AS INT) + 1
    END

    SELECT M.Origen, M.TipoComprobante, M.NUM_DOC, M.Serie, M.Folio, M.RFCEmisor, M.RFCReceptor, M.RazonSocialEmisor,
        M.RazonSocialReceptor, M.UUID, M.Total, M.FechaFacturacion, M.FechaTimbrado, M.Moneda, M.MetodoDePago,
        M.Total * CASE WHEN ISNULL(M.TipoCambio, 0) = 0 THEN 1 ELSE M.TipoCambio END AS TotalMXN,
        M.Version, M.IdPDF AS IDPDF, M.AgrupacionID, M.AgrupacionID AS AgrupacionIDSAT,
        CASE WHEN M.Cancelado = 1 THEN 1 ELSE 0 END AS Estatus
    FROM (
        SELECT NUM_DOC, ROW_NUMBER() OVER (ORDER BY FechaFacturacion, NUM_DOC) AS Renglon
        FROM gMaestra
        WHERE NUM_DOC > 0
            AND (@Ejercicio IS NULL OR (YEAR(FechaFacturacion) = @Ejercicio AND @Mes LIKE CONCAT('%''', MONTH(FechaFacturacion), '''%')))
            AND (@Inicio IS NULL OR DATEADD(dd, 0, DATEDIFF(dd, 0, FechaFacturacion)) BETWEEN @Inicio AND @Fin)
            AND (ISNULL(@Origen, '') = '' OR @Origen LIKE CONCAT('%''', Origen, '''%'))
            AND (ISNULL(@Tipo, '') = '' OR @Tipo LIKE CONCAT('%''', TipoComprobante, '''%'))
            AND (ISNULL(@Estatus, '') = '' OR @Estatus LIKE CONCAT('%''', CASE WHEN Cancelado = 1 THEN 1 ELSE 0 END, '''%'))
            AND (ISNULL(@RFCEmisor, '') = '' OR @RFCEmisor LIKE CONCAT('%''', RFCEmisor, '''%'))
            AND (ISNULL(@RFCReceptor, '') = '' OR @RFCReceptor LIKE CONCAT('%''', RFCReceptor, '''%'))
            AND (ISNULL(@UUID, '') = '' OR @UUID LIKE CONCAT('%''', UUID, '''%'))
            AND (ISNULL(@Serie, '') = '' OR @Serie LIKE CONCAT('%''', Serie, '''%'))
            AND (ISNULL(@Folio, '') = '' OR @Folio LIKE CONCAT('%''', Folio, '''%'))
            AND (@Monto = 0 OR (@Signo = '=' AND Total = @Monto) OR (@Signo = '<' AND Total < @Monto) OR (@Signo = '<=' AND Total <= @Monto)
                OR (@Signo = '>' AND Total > @Monto) OR (@Signo = '>=' AND Total >= @Monto) OR (@Signo = '<>' AND Total <> @Monto))
    ) R
    INNER JOIN gMaestra M ON M.NUM_DOC = R.NUM_DOC
    WHERE R.Renglon BETWEEN @Desde AND @Hasta
    ORDER BY R.Renglon
END
GO

-- The suggestions of the search's lookups (xANC780010.CargarAyuda, ANRW 1): the latest CFDI whose
-- UUID, series, folio, or issuer's or receiver's RFC or name holds the text typed.
CREATE PROCEDURE usp_RPT_AUTOAYUDABUSQUEDAAVANZADAMEJORADASAT
    @DATOSFILTROS NVARCHAR(200)
AS
BEGIN
    SELECT TOP 50 UUIDSAT, SerieSAT, FolioSAT, RFCEmisorSAT, RazonSocialEmisorSAT, RFCReceptorSAT, RazonSocialReceptorSAT
    FROM gMaestraSAT
    WHERE NUM_DOC > 0
        AND (UUIDSAT LIKE CONCAT('%', @DATOSFILTROS, '%') OR SerieSAT LIKE CONCAT('%', @DATOSFILTROS, '%') OR FolioSAT LIKE CONCAT('%', @DATOSFILTROS, '%')
            OR RFCEmisorSAT LIKE CONCAT('%', @DATOSFILTROS, '%') OR RazonSocialEmisorSAT LIKE CONCAT('%', @DATOSFILTROS, '%')
            OR RFCReceptorSAT LIKE CONCAT('%', @DATOSFILTROS, '%') OR RazonSocialReceptorSAT LIKE CONCAT('%', @DATOSFILTROS, '%'))
    ORDER BY FechaFacturacionSAT DESC
END
GO

-- ANRW 0: the same suggestions from Guardata's gMaestra.
CREATE PROCEDURE usp_RPT_AUTOAYUDABUSQUEDAAVANZADAMEJORADA
    @DATOSFILTROS NVARCHAR(200)
AS
BEGIN
    SELECT TOP 50 UUID, Serie, Folio, RFCEmisor, RazonSocialEmisor, RFCReceptor, RazonSocialReceptor
    FROM gMaestra
    WHERE NUM_DOC > 0
        AND (UUID LIKE CONCAT('%', @DATOSFILTROS, '%') OR Serie LIKE CONCAT('%', @DATOSFILTROS, '%') OR Folio LIKE CONCAT('%', @DATOSFILTROS, '%')
            OR RFCEmisor LIKE CONCAT('%', @DATOSFILTROS, '%') OR RazonSocialEmisor LIKE CONCAT('%', @DATOSFILTROS, '%')
            OR RFCReceptor LIKE CONCAT('%', @DATOSFILTROS, '%') OR RazonSocialReceptor LIKE CONCAT('%', @DATOSFILTROS, '%'))
    ORDER BY FechaFacturacion DESC
END
GO

-- ANRP (xANC110014): fills #COMPROBANTES (ID, RENGLON), which the caller creates, with the CFDI of
-- gMaestraSAT invoiced from @FHAINI to @FHAFIN (both days whole) of the origins named in @ORIGEN
-- ("Clientes, Proveedores") and of that issuer's and receiver's RFC and UUID, each NULL for any,
-- numbered by invoice date.
CREATE PROCEDURE USP_RPT_AUDITANET_COMPROBANTES_AXO
    @FHAINI DATE,
    @FHAFIN DATE,
    @ORIGEN NVARCHAR(200),
    @RFCEMISOR NVARCHAR(20),
    @RFCRECEPTOR NVARCHAR(20),
    @UUID NVARCHAR(100)
AS
BEGIN
    INSERT INTO #COMPROBANTES (ID, RENGLON)
    SELECT NUM_DOC, ROW_NUMBER() OVER (ORDER BY FechaFacturacionSAT, NUM_DOC)
    FROM gMaestraSAT
    WHERE NUM_DOC > 0
        AND DATEADD(dd, 0, DATEDIFF(dd, 0, FechaFacturacionSAT)) BETWEEN @FHAINI AND @FHAFIN
        AND (@ORIGEN IS NULL OR @ORIGEN LIKE CONCAT('%', OrigenSAT, '%'))
        AND (@RFCEMISOR IS NULL OR RFCEmisorSAT = @RFCEMISOR)
        AND (@RFCRECEPTOR IS NULL OR RFCReceptorSAT = @RFCRECEPTOR)
        AND (@UUID IS NULL OR UUIDSAT = @UUID)
END
GO

-- ANRP: with @DATOS 1 the records of gMaestraSAT of page @PAGINA (from 0) of @FILAS rows; with
-- @DATOS 0 the number of pages (PAGINAS).
CREATE PROCEDURE USP_RPT_AUDITANET_GET_COMPROBANTES_AXOPAGINADO
    @FHAINI DATE,
    @FHAFIN DATE,
    @ORIGEN NVARCHAR(200),
    @RFCEMISOR NVARCHAR(20),
    @RFCRECEPTOR NVARCHAR(20),
    @UUID NVARCHAR(100),
    @PAGINA INT,
    @FILAS INT,
    @DATOS INT
AS
BEGIN
    CREATE TABLE #COMPROBANTES (ID INT, RENGLON INT)
    EXEC USP_RPT_AUDITANET_COMPROBANTES_AXO @FHAINI, @FHAFIN, @ORIGEN, @RFCEMISOR, @RFCRECEPTOR, @UUID
    IF @DATOS = 0
        SELECT (COUNT(*) + @FILAS - 1) / @FILAS AS PAGINAS FROM #COMPROBANTES
    ELSE
        SELECT M.* FROM #COMPROBANTES C INNER JOIN gMaestraSAT M ON M.NUM_DOC = C.ID
        WHERE C.RENGLON > @PAGINA * @FILAS AND C.RENGLON <= (@PAGINA + 1) * @FILAS
        ORDER BY C.RENGLON
    DROP TABLE #COMPROBANTES
END
GO

-- ANRP: the taxes of the CFDI of that page (ID: its record of gMaestraSAT): IVA transferred at 16%
-- and 8% (+IVA 16%, +IVA 8%) and each tax withheld (-ISR, -IVA, -IEPS), with its amount (IMPORTE).
CREATE PROCEDURE USP_RPT_AUDITANET_GET_IMPUESTOSADECUADO_AXOPAGINADO
    @FHAINI DATE,
    @FHAFIN DATE,
    @ORIGEN NVARCHAR(200),
    @RFCEMISOR NVARCHAR(20),
    @RFCRECEPTOR NVARCHAR(20),
    @UUID NVARCHAR(100),
    @PAGINA INT,
    @FILAS INT
AS
BEGIN
    CREATE TABLE #COMPROBANTES (ID INT, RENGLON INT)
    EXEC USP_RPT_AUDITANET_COMPROBANTES_AXO @FHAINI, @FHAFIN, @ORIGEN, @RFCEMISOR, @RFCRECEPTOR, @UUID
    SELECT C.ID, T.IMP, T.IMPORTE
    FROM #COMPROBANTES C
    INNER JOIN (
        SELECT NUM_DOC AS ID, '+IVA 16%' AS IMP, IvaSAT AS IMPORTE FROM gMaestraSAT WHERE IvaSAT <> 0
        UNION ALL
        SELECT NUM_DOC, '+IVA 8%', Iva8SAT FROM gMaestraSAT WHERE Iva8SAT <> 0
        UNION ALL
        SELECT E.IdgMaestraSAT, CASE R.Impuesto WHEN '001' THEN '-ISR' WHEN '002' THEN '-IVA' WHEN '003' THEN '-IEPS' ELSE CONCAT('-', R.Impuesto) END, R.Importe
        FROM Aud_ImpuestosRetenciones R INNER JOIN gComprobanteSATENC E ON E.NUM_DOC = R.IdComprobante
        WHERE R.NUM_DOC > 0
    ) T ON T.ID = C.ID
    WHERE C.RENGLON > @PAGINA * @FILAS AND C.RENGLON <= (@PAGINA + 1) * @FILAS
    ORDER BY C.RENGLON
    DROP TABLE #COMPROBANTES
END
GO

-- ANRP's Excel export (DataXml_BAL.GetData adds a column per tax, joined by ID): the CFDI of that
-- page, one row each. @DATOS is 1 as in USP_RPT_AUDITANET_GET_COMPROBANTES_AXOPAGINADO: the rows.
CREATE PROCEDURE USP_RPT_AUDITANET_GET_COMPROBANTES_AXO_EXCEL
    @FHAINI DATE,
    @FHAFIN DATE,
    @ORIGEN NVARCHAR(200),
    @RFCEMISOR NVARCHAR(20),
    @RFCRECEPTOR NVARCHAR(20),
    @UUID NVARCHAR(100),
    @PAGINA INT,
    @FILAS INT,
    @DATOS INT = 1
AS
BEGIN
    CREATE TABLE #COMPROBANTES (ID INT, RENGLON INT)
    EXEC USP_RPT_AUDITANET_COMPROBANTES_AXO @FHAINI, @FHAFIN, @ORIGEN, @RFCEMISOR, @RFCRECEPTOR, @UUID
    SELECT M.NUM_DOC AS ID, M.OrigenSAT AS Origen, M.UUIDSAT AS UUID, M.SerieSAT AS Serie, M.FolioSAT AS Folio,
        M.FechaFacturacionSAT AS FechaFacturacion, M.FechaTimbradoSAT AS FechaTimbrado, M.TipoComprobanteSAT AS TipoComprobante,
        M.RFCEmisorSAT AS RFCEmisor, M.RazonSocialEmisorSAT AS RazonSocialEmisor, M.RFCReceptorSAT AS RFCReceptor,
        M.RazonSocialReceptorSAT AS RazonSocialReceptor, M.MonedaSAT AS Moneda, M.TipoCambioSAT AS TipoCambio,
        M.SubtotalSAT AS Subtotal, M.DescuentoSAT AS Descuento, M.TotalSAT AS Total, M.MetodoDePagoSAT AS MetodoDePago,
        M.FormaDePagoSAT AS FormaDePago, CASE WHEN M.CanceladoSAT = 1 THEN 'CANCELADO' ELSE 'VIGENTE' END AS Estatus
    FROM #COMPROBANTES C INNER JOIN gMaestraSAT M ON M.NUM_DOC = C.ID
    WHERE C.RENGLON > @PAGINA * @FILAS AND C.RENGLON <= (@PAGINA + 1) * @FILAS
    ORDER BY C.RENGLON
    DROP TABLE #COMPROBANTES
END
GO

-- ANSB (CLS_Execute.PerformGenerateRegimenesRFCForVisores): "Genera el catálogo histórico con los
-- CFDI's descargados de Regimenes y RFC's". VisoresSAT_RegimenesRFC gets, from the headers of the
-- stored CFDI (gComprobanteSATENC), each issuer's and receiver's RFC with its tax regime and the
-- first and last date it was seen. The rows of @RFC (NULL: all) are rebuilt from the CFDI of
-- @FHAINI to @FHAFIN (NULL: no limit).
CREATE PROCEDURE usp_RPT_RPT_VISORES_SAT_GENERATE_RFC_REGIMENES
    @FHAINI DATE = NULL,
    @FHAFIN DATE = NULL,
    @RFC NVARCHAR(20) = NULL
AS
BEGIN
    DELETE FROM VisoresSAT_RegimenesRFC WHERE @RFC IS NULL OR RFC = @RFC
    INSERT INTO VisoresSAT_RegimenesRFC (RFC, RegimenFiscal, FechaInicial, FechaFinal)
    SELECT RFC, RegimenFiscal, MIN(FechaSAT), MAX(FechaSAT)
    FROM (
        SELECT EmisorRfcSAT AS RFC, EmisorRegimenFiscalSAT AS RegimenFiscal, FechaSAT FROM gComprobanteSATENC WHERE NUM_DOC > 0
        UNION ALL
        SELECT ReceptorRfcSAT, ReceptorRegimenFiscalReceptorSAT, FechaSAT FROM gComprobanteSATENC WHERE NUM_DOC > 0
    ) R
    WHERE RFC IS NOT NULL AND RegimenFiscal IS NOT NULL
        AND (@RFC IS NULL OR RFC = @RFC)
        AND (@FHAINI IS NULL OR DATEADD(dd, 0, DATEDIFF(dd, 0, FechaSAT)) >= @FHAINI)
        AND (@FHAFIN IS NULL OR DATEADD(dd, 0, DATEDIFF(dd, 0, FechaSAT)) <= @FHAFIN)
    GROUP BY RFC, RegimenFiscal
END
GO
