// Stand-in for DevExpress.XtraEditors, which no registry here serves: only the members that
// ChatItem uses, each done by the Windows Forms control beneath it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { NoBorder }

    public enum PictureSizeMode { Squeeze }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The Use flags are only stored here and change nothing. In DevExpress they decide whether the
    /// appearance's own values replace the defaults.
    /// </summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
    }

    /// <summary>
    /// Colours and font of the control it belongs to, set straight on that control.
    /// </summary>
    public class AppearanceObject
    {
        private readonly Control owner;

        public AppearanceObject(Control owner) { this.owner = owner; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public Color BackColor { get => owner.BackColor; set => owner.BackColor = value; }
        public Font Font { get => owner.Font; set => owner.Font = value; }
        public Color ForeColor { get => owner.ForeColor; set => owner.ForeColor = value; }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { Appearance = new AppearanceObject(this); }

        public AppearanceObject Appearance { get; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { Appearance = new AppearanceObject(this); }

        public AppearanceObject Appearance { get; }
        // NoBorder, the only style used, is the panel's own default.
        public new BorderStyles BorderStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label
    {
        public LabelControl() { Appearance = new AppearanceObject(this); AutoSize = true; }

        public AppearanceObject Appearance { get; }
    }

    public class PictureEdit : PictureBox
    {
        private readonly ToolTip toolTip = new ToolTip();

        public PictureEdit() { Properties = new PictureEditProperties(this); }

        public PictureEditProperties Properties { get; }
        public object EditValue { get => Image; set => Image = value as Image; }
        public string ToolTip { get => toolTip.GetToolTip(this); set => toolTip.SetToolTip(this, value); }
    }

    public class PictureEditProperties : ISupportInitialize
    {
        private readonly PictureEdit owner;

        public PictureEditProperties(PictureEdit owner) { this.owner = owner; Appearance = new AppearanceObject(owner); }

        public AppearanceObject Appearance { get; }
        public BorderStyles BorderStyle { get; set; }
        public bool ShowMenu { get; set; }
        /// <summary>
        /// Setting any value gives Zoom, and reading always gives Squeeze. In DevExpress the
        /// property keeps the mode it is set to.
        /// </summary>
        public PictureSizeMode SizeMode { get => PictureSizeMode.Squeeze; set => owner.SizeMode = PictureBoxSizeMode.Zoom; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
