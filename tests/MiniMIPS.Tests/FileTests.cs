/*
 * Covers the form's file handling end to end: saving and loading programs, refusing files that are
 * not programs, the Clear and exit prompts, VHDL export, the About box, and the crash save written
 * when an exception escapes the program. Dialogs are answered through Ui.Answer, which types the
 * given file name and presses the listed buttons in order. It returns the texts each dialog
 * showed, so tests can assert on prompts and errors. Files go to unique temp paths and are deleted
 * after use, except that the crash test uses crashsave.mips in the working directory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace MiniMIPS.Tests
{
    public class FileTests
    {
        static string TempFile(string extension)
        {
            // A GUID in "N" format, 32 hex digits with no dashes, keeps each test's file name
            // distinct.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }

        [Fact]
        public void SaveThenLoadBringsTheProgramBack()
        {
            string file = TempFile(".mips");
            using (MainForm form = Ui.Start())
            {
                Ui.AddLine(form, "sub", 2, 1, 7, "two");
                Ui.AddLine(form, "addi", 1, 0, -3, "minus three");
                Ui.AddLine(form, "j", 0, 0, 0, "again");
                // Answer types the path into the save dialog and presses Save, after which the
                // title ends with the saved file's name.
                Ui.Answer(form, () => Ui.Click(form, "btnSave"), file, "Save");
                Assert.EndsWith(Path.GetFileName(file), form.Text);
            }
            // A second, fresh form loads the file, so the rows can come only from disk.
            using (MainForm form = Ui.Start())
            {
                Ui.Answer(form, () => Ui.Click(form, "btnLoad"), file, "Open");
                Assert.EndsWith(Path.GetFileName(file), form.Text);
                // Register 7 prints as $SWs, so sub with fields 2, 1, 7 reads back as "sub  $r2,
                // $r1, $SWs".
                Assert.Equal(new[] { "sub  $r2, $r1, $SWs", "addi $r1, $r0, -3", "j    0" },
                    Enumerable.Range(0, 3).Select(i => Ui.Row(form, i).ToString()));
                Assert.Equal(new[] { "two", "minus three", "again" }, Enumerable.Range(0, 3).Select(i => Ui.Cell(form, i, "colComments")));
            }
            File.Delete(file);
        }

        [Fact]
        public void LoadRefusesFilesThatAreNotPrograms()
        {
            // Both files must be refused: one is plain text, the other a binary-serialized list
            // holding a Hashtable instead of program lines.
            string text = TempFile(".mips"), foreign = TempFile(".mips");
            File.WriteAllText(text, "add $r1, $r0, $r0");
            using (FileStream stream = File.Create(foreign))
                new BinaryFormatter().Serialize(stream, new List<object> { new Hashtable() });
            using (MainForm form = Ui.Start())
            {
                Ui.AddLine(form, "add", 1, 0, 0, "kept");
                // "Open" answers the file dialog and "OK" dismisses the error box that follows.
                Assert.Contains("Error Loading File!", Ui.Answer(form, () => Ui.Click(form, "btnLoad"), text, "Open", "OK"));
                List<string> refused = Ui.Answer(form, () => Ui.Click(form, "btnLoad"), foreign, "Open", "OK");
                Assert.Contains("Error Loading File!", refused);
                Assert.Contains(refused, t => t.StartsWith("Unexpected type in file"));
                // After both refusals the grid still holds only the line added before, with its
                // comment intact.
                Assert.Single(Ui.Grid(form).Items);
                Assert.Equal("kept", Ui.Cell(form, 0, "colComments"));
            }
            File.Delete(text);
            File.Delete(foreign);
        }

        [Fact]
        public void ClearAsksFirst()
        {
            string file = TempFile(".mips");
            using (MainForm form = Ui.Start())
            {
                Ui.AddLine(form, "add", 1, 0, 0);
                // Saving first moves the title off untitled.mips, so the later assertion shows
                // that Clear resets it.
                Ui.Answer(form, () => Ui.Click(form, "btnSave"), file, "Save");
                Assert.Contains("Clear all?", Ui.Answer(form, () => Ui.Click(form, "btnClear"), null, "No"));
                Assert.Single(Ui.Grid(form).Items);
                Ui.Answer(form, () => Ui.Click(form, "btnClear"), null, "Yes");
                Assert.Empty(Ui.Grid(form).Items);
                Assert.Equal("MiniMIPS Sim - untitled.mips", form.Text);
            }
            File.Delete(file);
        }

        [Fact]
        public void ClosingAfterAChangeOffersToSave()
        {
            using (MainForm form = Ui.Start())
                Assert.Empty(Ui.Answer(form, form.Close, null, "No"));

            string file = TempFile(".mips");
            using (MainForm form = Ui.Start())
            {
                Ui.AddLine(form, "or", 3, 2, 1, "saved on exit");
                // "Yes" accepts the save prompt and "Save" names the file in the dialog that
                // follows; the last form in this test reloads that file.
                List<string> seen = Ui.Answer(form, form.Close, file, "Yes", "Save");
                Assert.Contains("Save changes before exit?", seen);
            }
            using (MainForm form = Ui.Start())
            {
                Ui.AddLine(form, "add", 1, 0, 0);
                // A path under /proc cannot be written, so the save fails, and the close prompt
                // still appears because the program still counts as unsaved.
                Assert.Contains("Error Saving File!", Ui.Answer(form, () => Ui.Click(form, "btnSave"), "/proc/unwritable.mips", "Save", "OK"));
                Assert.Contains("Save changes before exit?", Ui.Answer(form, form.Close, null, "No"));
            }
            using (MainForm form = Ui.Start())
            {
                Ui.Answer(form, () => Ui.Click(form, "btnLoad"), file, "Open");
                Assert.Equal("saved on exit", Ui.Row(form, 0).Comments);
            }
            File.Delete(file);
        }

        [Fact]
        public void ExportWritesTheInstructionMemory()
        {
            string file = TempFile(".vhd");
            using (MainForm form = Ui.Start())
            {
                Ui.AddLine(form, "addi", 1, 0, 5, "five");
                Ui.AddLine(form, "j", 0, 0, 0, "loop");
                Ui.Answer(form, () => Ui.Click(form, "btnExport"), file, "Save");
            }
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            // Each line appears in a header comment with its text, and its own comment follows
            // after "#".
            Assert.Contains(lines, l => l.StartsWith("-- addi $r1, $r0, 5") && l.EndsWith("# five"));
            Assert.Contains(lines, l => l.StartsWith("-- j    0") && l.EndsWith("# loop"));
            // Each instruction becomes two byte literals, high byte first, so addi 1,0,5, encoded
            // as 0x4045, gives x"40",x"45"; first > 0 also requires that this is not the file's
            // first line.
            int first = Array.FindIndex(lines, l => l.Trim() == "x\"40\",x\"45\",  -- addi $r1, $r0, 5");
            Assert.True(first > 0);
            Assert.Equal("x\"20\",x\"00\",  -- j    0", lines[first + 1].Trim());
            // The two data rows are consecutive, and their literals start in the same column.
            Assert.Equal(lines[first].IndexOf('x'), lines[first + 1].IndexOf('x'));
        }

        [Fact]
        public void AboutShowsTheVersionAndBuildDate()
        {
            using (MainForm form = Ui.Start())
            {
                List<string> seen = Ui.Answer(form, () => Ui.Click(form, "btnAbout"), null, "Close");
                Assert.Contains("MiniMIPS Sim 1.0", seen);
                // Substring(12) drops the 12-character "Build Date: " prefix, and the parsed date
                // must fall within one day before today.
                DateTime built = DateTime.Parse(seen.Single(t => t.StartsWith("Build Date: ")).Substring(12));
                Assert.InRange((DateTime.Today - built).TotalDays, 0, 1);
            }
        }

        [Fact]
        public void AnExceptionEscapingTheProgramLeavesACrashSave()
        {
            // Removes any leftover crash save, so the load below can only find the one this run
            // writes.
            File.Delete("crashsave.mips");
            // A Windows Forms timer ticks only once the program's message loop runs, so the
            // delegate acts inside the started application.
            Timer timer = new Timer();
            timer.Tick += delegate {
                timer.Stop();
                MainForm form = Application.OpenForms.OfType<MainForm>().Single();
                Ui.AddLine(form, "add", 4, 5, 6, "crash");
                // BtnExcClick is private and is reached by reflection; the assertion below shows
                // that it throws "Test exception".
                form.GetType().GetMethod("BtnExcClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            };
            timer.Start();
            // Running the entry point through reflection wraps the escaping exception, so the test
            // reads the innermost message through GetBaseException.
            Exception thrown = Assert.ThrowsAny<Exception>(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
            Assert.Equal("Test exception", thrown.GetBaseException().Message);
            using (MainForm form = Ui.Start())
            {
                // crashsave.mips is relative to the working directory, and its full path is what
                // gets typed into the open dialog.
                Ui.Answer(form, () => Ui.Click(form, "btnLoad"), Path.GetFullPath("crashsave.mips"), "Open");
                Assert.Equal("crash", Ui.Row(form, 0).Comments);
            }
            File.Delete("crashsave.mips");
        }
    }
}
