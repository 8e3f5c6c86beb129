/*
 * Holds small nested data types for the form: two date-criteria classes that differ only in
 * keeping the year as text or as an integer, a class pairing RAZONSOCIAL with RFC, and a struct
 * pairing a name with a consulted flag.
 */
using ClosedXML.Excel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using LORVAVEX.MINETRA.WinForms;
using System.Dynamic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
	public partial class xANC780010 : eBookGeneralRibbonForm
	{
		public class DatosFechasBusqueda
		{
			public string FechaTipo { get; set; } = "";
			public string Anio { get; set; } = "";
			public string Mes { get; set; } = "";
			public string FechaInicial { get; set; } = "";
			public string FechaFinal { get; set; } = "";
		}

		public class DatosFechasResumen
		{
			public string FechaTipo { get; set; } = "";
			public int Anio { get; set; } = 0;
			public string Mes { get; set; } = "";
			public string FechaInicial { get; set; } = "";
			public string FechaFinal { get; set; } = "";
		}

		public class Estructura
		{
			public string RAZONSOCIAL { get; set; }
			public string RFC { get; set; }
			/// <summary>
			/// Only RFC is returned, so anything showing this object by its string form displays
			/// the RFC rather than RAZONSOCIAL.
			/// </summary>
			public override string ToString()
			{
				return RFC;
			}
		}

		/// <summary>
		/// Being a struct, it is copied on assignment, so setting Consultado on a copy leaves the
		/// original unchanged.
		/// </summary>
		public struct OrigenStruct
		{
			public string Nombre;
			public bool Consultado;
		}
	}
}
