using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiniMIPS.Tests
{
    // Drives MainForm as a user does: its buttons, the grid's cells and the dialogs that open.
    static class Ui
    {
        public static MainForm Start()
        {
            MainForm form = new MainForm();
            // Showing the form creates its controls' handles and lists it in
            // Application.OpenForms, which Answer searches.
            form.Show();
            return form;
        }

        // Adds a line at the end of the program: an op of the list, its three fields and a comment.
        public static Instruction AddLine(MainForm form, string op, int a, int b, int c, string comments = "")
        {
            // With no selection, Add appends rather than inserts.
            Grid(form).SelectedIndex = -1;
            Click(form, "btnAdd");
            Instruction line = Row(form, Grid(form).Items.Count - 1);
            // This sets the row object's fields directly rather than going through the cell
            // editors.
            line.Op = new OperationList().Find(o => o.Name == op);
            line.Params[0] = a;
            line.Params[1] = b;
            line.Params[2] = c;
            line.Comments = comments;
            return line;
        }

        public static T Get<T>(Form form, string field)
        {
            // Reads a private field by its designer name. A wrong name makes GetField return null
            // and the call throw.
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        public static ObjectListView Grid(Form form)
        {
            return Get<ObjectListView>(form, "olvIns");
        }

        public static Instruction Row(Form form, int row)
        {
            return (Instruction)((OLVListItem)Grid(form).Items[row]).RowObject;
        }

        public static string Cell(Form form, int row, string column)
        {
            ObjectListView grid = Grid(form);
            return grid.Items[row].SubItems[grid.Columns.IndexOf(Get<OLVColumn>(form, column))].Text;
        }

        // Clicks a cell of the grid and gives back the editor it opened, or null.
        public static Control ClickCell(Form form, int row, string column)
        {
            ObjectListView grid = Grid(form);
            // x starts 2 pixels in and adds the widths of earlier columns, and y sits 2 below the
            // row top, so the click lands inside the cell.
            int x = 2;
            for (int i = 0; i < grid.Columns.IndexOf(Get<OLVColumn>(form, column)); i++)
                x += grid.Columns[i].Width;
            int y = grid.Items[row].Bounds.Top + 2;
            Invoke(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            // The open cell editor is taken as the first visible child control of the grid.
            return grid.Controls.Cast<Control>().FirstOrDefault(c => c.Visible);
        }

        public static void PressEnter(Control control)
        {
            Invoke(control, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        static void Invoke(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        // Answers each dialog that opens while the action runs with the next button, typing fileName into
        // a file dialog's name box; a dialog with no such button is closed. Gives back each dialog's texts.
        public static List<string> Answer(Form form, Action action, string fileName, params string[] buttons)
        {
            List<string> seen = new List<string>();
            Queue<string> replies = new Queue<string>(buttons);
            Form answered = null;
            Timer timer = new Timer();
            // Polls every 100 ms. Ticks are handled only while some message loop runs, such as the
            // modal dialog's.
            timer.Interval = 100;
            timer.Tick += delegate {
                // Skips the dialog just answered, which may still be visible on the next tick.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form && f != answered && f.Visible);
                // Once the replies run out, further dialogs are left open.
                if (dialog == null || replies.Count == 0)
                    return;
                answered = dialog;
                seen.Add(dialog.Text);
                seen.AddRange(Descendants(dialog).OfType<Label>().Select(l => l.Text));
                // A message box may paint its text itself, from a field of its own.
                seen.AddRange(dialog.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(dialog)).Where(t => t != null));
                seen.AddRange(Descendants(dialog).OfType<ListBox>().SelectMany(l => l.Items.Cast<object>()).Select(i => i.ToString()));
                // The file dialog's name box is its editable drop-down combo.
                ComboBox name = Descendants(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name != null)
                    name.Text = fileName;
                string reply = replies.Dequeue();
                Button button = Descendants(dialog).OfType<Button>().FirstOrDefault(b => b.Text == reply);
                if (button != null)
                    button.PerformClick();
                else
                    dialog.Close();
            };
            timer.Start();
            action();
            // Disposing stops the timer so it cannot answer dialogs opened by a later call.
            timer.Dispose();
            return seen;
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            // Depth first, each parent before its children.
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}
