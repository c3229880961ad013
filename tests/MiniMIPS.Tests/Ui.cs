using System;
using System.Collections;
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
            form.Show();
            return form;
        }

        public static T Get<T>(Form form, string field)
        {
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
            int x = 2;
            for (int i = 0; i < grid.Columns.IndexOf(Get<OLVColumn>(form, column)); i++)
                x += grid.Columns[i].Width;
            int y = grid.Items[row].Bounds.Top + 2;
            Invoke(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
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

        // Answers the next dialog that opens while the action runs: types fileName into a file dialog's
        // name box when given, then clicks the button. Gives back the dialog's caption and texts.
        public static List<string> Answer(Form form, string button, Action action, string fileName = null)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                if (dialog == null)
                    return;
                timer.Stop();
                seen.Add(dialog.Text);
                seen.AddRange(Descendants(dialog).OfType<Label>().Select(l => l.Text));
                if (fileName != null)
                    Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                Descendants(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
            action();
            timer.Dispose();
            return seen;
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}
