using System.ComponentModel;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.Resources
{
    /// <summary>
    /// The cached form of the report Ventas_Producto_80_20_01. The project-status configuration
    /// screen (xANC740010) creates one and uses none of its members.
    /// </summary>
    public class CachedVentas_Producto_80_20_01 : Component
    {
    }
}
