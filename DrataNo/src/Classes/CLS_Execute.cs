using DrataNo.Forms;
using DrataNo.Forms.FluctuacionCambiaria;
using DrataNo.Forms.Transportistas;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;

namespace DrataNo.Classes
{
    /// <summary>DrataNo's options: each opens the screen of that name.</summary>
    public class CLS_Execute : CLS_BaseWinFormsExecute
    {
        public override void Options(string option_key)
        {
            switch (option_key)
            {
                case "xGRC100010":
                    performForm(new xGRC100010());
                    break;
                case "xGRC110010":
                    performForm(new xGRC110010());
                    break;
                case "xGRC130010":
                    performForm(new xGRC130010());
                    break;
                case "xGRC350010":
                    performForm(new xGRC350010());
                    break;
                case "xGRC350011":
                    performForm(new xGRC350011());
                    break;
                default:
                    base.Options(option_key);
                    break;
            }
        }
    }
}
