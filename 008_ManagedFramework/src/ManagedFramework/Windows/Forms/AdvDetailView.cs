using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AdvUIControls;
using Log;
using ManagedFramework.ConfigurationSystem;
using ManagedFramework.Sys.DataTypes;

namespace ManagedFramework.Windows.Forms
{
    /// <summary>
    /// Scrolling editor of one instance of a component: a caption and an editor per field. Fields
    /// above the user's display level are not shown; a field can be changed only when the user's
    /// access level reaches the field's, the component and field are not read-only and the field
    /// is not legal-for-trade (those change only through the metrology functions).
    /// </summary>
    public class AdvDetailView : UserControl
    {
        private const int RowHeight = 44;

        private ConfigComponent pComponent;
        private DataRow pRow;
        private AdvKeyboard pKeyboard;

        public AdvDetailView()
        {
            AutoScroll = true;
            Font = new Font("Tahoma", 12F, FontStyle.Regular);
        }

        /// <summary>
        /// Room kept free at the right for the scroll bar.
        /// </summary>
        public int ScrollbarWidth { get; set; }

        /// <summary>
        /// The touch keyboard of the text fields.
        /// </summary>
        public AdvKeyboard VirtualKeyboard
        {
            get { return pKeyboard; }
            set
            {
                pKeyboard = value;
                foreach (Control control in Controls)
                    if (control is AdvUITextBox)
                        ((AdvUITextBox)control).SetVirtualKeyboard(value);
            }
        }

        public bool CanSee(CbDataColumn field)
        {
            return field.DisplayLevel <= ConfigurationManager.Instance.DisplayLevel;
        }

        public bool CanEdit(CbDataColumn field)
        {
            return field != null && !pComponent.IsReadOnly && !field.ReadOnly && !field.IsLegal &&
                field.AccessLevel <= ConfigurationManager.Instance.AccessLevel;
        }

        /// <summary>
        /// Shows the fields of the row at the view's present width; the editors are named after
        /// their fields.
        /// </summary>
        public void Bind(ConfigComponent component, DataRow row)
        {
            pComponent = component;
            pRow = row;
            SuspendLayout();
            Controls.Clear();
            int top = 0;
            int width = Width - ScrollbarWidth;
            foreach (DataColumn column in component.Columns)
            {
                CbDataColumn field = column as CbDataColumn;
                if (column.ColumnName == SchemaReader.ComponentName || (field != null && !CanSee(field)))
                    continue;

                Label caption = new Label();
                caption.Text = column.Caption;
                caption.TextAlign = ContentAlignment.MiddleLeft;
                caption.Bounds = new Rectangle(4, top + 4, width / 2 - 8, RowHeight - 8);
                caption.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                Controls.Add(caption);

                Control editor = CreateEditor(column, field);
                editor.Name = column.ColumnName;
                editor.Bounds = new Rectangle(width / 2, top + 4, width / 2 - 8, RowHeight - 8);
                editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                editor.Enabled = CanEdit(field);
                Controls.Add(editor);
                top += RowHeight;
            }
            ResumeLayout();
        }

        private Control CreateEditor(DataColumn column, CbDataColumn field)
        {
            object value = pRow[column];
            if (field != null && field.Type is BoolType)
            {
                CheckBox check = new CheckBox();
                check.Checked = true.Equals(value);
                check.CheckedChanged += delegate { Apply(check, column, check.Checked.ToString()); };
                return check;
            }
            DataTable items = field != null && field.Type is EnumType ? EnumTable(column) : null;
            if (items != null)
            {
                ComboBox combo = new ComboBox();
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.DisplayMember = "Translated";
                combo.ValueMember = "Value";
                combo.DataSource = items;
                combo.BindingContext = new BindingContext();
                combo.SelectedValue = value;
                combo.SelectionChangeCommitted += delegate { Apply(combo, column, (string)combo.SelectedValue); };
                return combo;
            }
            AdvUITextBox text = new AdvUITextBox();
            if (field != null && field.Type is IntType)
                text.DataType = AdvUITextBox.DataTypeEnum.Integer;
            else if (field != null && field.Type is FloatType)
                text.DataType = AdvUITextBox.DataTypeEnum.Number;
            text.Text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            text.SetVirtualKeyboard(pKeyboard);
            text.TextChanged += delegate { Apply(text, column, text.Text); };
            return text;
        }

        /// <summary>
        /// The enumeration table that the field's values must come from.
        /// </summary>
        private DataTable EnumTable(DataColumn column)
        {
            foreach (DataRelation relation in pComponent.ParentRelations)
                if (relation.ChildColumns[0] == column)
                    return relation.ParentTable;
            return null;
        }

        /// <summary>
        /// Writes the edited text into the row; a refused value is reported and the row's value
        /// shown again.
        /// </summary>
        private void Apply(Control editor, DataColumn column, string text)
        {
            if (!CanEdit(column as CbDataColumn))
                return;
            string current = Convert.ToString(pRow[column], System.Globalization.CultureInfo.InvariantCulture);
            if (text == current)
                return;
            try
            {
                pComponent.SetValue(pRow, column.ColumnName, text);
            }
            catch (ManagedFramework.Exception e)
            {
                LogFile.ReportError(e);
                editor.Text = current;
            }
        }
    }
}
