// Stand-in for the ObjectListView library (namespace BrightIdeasSoftware), which NuGet does not serve here.
// Written from MainForm's calls alone: a ListView whose rows are objects, whose columns read and write
// them through AspectGetter/AspectPutter or AspectName, with a RowFormatter and single-click cell editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Imitates enough of ObjectListView for one form: each row is an OLVListItem holding its
    /// object, each OLVColumn reads and writes that object through its getter/putter delegates or a
    /// reflected member, Fill repaints a row, and a left click opens an editor whose value
    /// FinishCellEdit writes back before refreshing the row.
    /// </summary>
    public delegate object AspectGetterDelegate(object rowObject);
    public delegate void AspectPutterDelegate(object rowObject, object newValue);
    public delegate void RowFormatterDelegate(OLVListItem olvItem);
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public class ItemsChangedEventArgs : EventArgs
    {
    }

    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(object rowObject, OLVColumn column, Control control)
        {
            RowObject = rowObject;
            Column = column;
            Control = control;
        }

        public object RowObject { get; private set; }
        public OLVColumn Column { get; private set; }
        public Control Control { get; private set; }
        public bool Cancel { get; set; }
    }

    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; private set; }
    }

    public class OLVColumn : ColumnHeader
    {
        public OLVColumn()
        {
            IsEditable = true;
        }

        public string AspectName { get; set; }
        public bool IsEditable { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }
        public AspectPutterDelegate AspectPutter { get; set; }

        internal object GetValue(object rowObject)
        {
            if (AspectGetter != null)
                return AspectGetter(rowObject);
            MemberInfo member = Aspect(rowObject);
            if (member is PropertyInfo)
                return ((PropertyInfo)member).GetValue(rowObject, null);
            if (member is FieldInfo)
                return ((FieldInfo)member).GetValue(rowObject);
            return null;
        }

        internal void PutValue(object rowObject, object value)
        {
            if (AspectPutter != null)
            {
                AspectPutter(rowObject, value);
                return;
            }
            MemberInfo member = Aspect(rowObject);
            if (member is PropertyInfo)
                ((PropertyInfo)member).SetValue(rowObject, value, null);
            else if (member is FieldInfo)
                ((FieldInfo)member).SetValue(rowObject, value);
        }

        /// <summary>
        /// AspectName is looked up here as a single property or field name; ObjectListView also
        /// follows dotted paths through nested members, which this stub does not resolve.
        /// </summary>
        MemberInfo Aspect(object rowObject)
        {
            if (String.IsNullOrEmpty(AspectName))
                return null;
            Type type = rowObject.GetType();
            return (MemberInfo)type.GetProperty(AspectName) ?? type.GetField(AspectName);
        }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        /// <summary>
        /// Only two modes exist in this stub; ObjectListView also offers others, such as
        /// DoubleClick and F2Only.
        /// </summary>
        public enum CellEditActivateMode { None, SingleClick }

        Control editor;
        OLVListItem editItem;
        OLVColumn editColumn;
        Type editType;

        public event CellEditEventHandler CellEditStarting;
        public event CellEditEventHandler CellEditFinishing;
        public event EventHandler<ItemsChangedEventArgs> ItemsChanged;

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public CellEditActivateMode CellEditActivation { get; set; }
        public RowFormatterDelegate RowFormatter { get; set; }
        /// <summary>
        /// These flags are only stored in this stub; in ObjectListView they drive collapsible
        /// groups, type-ahead search, the column menu on a right-click on the header, and sort
        /// arrows.
        /// </summary>
        public bool HasCollapsibleGroups { get; set; }
        public bool IsSearchOnSortColumn { get; set; }
        public bool SelectColumnsMenuStaysOpen { get; set; }
        public bool SelectColumnsOnRightClick { get; set; }
        public bool ShowSortIndicators { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        public int SelectedIndex
        {
            get { return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1; }
            set
            {
                SelectedIndices.Clear();
                if (value >= 0 && value < Items.Count)
                {
                    Items[value].Selected = true;
                    Items[value].Focused = true;
                    Items[value].EnsureVisible();
                }
            }
        }

        public object SelectedObject
        {
            // Read-only in this stub; ObjectListView's SelectedObject can also be set to select a
            // row.
            get { return SelectedIndex >= 0 ? ((OLVListItem)Items[SelectedIndex]).RowObject : null; }
        }

        public void SetObjects(IEnumerable objects)
        {
            BeginUpdate();
            Items.Clear();
            foreach (object rowObject in objects)
            {
                OLVListItem item = new OLVListItem(rowObject);
                while (item.SubItems.Count < Columns.Count)
                    item.SubItems.Add("");
                Items.Add(item);
                Fill(item);
            }
            EndUpdate();
            if (ItemsChanged != null)
                ItemsChanged(this, new ItemsChangedEventArgs());
        }

        public void RefreshObjects(IList objects)
        {
            BeginUpdate();
            foreach (OLVListItem item in Items)
            {
                if (objects.Contains(item.RowObject))
                    Fill(item);
            }
            EndUpdate();
        }

        // Sets the row's texts from its object and its colours from the list's, then lets RowFormatter style it.
        void Fill(OLVListItem item)
        {
            item.UseItemStyleForSubItems = true;
            item.ForeColor = ForeColor;
            item.BackColor = BackColor;
            for (int i = 0; i < Columns.Count; i++)
            {
                object value = ((OLVColumn)Columns[i]).GetValue(item.RowObject);
                item.SubItems[i].Text = value == null ? "" : value.ToString();
                item.SubItems[i].ForeColor = ForeColor;
                item.SubItems[i].BackColor = BackColor;
            }
            if (RowFormatter != null)
                RowFormatter(item);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (CellEditActivation != CellEditActivateMode.SingleClick || e.Button != MouseButtons.Left)
                return;
            OLVListItem item = (OLVListItem)GetItemAt(e.X, e.Y);
            int left = 0;
            for (int i = 0; item != null && i < Columns.Count; left += Columns[i].Width, i++)
            {
                if (e.X >= left && e.X < left + Columns[i].Width)
                {
                    StartCellEdit(item, (OLVColumn)Columns[i], new Rectangle(left, item.Bounds.Top, Columns[i].Width, item.Bounds.Height));
                    return;
                }
            }
        }

        // Opens the editor for the cell's value: a list of an enum's values, a number box for an int or uint, else a text box.
        void StartCellEdit(OLVListItem item, OLVColumn column, Rectangle bounds)
        {
            FinishCellEdit();
            if (!column.IsEditable)
                return;
            object value = column.GetValue(item.RowObject);
            editType = value == null ? typeof(string) : value.GetType();
            Control control;
            if (editType.IsEnum)
            {
                ComboBox combo = new ComboBox();
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                control = combo;
            }
            else if (editType == typeof(int) || editType == typeof(uint))
            {
                NumericUpDown number = new NumericUpDown();
                number.Minimum = editType == typeof(int) ? int.MinValue : 0m;
                number.Maximum = editType == typeof(int) ? int.MaxValue : (decimal)uint.MaxValue;
                number.Value = Convert.ToDecimal(value);
                control = number;
            }
            else
            {
                control = new TextBox();
                control.Text = value == null ? "" : value.ToString();
            }
            control.Bounds = bounds;
            Controls.Add(control);
            if (editType.IsEnum)
            {
                ((ComboBox)control).DataSource = Enum.GetValues(editType);
                ((ComboBox)control).SelectedItem = value;
            }

            CellEditEventArgs args = new CellEditEventArgs(item.RowObject, column, control);
            if (CellEditStarting != null)
                CellEditStarting(this, args);
            if (args.Cancel)
            {
                Controls.Remove(control);
                control.Dispose();
                return;
            }
            editor = control;
            editItem = item;
            editColumn = column;
            // Here only Enter or leaving the editor ends the edit, and both commit it; in
            // ObjectListView, Escape cancels the edit.
            control.KeyDown += delegate(object sender, KeyEventArgs e) {
                if (e.KeyCode == Keys.Enter)
                    FinishCellEdit();
            };
            control.Leave += delegate { FinishCellEdit(); };
            control.Focus();
        }

        // Hands the editor's value, as the type the getter gave, to the column, then refreshes the row.
        void FinishCellEdit()
        {
            Control control = editor;
            if (control == null)
                return;
            editor = null;
            object value;
            decimal typed;
            NumericUpDown number = control as NumericUpDown;
            // Takes in a number still being typed, within the editor's limits, as a NumericUpDown does on validation.
            if (number != null && decimal.TryParse(number.Text, out typed))
                number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, typed));
            if (editType.IsEnum)
                value = ((ComboBox)control).SelectedValue;
            else if (number != null)
                value = Convert.ChangeType(number.Value, editType);
            else
                value = control.Text;
            if (value != null)
                editColumn.PutValue(editItem.RowObject, value);
            Controls.Remove(control);
            // Raised here after the value has been written, so Cancel has no effect;
            // ObjectListView raises CellEditFinishing before writing, and a handler can cancel the
            // change.
            if (CellEditFinishing != null)
                CellEditFinishing(this, new CellEditEventArgs(editItem.RowObject, editColumn, control));
            control.Dispose();
            RefreshObjects(new[] { editItem.RowObject });
            Focus();
        }
    }
}
