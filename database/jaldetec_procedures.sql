-- The stored procedure that JaldeTec calls by name and does not create itself, in T-SQL as SQL
-- Server takes it. Run after auditanet.sql and drata.sql. (JaldeTec creates usp_RPT_PAGOS_ERP and
-- usp_RPT_PAGOS_ERP_QUAVARIA itself, from its resources.)

-- GRRPE (CLS_UtileriasDAL.CargarReporteEstatusDeCumplimientoDeProveedores): per supplier (@Origen P)
-- or client (C) of the ERP's payments of book PagosERP paid from @FechaInicial to @FechaFinal (''
-- no limit), the payments still pending at the SAT as the payments' reconciliation left them
-- (ExisteSAT, DatosCorrectos): without complement (NO ENTREGADOS), with a complement whose data do
-- not match (CON ERRORES), both (TOTAL PENDIENTES), by the days since the payment, and their
-- amount; the kind is the RFC's classification in TipoOperacionQuavaria. A failure comes back as
-- ERRORMESSAGE.
CREATE PROCEDURE sp_VendorComplianceStatusWithRespectToThePayment
    @FechaInicial VARCHAR(30) = '',
    @FechaFinal VARCHAR(30) = '',
    @Origen VARCHAR(1) = 'P'
AS
BEGIN
    BEGIN TRY
        SELECT Y.TIPO_PROVEEDOR, Y.RFC_PROVEEDOR, Y.NOMBRE AS [NOMBRE O RAZON SOCIAL PROVEEDOR],
            SUM(Y.NoEntregado) AS [NO ENTREGADOS], SUM(1 - Y.NoEntregado) AS [CON ERRORES], COUNT(*) AS [TOTAL PENDIENTES],
            SUM(CASE WHEN Y.Dias <= 30 THEN 1 ELSE 0 END) AS [0 a 30 dias],
            SUM(CASE WHEN Y.Dias BETWEEN 31 AND 90 THEN 1 ELSE 0 END) AS [31 a 90 dias],
            SUM(CASE WHEN Y.Dias > 90 THEN 1 ELSE 0 END) AS [Mas de 90 dias],
            SUM(Y.Monto) AS [MONTO PAGO PENDIENTES]
        FROM (
            SELECT ISNULL((SELECT MAX(T.Clasificacion) FROM TipoOperacionQuavaria T WHERE T.RFC = X.RFCProveedor), 'SIN CLASIFICACION') AS TIPO_PROVEEDOR,
                X.RFCProveedor AS RFC_PROVEEDOR, X.NOMBRE, X.NoEntregado, DATEDIFF(DAY, X.FechaPago, GETDATE()) AS Dias, X.Monto
            FROM (
                SELECT RFCProveedor, MAX(RazonSocialProveedor) AS NOMBRE, NoDocumentoPago, MIN(FechaPago) AS FechaPago, MAX(ISNULL(MontoPago, 0)) AS Monto,
                    MAX(CASE WHEN ExisteSAT = 'EXISTE' THEN 0 ELSE 1 END) AS NoEntregado,
                    MAX(CASE WHEN ExisteSAT = 'EXISTE' AND DatosCorrectos = 'SI' THEN 0 ELSE 1 END) AS Pendiente
                FROM PagosERP
                WHERE NUM_DOC > 0 AND Tipo = @Origen
                    AND (@FechaInicial = '' OR FechaPago >= @FechaInicial)
                    AND (@FechaFinal = '' OR FechaPago <= @FechaFinal)
                GROUP BY RFCProveedor, NoDocumentoPago
            ) X
            WHERE X.Pendiente = 1
        ) Y
        GROUP BY Y.TIPO_PROVEEDOR, Y.RFC_PROVEEDOR, Y.NOMBRE
        ORDER BY Y.TIPO_PROVEEDOR, Y.RFC_PROVEEDOR
    END TRY
    BEGIN CATCH
        SELECT ERROR_MESSAGE() AS ERRORMESSAGE
    END CATCH
END
GO
