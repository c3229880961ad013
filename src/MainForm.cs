/*
 * Runs an editor and simulator for a small MIPS-style instruction set: the user builds a list of
 * Instruction objects in an ObjectListView, saves or loads it with BinaryFormatter, exports it
 * into a VHDL template, and steps it through a Simulator. The instruction list, insList, is shared
 * by every part: the list view's aspect getters and putters read and write it, edit handlers
 * change it in place, and Start hands it to a new Simulator. Editing and simulating are two modes.
 * Start turns off cell editing and the editing buttons, and Reset turns them back on. In
 * simulation mode, Step, Run (timer ticks) and Go To each advance the simulator and then redraw
 * its state through DisplaySim.
 */
namespace MiniMIPS
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;
    using BrightIdeasSoftware;

    public partial class MainForm : MIPSForm
    {
        /// <summary>
        /// Operation table that instructions point into; a row's Op cell is shown as this table's
        /// index cast to the Op enum.
        /// </summary>
        OperationList opList;
        List<Instruction> insList;
        /// <summary>
        /// Maps a line index to a highlight color for the current jump or branch target; rebuilt on
        /// every RefreshListView and read by the row formatter.
        /// </summary>
        Dictionary<int, Color> jumpDict;

        /// <summary>
        /// Editing buttons that Start disables together and Reset enables together; Save is not in
        /// this list.
        /// </summary>
        List<Button> buttonList;
        Simulator sim;

        int LastSelected = 0;
        /// <summary>
        /// Set by every edit to the program, cleared by SetFileName, and checked when the form
        /// closes to offer a save.
        /// </summary>
        bool fileChanged;

        /// <summary>
        /// Instruction whose cell is being edited, shared by the value-changed handlers that
        /// CellEditStarting attaches.
        /// </summary>
        Instruction insEditing;

        Button btnAbout;
        Button btnClear;
        SaveFileDialog exportFD;
        Button btnExport;
        Label label1;
        Label label2;
        Label lblLEDs;
        NumericUpDown nudSWs;
        Label lblSWs;
        NumericUpDown nudLEDs;
        Panel panel2;
        Button btnExc;
        OLVColumn colComments;
        Timer simTimer;
        Button btnGoTo;
        Panel panel1;
        Label lblSpeed;
        HScrollBar scrollSpeed;
        Button btnRun;
        Button btnStep;
        ListBox lbMemory;
        Button btnPause;
        Label lblPC;
        ListBox lbRegisters;
        Button btnReset;
        Button btnStart;
        OLVColumn colHex;
        OpenFileDialog openFD;
        SaveFileDialog saveFD;
        Button btnLoad;
        Button btnSave;
        Button btnRemove;
        Button btnUp;
        Button btnDown;
        Button btnAdd;
        OLVColumn colOp;
        OLVColumn colBin;
        OLVColumn colC;
        OLVColumn colB;
        OLVColumn colA;
        OLVColumn colLine;
        ObjectListView olvIns;

        public MainForm()
        {
            InitializeComponent();
            
            opList = new OperationList();

            insList = new List<Instruction>();
            jumpDict = new Dictionary<int, Color>();

            buttonList = new List<Button>();

            // The column delegates must be installed before the first SetObjects, or the first
            // rows would be drawn without them.
            SetupListView();
            RefreshListView(true);

            buttonList.Add(this.btnAdd);
            buttonList.Add(this.btnRemove);
            buttonList.Add(this.btnUp);
            buttonList.Add(this.btnDown);
            buttonList.Add(this.btnLoad);
            buttonList.Add(this.btnClear);

            // With the designer maximum of 20, this starts at 10 and gives a timer interval of
            // 4000 / 10 = 400 ms; the label is set directly because setting Value raises no Scroll
            // event.
            this.scrollSpeed.Value = this.scrollSpeed.Maximum / 2;
            SimSpeedChange(this.scrollSpeed.Maximum / 2);

            // Uses the designer size as the smallest size the window can be shrunk to.
            this.MinimumSize = this.Size;

            SetFileName("untitled.mips");
        }

        /// <summary>
        /// Keeps only the text after the last backslash, so "C:\dir\prog.mips" becomes "prog.mips";
        /// a string with no backslash is returned as it is, and forward slashes are not treated as
        /// separators.
        /// </summary>
        string StripSlash(string str)
        {
            int i = str.LastIndexOf("\\");
            if(i >= 0)
            {
                str = str.Substring(i + 1);
            }
            return str;
        }

        /// <summary>
        /// Both dialogs get the same name so Save and Load start from the current file. Clearing
        /// fileChanged here marks the program as saved, so Save must put it back if writing fails.
        /// </summary>
        void SetFileName(string file)
        {
            openFD.FileName = file;
            saveFD.FileName = file;

            Text = "MiniMIPS Sim - " + StripSlash(file);

            this.fileChanged = false;
        }

        void MainFormLoad(object sender, EventArgs e)
        {

        }

        void SetupListView()
        {
            // The line number is the row's position in insList, so it follows Up, Down, Add and
            // Remove without being stored on the Instruction.
            colLine.AspectGetter = delegate(object x) {
                Instruction ins = (Instruction)x;
                return insList.IndexOf(ins);
            };

            // The enum type returned picks how the cell is shown and which editor appears:
            // branch-equal and store put a source register in the first field, other R- and I-type
            // instructions a destination register, and J-type a plain address. Any other type
            // shows -1.
            colA.AspectGetter = delegate(object x) {
                Instruction ins = (Instruction)x;

                if (ins.Op.Type == OpType.RType || ins.Op.Type == OpType.IType)
                {
                    if (ins.Op.Func == OpFunc.BranchEq || ins.Op.Func == OpFunc.Store)
                    {
                        return (RegsS)ins.Params[0];
                    }
                    else
                    {
                        return (RegsD)ins.Params[0];
                    }
                }
                else if (ins.Op.Type == OpType.JType)
                {
                    return (uint)ins.Params[0];
                }
                else
                {
                    return -1;
                }
            };

            // J-type cells were read as uint, so the edited value comes back boxed as uint and
            // must be unboxed as uint before it becomes an int; other cells come back as enum
            // values that unbox to int.
            colA.AspectPutter = delegate(object x, object y) {
                Instruction ins = (Instruction)x;
                int tmp;

                if (ins.Op.Type == OpType.JType)
                {
                    tmp = (int)(uint)y;
                }
                else
                {
                    tmp = (int)y;
                }

                ins.Params[0] = tmp;
            };

            // Field B is a source register for R- and I-type instructions and blank for J-type,
            // whose address lives only in field A.
            colB.AspectGetter = delegate(object x) {
                Instruction ins = (Instruction)x;

                if (ins.Op.Type == OpType.RType || ins.Op.Type == OpType.IType)
                {
                    return (RegsS)ins.Params[1];
                }
                else if(ins.Op.Type == OpType.JType)
                {
                    return "";
                }
                else
                {
                    return -1;
                }
            };
            colB.AspectPutter = delegate(object x, object y) {
                Instruction ins = (Instruction)x;
                ins.Params[1] = (int)y;
            };


            // Field C is a register for R-type but a raw immediate for I-type, so only R-type gets
            // an enum and a register editor.
            colC.AspectGetter = delegate(object x) {
                Instruction ins = (Instruction)x;

                if (ins.Op.Type == OpType.RType)
                {
                    return (RegsS)ins.Params[2];
                }
                else if (ins.Op.Type == OpType.IType)
                {
                    return ins.Params[2];
                }
                else if (ins.Op.Type == OpType.JType)
                {
                    return "";
                }
                else
                {
                    return -1;
                }
            };
            colC.AspectPutter = delegate(object x, object y) {
                Instruction ins = (Instruction)x;
                ins.Params[2] = (int)y;
            };


            // Relies on the Op enum having the same order as opList, since the enum value is
            // simply the index of the operation in that table.
            colOp.AspectGetter = delegate(object x) {
                Instruction ins = (Instruction)x;
                return (Op)this.opList.IndexOf(ins.Op);
            };

            colOp.AspectPutter = delegate(object x, object y) {
                Instruction ins = (Instruction)x;
                Op op = (Op)y;

                ins.Op = this.opList[(int)op];
            };

            // Runs for every row as it is drawn: the row is first tinted if it is the target of
            // the selected jump, and then the address or offset cell turns white on red if it
            // points outside the program.
            olvIns.RowFormatter = delegate(OLVListItem olvi) {
                Instruction ins = (Instruction)olvi.RowObject;
                int line = insList.IndexOf(ins);


                if (jumpDict.ContainsKey(line))
                {
                    olvi.BackColor = jumpDict[line];
                }

                if (ins.Op.Func == OpFunc.Jump)
                {
                    // StyleSubItems copies the row colors onto each cell before one cell is
                    // changed, so the other cells keep any target highlight once item style stops
                    // applying.
                    int i = olvIns.Columns.IndexOf(colA);

                    if (ins.Params[0] > insList.Count - 1)
                    {
                        StyleSubItems(olvi);
                        olvi.SubItems[i].ForeColor = Color.White;
                        olvi.SubItems[i].BackColor = Color.Red;
                    }
                }
                else if (ins.Op.Func == OpFunc.BranchEq)
                {
                    int i = olvIns.Columns.IndexOf(colC);

                    int dest = ins.Params[2] + line + 1;
                    if (dest < 0 || dest > insList.Count - 1)
                    {
                        StyleSubItems(olvi);
                        olvi.SubItems[i].ForeColor = Color.White;
                        olvi.SubItems[i].BackColor = Color.Red;
                    }
                }
            };
        }

        /// <summary>
        /// Passing true rebuilds the rows from insList and is needed after rows are added, removed
        /// or reordered; false only redraws the existing rows after a change to field values or the
        /// highlight.
        /// </summary>
        void RefreshListView(bool reset)
        {
            jumpDict.Clear();

            int i = olvIns.SelectedIndex;
            if(i >= 0 && i < insList.Count)
            {
                Instruction ins = insList[i];

                // Only the selected instruction's target is highlighted, so jumpDict holds at most
                // one entry; a target outside the list is stored but matches no row.
                if (ins.Op.Func == OpFunc.Jump)
                {
                    jumpDict.Add(ins.Params[0], Color.LightGreen);
                }
                else if (ins.Op.Func == OpFunc.BranchEq)
                {
                    int dest = ins.Params[2] + i + 1;
                    jumpDict.Add(dest, Color.LightGreen);
                }
            }

            if (reset)
            {
                olvIns.SetObjects(insList);
            }
            else
            {
                olvIns.RefreshObjects(insList);
                olvIns.Refresh();
            }
        }

        /// <summary>
        /// Cell colors are ignored while UseItemStyleForSubItems is true, so it is turned off and
        /// every cell starts with the row's own colors.
        /// </summary>
        void StyleSubItems(OLVListItem olvi)
        {
            olvi.UseItemStyleForSubItems = false;
            for (int j = 0; j < olvi.SubItems.Count; j++)
            {
                olvi.SubItems[j].ForeColor = olvi.ForeColor;
                olvi.SubItems[j].BackColor = olvi.BackColor;
            }
        }

        void OlvInsSelectedIndexChanged(object sender, EventArgs e)
        {
            System.Diagnostics.Trace.WriteLine(olvIns.SelectedIndex);

			// Allow jump destination to be found when paused, but not while
			// running.
            if (olvIns.SelectedIndex >= 0 && btnReset.Enabled)
            {
                btnGoTo.Enabled = true;
            }
            else
            {
                btnGoTo.Enabled = false;
            }

			// Update column headers to relevant Register names when selected
			if(olvIns.SelectedIndex >= 0)
			{
                // Reached only when a row is selected; a J-type row changes only the first header
                // and leaves the other two showing their previous text.
                this.LastSelected = olvIns.SelectedIndex;

                Instruction ins = (Instruction)olvIns.SelectedObject;
				
				if(ins.Op.Type == OpType.RType)
				{
					colA.Text = "Rd";
					colB.Text = "Rs";
					colC.Text = "Rt";
				}
				else if(ins.Op.Type == OpType.IType)
				{
					colA.Text = "Rt";
					colB.Text = "Rs";
					colC.Text = "Imm";
				}
                else if (ins.Op.Type == OpType.JType)
                {
                    colA.Text = "Addr";
                }
			}
			else
			{
				colA.Text = "";
				colB.Text = "";
				colC.Text = "";
			}

			// Update jump address highlight
			RefreshListView(false);
		}

		void BtnAddClick(object sender, EventArgs e)
        {
            // A new instruction uses the first operation in opList with fields 1, 0, 0.
            List<int> param = new List<int>();
            param.Add(1);
            for (int i = 1; i < 3; i++)
            {
                param.Add(0);
            }

            Instruction newIns = new Instruction(opList[0], param);

            int index = olvIns.SelectedIndex;

            // Inserts above the selected row, or appends if nothing is selected; selecting the old
            // index afterwards therefore selects the new row, or clears the selection when index
            // was -1.
            if (index >= 0)
            {
                insList.Insert(index, newIns);
            }
            else
            {
                insList.Add(newIns);
            }

            fileChanged = true;

            olvIns.SetObjects(insList);
            olvIns.SelectedIndex = index;
        }

        void BtnUpClick(object sender, EventArgs e)
        {
            int index = olvIns.SelectedIndex;
            // Swaps with the row above and keeps the moved instruction selected; the first row has
            // nothing above it and is left alone.
            if (index >= 1)
            {
                Instruction tmp = insList[index];
                insList[index] = insList[index - 1];
                insList[index - 1] = tmp;

                fileChanged = true;
                RefreshListView(true);
                olvIns.SelectedIndex = index - 1;
            }
        }

        void BtnDownClick(object sender, EventArgs e)
        {
            int index = olvIns.SelectedIndex;
            // The last row cannot move down, and no selection gives -1, so both are skipped.
            if (index >= 0 && index < insList.Count - 1)
            {
                Instruction tmp = insList[index];
                insList[index] = insList[index + 1];
                insList[index + 1] = tmp;

                fileChanged = true;
                RefreshListView(true);
                olvIns.SelectedIndex = index + 1;
            }
        }

        void BtnRemoveClick(object sender, EventArgs e)
        {
            int index = olvIns.SelectedIndex;
            if (index >= 0)
            {
                insList.RemoveAt(index);    
                fileChanged = true;
            }

            // Keeps the selection at the same position after a removal: removing row 3 of 4 leaves
            // 3 rows, so row 2 is selected; an empty list selects -1.
            RefreshListView(true);
            if (index < insList.Count)
            {
                olvIns.SelectedIndex = index;
            }
            else
            {
                olvIns.SelectedIndex = insList.Count - 1;
            }
        }

        void OlvInsItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            System.Diagnostics.Trace.WriteLine("ItemsChanged");
            RefreshListView(false);
        }

        /// <summary>
        /// Any finished cell edit counts as a change to the program even if the value is the same.
        /// </summary>
        void OlvInsCellEditFinishing(object sender, CellEditEventArgs e)
        {
            System.Diagnostics.Trace.WriteLine("CellEditFinished");
            fileChanged = true;
            RefreshListView(false);
        }

        void OlvInsCellEditStarting(object sender, CellEditEventArgs e)
        {
            System.Diagnostics.Trace.WriteLine("CellEditStarting");
            Instruction ins = (Instruction)e.RowObject;
            // Don't allow editing of column B (R source)
            // or column C (R target / immediate) for jump instructions.
            if (ins.Op.Type == OpType.JType && (e.Column == colB || e.Column == colC))
            {
                e.Cancel = true;
            }

            NumericUpDown ctrl;

            // Limits a jump address to 0..127; a value past the last line stays allowed and is
            // flagged red by the row formatter.
            if (ins.Op.Type == OpType.JType && e.Column == colA)
            {
                ctrl = (NumericUpDown)e.Control;
                ctrl.Maximum = 127;
                insEditing = ins;
                ctrl.ValueChanged += new System.EventHandler(ctrl_AValueChanged);
            }
            else if (ins.Op.Type == OpType.IType && e.Column == colC)
            {
                // Limits an I-type immediate to -32..31, the range of a signed 6-bit field.
                ctrl = (NumericUpDown)e.Control;
                ctrl.Maximum = 31;
                ctrl.Minimum = -32;
                insEditing = ins;
                ctrl.ValueChanged += new System.EventHandler(ctrl_CValueChanged);
            }
            // Editing of all other data types is done using combo boxes.
            // Register them their respective handlers.
            else if (e.Control is ComboBox)
            {
                ComboBox cbCtrl = (ComboBox)e.Control;
                insEditing = ins;
                if (e.Column == colOp)
                {
                    cbCtrl.SelectedValueChanged += new System.EventHandler(ctrl_OpSelectedValueChanged);
                }
                else if (e.Column == colA)
                {
                    cbCtrl.SelectedValueChanged += new System.EventHandler(ctrl_ASelectedValueChanged);
                }
                else if (e.Column == colB)
                {
                    cbCtrl.SelectedValueChanged += new System.EventHandler(ctrl_BSelectedValueChanged);
                }
                else if (e.Column == colC)
                {
                    cbCtrl.SelectedValueChanged += new System.EventHandler(ctrl_CSelectedValueChanged);
                }
            }
        }

        void ctrl_AValueChanged(object sender, EventArgs e)
        {
            NumericUpDown ctrl = (NumericUpDown)sender;
            // Writes each spin change into the instruction at once so the red out-of-range marking
            // and the target highlight follow the value being typed.
            insEditing.Params[0] = (int)ctrl.Value;
            this.RefreshListView(false);
        }

        void ctrl_CValueChanged(object sender, EventArgs e)
        {
            NumericUpDown ctrl = (NumericUpDown)sender;
            insEditing.Params[2] = (int)ctrl.Value;
            this.RefreshListView(false);
        }

        void ctrl_OpSelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox ctrl = (ComboBox)sender;
            // The combo box's value is the operation index, the same index the Op enum stands for
            // in the column getter.
            Operation op = opList[(int)ctrl.SelectedValue];
            insEditing.Op = op;
            this.RefreshListView(false);
        }

        void ctrl_ASelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox ctrl = (ComboBox)sender;
            insEditing.Params[0] = (int)ctrl.SelectedValue;
            this.RefreshListView(false);
        }

        void ctrl_BSelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox ctrl = (ComboBox)sender;
            insEditing.Params[1] = (int)ctrl.SelectedValue;
            this.RefreshListView(false);
        }

        void ctrl_CSelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox ctrl = (ComboBox)sender;
            insEditing.Params[2] = (int)ctrl.SelectedValue;
            this.RefreshListView(false);
        }

        /// <summary>
        /// The file name is set before saving, so a failed save keeps the new name but is marked as
        /// unsaved again by Save.
        /// </summary>
        void BtnSaveClick(object sender, EventArgs e)
        {
            DialogResult dr = saveFD.ShowDialog();

            if (dr == DialogResult.OK)
            {
                SetFileName(saveFD.FileName);
                Save(saveFD.FileName);
            }

        }

        public override void Save(string filename)
        {
            // Writes the whole instruction list, including each Instruction and the Operation
            // objects it holds, as one BinaryFormatter graph.
            BinaryFormatter bf = new BinaryFormatter();
            try
            {
                FileStream file = new FileStream(filename, FileMode.Create);
                bf.Serialize(file, this.insList);
                file.Close();
            }
            catch (Exception error)
            {
                this.fileChanged = true;
                MessageBox.Show(error.Message, "Error Saving File!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        void BtnLoadClick(object sender, EventArgs e)
        {
            DialogResult dr = openFD.ShowDialog();

            // Cancelling the dialog changes nothing; if loading fails insList is never assigned,
            // so the old program stays and the file name and changed flag are not touched.
            if (dr == DialogResult.OK)
            {
                BinaryFormatter bf = new BinaryFormatter();
                // Every type named in the file passes through InstructionBinder before
                // BinaryFormatter creates it, and any type it refuses makes Deserialize throw.
                bf.Binder = new InstructionBinder();
                try
                {
                    FileStream file = new FileStream(openFD.FileName, FileMode.Open);
                    this.insList = (List<Instruction>)bf.Deserialize(file);
                    file.Close();

                    SetFileName(openFD.FileName);
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message, "Error Loading File!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Rebuilds the rows whether or not the load worked, since insList may now be a
                // different list object.
                RefreshListView(true);
            }

            for (int i = 0; i < insList.Count; i++)
            {
                System.Diagnostics.Trace.WriteLine(insList[i].Op.Name);
            }
        }

        // Only lets program files name the program's own types and plain
        // collections of them, so a crafted file cannot create other objects.
        sealed class InstructionBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError false, a name that cannot be resolved gives null and is
                // refused the same way as a type that is not allowed.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Unexpected type in file: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Decides recursively: arrays by their element type, generics by their definition and
            /// then each type argument, so List&lt;Instruction&gt; passes because List&lt;&gt; is
            /// allowed and Instruction is declared in this assembly.
            /// </summary>
            static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.Assembly == typeof(InstructionBinder).Assembly)
                {
                    return true;
                }
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal))
                {
                    return true;
                }
                if (type.IsGenericType)
                {
                    Type def = type.GetGenericTypeDefinition();
                    // The three equality comparers are matched by full name because they are not
                    // public types; Dictionary<,> stores its comparer when serialized, so those
                    // types appear in files that hold dictionaries.
                    if (def != typeof(List<>) && def != typeof(Dictionary<,>) && def != typeof(KeyValuePair<,>)
                        && def.FullName != "System.Collections.Generic.GenericEqualityComparer`1"
                        && def.FullName != "System.Collections.Generic.EnumEqualityComparer`1"
                        && def.FullName != "System.Collections.Generic.ObjectEqualityComparer`1")
                    {
                        return false;
                    }
                    foreach (Type arg in type.GetGenericArguments())
                    {
                        if (!IsAllowed(arg))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }
        }

        void BtnStartClick(object sender, EventArgs e)
        {
            // Cell editing is switched off so the program cannot change while the simulator is
            // running it.
            this.olvIns.CellEditActivation = ObjectListView.CellEditActivateMode.None;

            this.btnReset.Enabled = true;
            this.btnStart.Enabled = false;
            this.btnRun.Enabled = true;
            this.btnStep.Enabled = true;
            this.nudSWs.Enabled = true;

            foreach (Button b in buttonList)
            {
                b.Enabled = false;
            }

            // Each Start builds a new Simulator, so starting again after a Reset begins from a new
            // simulator.
            sim = new Simulator(this.insList);

            DisplaySim(true);
        }

        void BtnResetClick(object sender, EventArgs e)
        {
            // Reset only leaves simulation mode and stops the timer; the Simulator object stays
            // until the next Start replaces it.
            this.olvIns.CellEditActivation = ObjectListView.CellEditActivateMode.SingleClick;

            this.btnReset.Enabled = false;
            this.btnStart.Enabled = true;
            this.btnRun.Enabled = false;
            this.btnPause.Enabled = false;
            this.btnStep.Enabled = false;
            this.nudSWs.Enabled = false;

            foreach (Button b in buttonList)
            {
                b.Enabled = true;
            }

            this.simTimer.Enabled = false;
        }

        void BtnRunClick(object sender, EventArgs e)
        {
            this.btnRun.Enabled = false;
            this.btnPause.Enabled = true;
            this.btnStep.Enabled = false;

            // From here each timer tick performs one step; Step is disabled so manual steps cannot
            // run between ticks.
            this.simTimer.Enabled = true;

            this.olvIns.Focus();
        }

        void BtnPauseClick(object sender, EventArgs e)
        {
            this.btnRun.Enabled = true;
            this.btnPause.Enabled = false;
            this.btnStep.Enabled = true;

            this.simTimer.Enabled = false;

            this.olvIns.Focus();
        }

        void ScrollSpeedScroll(object sender, ScrollEventArgs e)
        {
            SimSpeedChange(this.scrollSpeed.Value);
        }

        /// <summary>
        /// Maps a slider value of 1..20 to a step interval of 4000 ms down to 200 ms; the minimum
        /// of 1 keeps the division away from zero.
        /// </summary>
        void SimSpeedChange(int val)
        {
            this.lblSpeed.Text = "Sim Speed " + val.ToString();
            this.simTimer.Interval = 4000 / val;
        }

        void BtnStepClick(object sender, EventArgs e)
        {
            // A status other than Ready is reported, but the buttons stay as they are, so further
            // steps can still be requested.
            Status status = this.sim.Step();

            if (status != Status.Ready)
            {
                MessageBox.Show("Simulation ended with status: " + Enum.GetName(typeof(Status), status));
            }

            this.DisplaySim(true);
        }

        /// <summary>
        /// Redraws all simulator state from sim and moves the list selection to the row at PC,
        /// which also moves the target highlight; focus is false on timer ticks.
        /// </summary>
        void DisplaySim(bool focus)
        {
            lblPC.Text = "PC = " + sim.PC;

            lbRegisters.BeginUpdate();
            lbRegisters.Items.Clear();
            // The loop stops one short of Registers.Count, so the last entry in Registers is not
            // listed.
            for (int i = 0; i < sim.Registers.Count - 1; i++)
            {
                Register r = sim.Registers[i];
                // Where the unsigned reading differs from the signed one, both are shown, unsigned
                // first and signed in parentheses.
                if (r.UValue != r.Value)
                {
                    lbRegisters.Items.Add("$r" + i + " = " + r.UValue + " (" + r.Value + ")");
                }
                else
                {
                    lbRegisters.Items.Add("$r" + i + " = " + r.Value);
                }
            }
            if (sim.SWs != Int8.Unsigned(sim.SWs))
            {
                lbRegisters.Items.Add("$SWs = " + Int8.Unsigned(sim.SWs) + " (" + sim.SWs + ")");
            }
            else
            {
                lbRegisters.Items.Add("$SWs = " + sim.SWs);
            }
            if (sim.LEDs != Int8.Unsigned(sim.LEDs))
            {
                lbRegisters.Items.Add("$LEDs = " + Int8.Unsigned(sim.LEDs) + " (" + sim.LEDs + ")");
            }
            else
            {
                lbRegisters.Items.Add("$LEDs = " + sim.LEDs);
            }
            lbRegisters.EndUpdate();

            lbMemory.BeginUpdate();
            lbMemory.Items.Clear();
            foreach (int addr in sim.Memory.Keys)
            {
                int val = sim.Memory[addr];
                int uval = Int8.Unsigned(val);
                if (val != uval)
                {
                    // Addresses are padded to three digits, so address 7 shows as M[007].
                    lbMemory.Items.Add("M[" + addr.ToString().PadLeft(3, '0') + "] = " + uval + " (" + val + ")");
                }
                else
                {
                    lbMemory.Items.Add("M[" + addr.ToString().PadLeft(3, '0') + "] = " + val);
                }
            }
            lbMemory.EndUpdate();

            // Selecting the PC row also raises SelectedIndexChanged, which refreshes the headers
            // and the jump highlight for the instruction about to run.
            this.olvIns.SelectedIndex = sim.PC;

            if (focus)
                this.olvIns.Focus();

            // Setting nudSWs here raises NudSWsValueChanged, which writes the same unsigned value
            // back into sim.SWs.
            nudLEDs.Value = Int8.Unsigned(sim.LEDs);
            nudSWs.Value = Int8.Unsigned(sim.SWs);

            lblLEDs.Text = BinaryString.FromInt(sim.LEDs, 8);
            lblSWs.Text = BinaryString.FromInt(sim.SWs, 8);
        }

        void SimTimerTick(object sender, EventArgs e)
        {
            Status status = sim.Step();
            DisplaySim(false);

            if (status != Status.Ready)
            {
                // Pausing first stops the timer, so no further steps run while the modal message
                // box is open.
                this.btnPause.PerformClick();
                MessageBox.Show("Simulation ended with status: " + Enum.GetName(typeof(Status), status));
            }
        }

        /// <summary>
        /// Runs the simulator without redrawing until PC reaches the selected row, the status
        /// leaves Ready, or 10000 steps have run, and then redraws once.
        /// </summary>
        void BtnGoToClick(object sender, EventArgs e)
        {
            int destIndex = this.olvIns.SelectedIndex;

			if(destIndex >= 0)
			{
                Status status = Status.Ready;

                // If user clicks "go to" when already at its location, then a
                // step is performed to ensure this function actually does
                // what its label says.
                if (sim.PC == destIndex)
                {
                    status = sim.Step();
                }

                // Loop continuously until the simulator reaches the destination
                int MaxTries = 10000;
                int count = 0;
				// Each loop pass is one step, so the cap limits the work a program that never
				// reaches the row can cause.
				while(status == Status.Ready && sim.PC != destIndex && count < MaxTries)
				{
					status = sim.Step();
                    count++;
				}

                // Reaching the cap shows this message even if the status has also left Ready, in
                // which case the status message follows.
                if (count == MaxTries)
                {
                    MessageBox.Show("Not reached after " + MaxTries + " cycles");
                }

                // Show final simulation status
                if(status != Status.Ready)
                {
                    MessageBox.Show("Simulation ended with status: " + Enum.GetName(typeof(Status), status));
                }

                this.DisplaySim(true);
			}
		}

        void BtnExcClick(object sender, EventArgs e)
        {
            throw new Exception("Test exception");
        }

        void NudSWsValueChanged(object sender, EventArgs e)
        {
            // The switches are edited as an unsigned 0..255 value and stored in the simulator as
            // that int.
            sim.SWs = (int)nudSWs.Value;

            lblSWs.Text = BinaryString.FromInt(sim.SWs, 8);
        }

        /// <summary>
        /// Copies a template file line by line into the chosen file, replacing three placeholder
        /// lines with a header, one comment line per instruction, and one VHDL line per
        /// instruction.
        /// </summary>
        void BtnExportClick(object sender, EventArgs e)
        {
            DialogResult dr = exportFD.ShowDialog();

            if (dr != DialogResult.OK)
            {
                return;
            }

            try
            {
                // The template is opened by a relative name, so it is looked up in the process's
                // current directory.
                TextReader tr = new StreamReader("template.vhdt");
                TextWriter tw = new StreamWriter(exportFD.FileName, false);

                string line;
                while ((line = tr.ReadLine()) != null)
                {
                    if (line.Contains("%TITLE%"))
                    {
                        System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
                        String v = version.Major + "." + version.Minor;

                        tw.WriteLine("-- " + StripSlash(exportFD.FileName) + " - " + StripSlash(saveFD.FileName));
                        tw.WriteLine("-- Created on " + DateTime.Now.ToShortDateString() + " by MiniMIPS Sim " + v);
                    }
                    else if (line.Contains("%COMMENTS%"))
                    {
                        foreach (Instruction ins in this.insList)
                        {
                            // Pads each instruction's text to 30 characters so the comments after
                            // "#" line up.
                            tw.WriteLine("-- " + ins.ToString().PadRight(30, ' ') + " # " + ins.Comments);
                        }
                    }
                    else if (line.Contains("%INSTRUCTIONS%"))
                    {
                        // The column of the placeholder sets the indentation of every instruction
                        // line after the first.
                        int spaces = line.IndexOf("%INSTRUCTIONS%");

                        if (insList.Count > 0)
                        {
                            Instruction ins = insList[0];

                            // The first instruction replaces the placeholder within its own line,
                            // keeping any text before and after it; an empty program writes no
                            // instruction lines at all.
                            tw.WriteLine(line.Replace("%INSTRUCTIONS%", ins.VHDL) + ",  -- " + ins.ToString());
                        }

                        for (int i = 1; i < insList.Count; i++)
                        {
                            Instruction ins = insList[i];

                            // This probably isn't the best way of doing it...
                            String VHDL = ins.VHDL;
                            // Later instructions get the placeholder's column as leading spaces,
                            // so with the placeholder at column 8 each line starts with 8 spaces
                            // and lines up under the first.
                            tw.WriteLine(VHDL.PadLeft(VHDL.Length + spaces, ' ') + ",  -- " + ins.ToString());
                        }
                    }
                    else
                    {
                        tw.WriteLine(line);
                    }
                }

                tr.Close();
                tw.Close();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Error Exporting File!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Answering Yes goes through the Save button, which still shows its dialog; No, or
        /// cancelling that dialog, lets the form close without saving.
        /// </summary>
        void MainFormFormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.fileChanged == true)
            {
                DialogResult dr = MessageBox.Show("Save changes before exit?", "Save Before Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dr == DialogResult.Yes)
                {
                    btnSave.PerformClick();
                }
            }
        }

        void BtnClearClick(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Clear all?", "Clear", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (dr == DialogResult.Yes)
            {
                insList.Clear();
                RefreshListView(true);
                // Resetting the file name also clears fileChanged, so an emptied program is not
                // offered for saving on exit.
                SetFileName("untitled.mips");
            }
        }

        void BtnAboutClick(object sender, EventArgs e)
        {
            Form aboutForm = new AboutForm();
            aboutForm.ShowDialog();
        }
    }
}
