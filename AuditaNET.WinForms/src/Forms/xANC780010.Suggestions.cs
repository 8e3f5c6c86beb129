using System;
using DevExpress.XtraEditors.Controls;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class xANC780010
    {
        // The suggestions of the filters' lookups as the user types (wired in the Designer): the
        // satellite's help procedure with the text typed; the RFC lookups pair each RFC with its
        // name. AuditaNET's columns end in "SAT".
        private void searchFilters1_UUIDLookUpEditAutoSuggest(object sender, LookUpEditAutoSuggestEventArgs e)
        {
            Suggest(e, "UUID", string.Empty);
        }

        private void searchFilters1_RFCReceptorLookUpEditAutoSuggest(object sender, LookUpEditAutoSuggestEventArgs e)
        {
            Suggest(e, "RFCRECEPTOR", "RAZONSOCIALRECEPTOR");
        }

        private void searchFilters1_RFCEmisorLookUpEditAutoSuggest(object sender, LookUpEditAutoSuggestEventArgs e)
        {
            Suggest(e, "RFCEMISOR", "RAZONSOCIALEMISOR");
        }

        private void searchFilters1_SerieLookUpEditAutoSuggest(object sender, LookUpEditAutoSuggestEventArgs e)
        {
            Suggest(e, "SERIE", string.Empty);
        }

        private void searchFilters1_FolioLookUpEditAutoSuggest(object sender, LookUpEditAutoSuggestEventArgs e)
        {
            Suggest(e, "FOLIO", string.Empty);
        }

        private void Suggest(LookUpEditAutoSuggestEventArgs e, string campo, string complemento)
        {
            string sufijo = CurrentSatellite == xANC110012.SatelliteType.AuditaNET ? "SAT" : string.Empty;
            try
            {
                e.QuerySuggestions = CargarAyuda(e.Text, campo + sufijo, complemento + sufijo, CurrentSatellite);
            }
            catch (Exception ex)
            {
                SetProgramMessage(string.Format("CargarAyuda: {0}", ex.Message));
            }
        }
    }
}
