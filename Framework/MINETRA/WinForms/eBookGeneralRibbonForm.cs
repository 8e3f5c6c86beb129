using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace LORVAVEX.MINETRA.WinForms
{
    /// <summary>
    /// Base form of the satellites' screens: the ribbon on top (RibbonControl), the screen's
    /// content in ClientPanel, and a status bar at the foot showing the form's name
    /// (FormNameBarStaticItem) and the program's last message (SetProgramMessage).
    /// </summary>
    public class eBookGeneralRibbonForm : RibbonForm
    {
        protected RibbonControl RibbonControl;
        protected PanelControl ClientPanel;
        protected ImageCollection GeneralSmallImageCollection;
        protected RepositoryItemProgressBar RepositoryItemProgressBar1;
        protected BarStaticItem FormNameBarStaticItem;
        private BarStaticItem ProgramMessageBarStaticItem;
        private RibbonStatusBar GeneralRibbonStatusBar;
        private IContainer baseComponents = new Container();

        /// <summary>False while the screen fills its controls, so that their handlers do nothing.</summary>
        protected bool bEnableEvents = true;

        /// <summary>True until the screen's first activation has run.</summary>
        protected bool bStart = true;

        public eBookGeneralRibbonForm()
        {
            RibbonControl = new RibbonControl { Name = "RibbonControl" };
            ClientPanel = new PanelControl { Name = "ClientPanel", Dock = DockStyle.Fill, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            GeneralSmallImageCollection = new ImageCollection(baseComponents);
            RepositoryItemProgressBar1 = new RepositoryItemProgressBar { Name = "RepositoryItemProgressBar1" };
            FormNameBarStaticItem = new BarStaticItem { Name = "FormNameBarStaticItem" };
            ProgramMessageBarStaticItem = new BarStaticItem { Name = "ProgramMessageBarStaticItem" };
            GeneralRibbonStatusBar = new RibbonStatusBar { Name = "GeneralRibbonStatusBar", Ribbon = RibbonControl };
            GeneralRibbonStatusBar.ItemLinks.Add(FormNameBarStaticItem);
            GeneralRibbonStatusBar.ItemLinks.Add(ProgramMessageBarStaticItem, true);

            SuspendLayout();
            Controls.Add(ClientPanel);
            Controls.Add(GeneralRibbonStatusBar);
            Controls.Add(RibbonControl);
            Ribbon = RibbonControl;
            StatusBar = GeneralRibbonStatusBar;
            ResumeLayout(false);
        }

        public string DescripcionFormulario { get; set; }
        public DateTime FechaCreacionFormulario { get; set; }
        public DateTime FechaModificacionFormulario { get; set; }
        public string ProgramadorAutor { get; set; }
        public string ProgramadorUltimaModificación { get; set; }

        /// <summary>Shows a message in the status bar; callable from any thread.</summary>
        public void SetProgramMessage(string message)
        {
            if (InvokeRequired) { BeginInvoke(new Action<string>(SetProgramMessage), message); return; }
            ProgramMessageBarStaticItem.Caption = message ?? string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) baseComponents.Dispose();
            base.Dispose(disposing);
        }
    }
}
