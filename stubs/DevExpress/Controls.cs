// Stand-in for the DevExpress WinForms controls (XtraEditors, XtraWaitForm) that the program's forms use.
// No registry serves them: each is the matching System.Windows.Forms control, with only the members that
// the designer files and the code use. Appearance settings are kept, not drawn.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
    }

    /// <summary>
    /// Here setting BackColor or Font leaves Options untouched and nothing is drawn with them. In
    /// DevExpress, assigning them turns on the matching Use flag and changes painting.
    /// </summary>
    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly Control owner;
        public RepositoryItemCheckEdit(Control owner) { this.owner = owner; }
        public string Caption { get { return owner.Text; } set { owner.Text = value; } }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public SortOrder SortOrder
        {
            get { return Sorted ? SortOrder.Ascending : SortOrder.None; }
            // Any value but None sorts ascending here, so Descending acts like Ascending, unlike
            // DevExpress.
            set { Sorted = value != SortOrder.None; }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }
        public RepositoryItemCheckEdit Properties { get; private set; }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItem Properties { get; } = new RepositoryItem();
    }

    public class SimpleButton : Button
    {
    }

    public class RadioGroup : Panel
    {
        public RadioGroup() { BorderStyle = BorderStyle.FixedSingle; }
        public RepositoryItem Properties { get; } = new RepositoryItem();
    }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>
    /// Shows caption and description as plain labels, with no animated wait indicator as in
    /// DevExpress.
    /// </summary>
    public class ProgressPanel : Panel
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 24 };
        private readonly Label description = new Label { Dock = DockStyle.Fill };

        public ProgressPanel()
        {
            Controls.Add(description);
            Controls.Add(caption);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public string Caption { get { return caption.Text; } set { caption.Text = value; } }
        public string Description { get { return description.Text; } set { description.Text = value; } }
    }
}
