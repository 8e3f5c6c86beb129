namespace JaldeTec.EntityObjects.Enums
{
    /// <summary>Which ledger an account's fluctuation comes from.</summary>
    public enum Origen
    {
        Undefined,
        CuentasMayor,
        Proveedores,
        Clientes
    }
}
