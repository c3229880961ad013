/*
 * Drives the main form through the Ui helper the way a user edits a program. The tests check the
 * empty start state, insert, remove and move grid rows, and edit cells through the in-place
 * editors the grid opens. Each test starts its own form and disposes it. Row objects fetched with
 * Ui.Row are compared by identity, so one instruction can be followed as rows move.
 */
using System.Windows.Forms;
using BrightIdeasSoftware;
using Xunit;

namespace MiniMIPS.Tests
{
    public class EditingTests
    {
        [Fact]
        public void StartShowsAnEmptyUntitledProgram()
        {
            using (MainForm form = Ui.Start())
            {
                Assert.Equal("MiniMIPS Sim - untitled.mips", form.Text);
                Assert.Empty(Ui.Grid(form).Items);
                // Before a simulation starts, only Start is usable and the other simulation
                // buttons stay disabled.
                Assert.True(Ui.Get<Button>(form, "btnStart").Enabled);
                foreach (string button in new[] { "btnReset", "btnStep", "btnRun", "btnPause", "btnGoTo" })
                    Assert.False(Ui.Get<Button>(form, button).Enabled, button);
                Assert.Equal("Sim Speed 10", Ui.Get<Label>(form, "lblSpeed").Text);
            }
        }

        [Fact]
        public void AddRemoveUpAndDownReorderTheLines()
        {
            using (MainForm form = Ui.Start())
            {
                ObjectListView grid = Ui.Grid(form);
                for (int i = 0; i < 3; i++)
                    Ui.Click(form, "btnAdd");
                Instruction a = Ui.Row(form, 0), b = Ui.Row(form, 1), c = Ui.Row(form, 2);
                Assert.Equal("add  $r1, $r0, $r0", a.ToString());

                // With a row selected, Add inserts before it, so the new line lands at index 1 and
                // pushes b and c down to give a, added, b, c.
                grid.SelectedIndex = 1;
                Ui.Click(form, "btnAdd");
                Instruction added = Ui.Row(form, 1);
                Assert.Equal(new[] { a, added, b, c }, new[] { Ui.Row(form, 0), Ui.Row(form, 1), Ui.Row(form, 2), Ui.Row(form, 3) });

                // Remove at index 1 drops the added line, and the selection stays at index 1,
                // which now holds b, so the next Up moves b.
                grid.SelectedIndex = 1;
                Ui.Click(form, "btnRemove");
                Assert.Equal(3, grid.Items.Count);
                Assert.Same(b, Ui.Row(form, 1));

                Ui.Click(form, "btnUp");
                Assert.Same(b, Ui.Row(form, 0));
                Assert.Equal(0, grid.SelectedIndex);
                // Up on the top row leaves the order unchanged.
                Ui.Click(form, "btnUp");
                Assert.Same(b, Ui.Row(form, 0));

                // The order is now b, a, c; Down moves a to the bottom and the selection follows
                // it, and a second Down at the bottom changes nothing.
                grid.SelectedIndex = 1;
                Ui.Click(form, "btnDown");
                Assert.Same(a, Ui.Row(form, 2));
                Assert.Equal(2, grid.SelectedIndex);
                Ui.Click(form, "btnDown");
                Assert.Same(a, Ui.Row(form, 2));
                // The line column is renumbered from 0 after every move.
                for (int i = 0; i < 3; i++)
                    Assert.Equal(i.ToString(), Ui.Cell(form, i, "colLine"));
            }
        }

        [Fact]
        public void EditingAFieldUpdatesTheRowAndItsCodes()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.Click(form, "btnAdd");
                ComboBox op = (ComboBox)Ui.ClickCell(form, 0, "colOp");
                op.SelectedItem = Op.ADDI;
                Ui.PressEnter(op);
                Assert.Equal("addi $r1, $r0, 0", Ui.Row(form, 0).ToString());
                Assert.Equal("ADDI", Ui.Cell(form, 0, "colOp"));
                // The expected bits split as 0100, then 000 for the $r0 field, 001 for $r1 and a
                // six-bit immediate of 000000, giving 0x4040; an immediate of 5 gives 0x4045.
                Assert.Equal("4040", Ui.Cell(form, 0, "colHex"));

                Ui.Grid(form).SelectedIndex = 0;
                // Selecting a row relabels the A, B and C column headers to that op's fields.
                Assert.Equal("Rt Rs Imm", Ui.Get<OLVColumn>(form, "colA").Text + " " + Ui.Get<OLVColumn>(form, "colB").Text + " " + Ui.Get<OLVColumn>(form, "colC").Text);

                NumericUpDown imm = (NumericUpDown)Ui.ClickCell(form, 0, "colC");
                // The range -32..31 is a six-bit signed immediate.
                Assert.Equal(-32, imm.Minimum);
                Assert.Equal(31, imm.Maximum);
                imm.Value = 5;
                Ui.PressEnter(imm);
                Assert.Equal("4045", Ui.Cell(form, 0, "colHex"));
                Assert.Equal("0100000001000101", Ui.Cell(form, 0, "colBin"));

                TextBox comments = (TextBox)Ui.ClickCell(form, 0, "colComments");
                comments.Text = "five";
                Ui.PressEnter(comments);
                Assert.Equal("five", Ui.Row(form, 0).Comments);

                op = (ComboBox)Ui.ClickCell(form, 0, "colOp");
                op.SelectedItem = Op.J;
                Ui.PressEnter(op);
                // After switching to J only column A takes a value: B and C open no editor, and
                // the address editor tops out at 127.
                Assert.Null(Ui.ClickCell(form, 0, "colB"));
                Assert.Null(Ui.ClickCell(form, 0, "colC"));
                NumericUpDown addr = (NumericUpDown)Ui.ClickCell(form, 0, "colA");
                Assert.Equal(127, addr.Maximum);
            }
        }
    }
}
