/*
 * Runs programs through the form's simulation controls: starting, stepping, running on the timer,
 * pausing, running to a selected line, the switch and LED registers, and the highlighting of jump
 * and branch targets. Registers and Pc read the register list and the PC label straight from the
 * form's fields, so assertions match the exact display text. Every test builds its program with
 * Ui.AddLine before pressing Start, because Start locks editing until Reset.
 */
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MiniMIPS.Tests
{
    public class SimulationTests
    {
        static string[] Registers(MainForm form)
        {
            // Each item is a display string such as "$r1 = 253 (-3)", indexed by register number,
            // with $SWs at 7 and $LEDs at 8.
            return Ui.Get<ListBox>(form, "lbRegisters").Items.Cast<string>().ToArray();
        }

        static string Pc(MainForm form)
        {
            return Ui.Get<Label>(form, "lblPC").Text;
        }

        [Fact]
        public void StepShowsWhatTheProgramDidAndLocksEditingUntilReset()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.AddLine(form, "addi", 1, 0, -3);
                Ui.AddLine(form, "sw", 1, 0, 2);
                Ui.Click(form, "btnStart");
                Assert.Equal("PC = 0", Pc(form));
                foreach (string button in new[] { "btnAdd", "btnRemove", "btnUp", "btnDown", "btnLoad", "btnClear" })
                    Assert.False(Ui.Get<Button>(form, button).Enabled, button);
                // While a simulation is running, clicking a cell opens no editor.
                Assert.Null(Ui.ClickCell(form, 0, "colOp"));

                Ui.Click(form, "btnStep");
                Assert.Equal("PC = 1", Pc(form));
                // The grid selection follows the PC.
                Assert.Equal(1, Ui.Grid(form).SelectedIndex);
                // -3 wraps to eight bits as 256 - 3 = 253, and the signed value is shown in
                // parentheses.
                Assert.Equal("$r1 = 253 (-3)", Registers(form)[1]);
                Ui.Click(form, "btnStep");
                // sw stores r1 at address $r0 + 2, which is listed as M[002].
                Assert.Equal(new[] { "M[002] = 253 (-3)" }, Ui.Get<ListBox>(form, "lbMemory").Items.Cast<string>());

                // Stepping past the last line ends the run and reports Done in a message box,
                // which is answered with OK.
                Assert.Contains("Simulation ended with status: Done", Ui.Answer(form, () => Ui.Click(form, "btnStep"), null, "OK"));
                Ui.Click(form, "btnReset");
                Assert.True(Ui.Get<Button>(form, "btnAdd").Enabled);
                Assert.IsType<ComboBox>(Ui.ClickCell(form, 0, "colOp"));
            }
        }

        [Fact]
        public void RunStepsOnTheTimerUntilPause()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.AddLine(form, "addi", 1, 1, 1);
                Ui.AddLine(form, "j", 0, 0, 0);
                HScrollBar speed = Ui.Get<HScrollBar>(form, "scrollSpeed");
                speed.Value = 20;
                // Setting Value raises no Scroll event, so OnScroll is invoked directly to make
                // the form react.
                typeof(HScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(speed, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, 20) });
                Assert.Equal("Sim Speed 20", Ui.Get<Label>(form, "lblSpeed").Text);
                // A speed of 20 gives a 200 ms timer interval.
                Assert.Equal(200, Ui.Get<Timer>(form, "simTimer").Interval);

                Ui.Click(form, "btnStart");
                Ui.Click(form, "btnRun");
                Stopwatch clock = Stopwatch.StartNew();
                // DoEvents pumps the timer's ticks while each pass through the loop adds 1 to r1,
                // and the wait gives up after 5 s.
                while (Registers(form)[1] != "$r1 = 2" && clock.ElapsedMilliseconds < 5000)
                    Application.DoEvents();
                Assert.Equal("$r1 = 2", Registers(form)[1]);

                Ui.Click(form, "btnPause");
                string[] paused = Registers(form);
                clock.Restart();
                // Half a second, more than two 200 ms intervals, passing with no register change
                // shows the timer has stopped.
                while (clock.ElapsedMilliseconds < 500)
                    Application.DoEvents();
                Assert.Equal(paused, Registers(form));
                Assert.True(Ui.Get<Button>(form, "btnStep").Enabled);
            }
        }

        [Fact]
        public void GoToRunsToTheSelectedLine()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.AddLine(form, "addi", 1, 1, 1);
                Ui.AddLine(form, "addi", 2, 2, 1);
                Ui.AddLine(form, "j", 0, 0, 0);
                Ui.AddLine(form, "add", 3, 0, 0);
                Ui.Click(form, "btnStart");
                Ui.Grid(form).SelectedIndex = 2;
                Ui.Click(form, "btnGoTo");
                Assert.Equal("PC = 2", Pc(form));
                Ui.Grid(form).SelectedIndex = 1;
                Ui.Click(form, "btnGoTo");
                Assert.Equal("PC = 1", Pc(form));
                Assert.Equal("$r1 = 2", Registers(form)[1]);

                Ui.Grid(form).SelectedIndex = 3;
                Assert.Contains("Not reached after 10000 cycles", Ui.Answer(form, () => Ui.Click(form, "btnGoTo"), null, "OK"));
            }
        }

        [Fact]
        public void SwitchesAreReadAndLedsShowWhatWasWritten()
        {
            using (MainForm form = Ui.Start())
            {
                // With the switches at 200 (11001000), add 7,7,7 reads $SWs twice: 200 + 200 = 400
                // wraps to 144 (10010000) and lands in $LEDs. add 1,7,0 then reads 200 from the
                // switches again.
                Ui.AddLine(form, "add", 7, 7, 7);
                Ui.AddLine(form, "add", 1, 7, 0);
                Ui.Click(form, "btnStart");
                Ui.Get<NumericUpDown>(form, "nudSWs").Value = 200;
                Assert.Equal("11001000", Ui.Get<Label>(form, "lblSWs").Text);
                Ui.Click(form, "btnStep");
                Ui.Click(form, "btnStep");
                Assert.Equal(144, Ui.Get<NumericUpDown>(form, "nudLEDs").Value);
                Assert.Equal("10010000", Ui.Get<Label>(form, "lblLEDs").Text);
                Assert.Equal("$r1 = 200 (-56)", Registers(form)[1]);
                Assert.Equal(new[] { "$SWs = 200 (-56)", "$LEDs = 144 (-112)" }, Registers(form).Skip(7));
            }
        }

        [Fact]
        public void JumpAndBranchTargetsAreHighlighted()
        {
            using (MainForm form = Ui.Start())
            {
                Ui.AddLine(form, "add", 1, 0, 0);
                Ui.AddLine(form, "beq", 0, 0, -2);
                Ui.AddLine(form, "j", 1, 0, 0);
                Ui.AddLine(form, "beq", 0, 0, 5);
                Ui.AddLine(form, "j", 9, 0, 0);
                BrightIdeasSoftware.ObjectListView grid = Ui.Grid(form);
                // Selecting a jump or branch paints its target row light green, and a new
                // selection clears the old target.
                grid.SelectedIndex = 1;
                Assert.Equal(Color.LightGreen, grid.Items[0].BackColor);
                grid.SelectedIndex = 2;
                Assert.Equal(Color.LightGreen, grid.Items[1].BackColor);
                Assert.NotEqual(Color.LightGreen, grid.Items[0].BackColor);

                int colC = grid.Columns.IndexOf(Ui.Get<ColumnHeader>(form, "colC"));
                int colA = grid.Columns.IndexOf(Ui.Get<ColumnHeader>(form, "colA"));
                // An out-of-range target paints the offset or address cell red, while an in-range
                // one does not.
                Assert.Equal(Color.Red, grid.Items[3].SubItems[colC].BackColor);
                Assert.Equal(Color.Red, grid.Items[4].SubItems[colA].BackColor);
                Assert.NotEqual(Color.Red, grid.Items[1].SubItems[colC].BackColor);
            }
        }
    }
}
