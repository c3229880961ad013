namespace MiniMIPS
{
    partial class MainForm
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.olvIns = new BrightIdeasSoftware.ObjectListView();
            this.colLine = new BrightIdeasSoftware.OLVColumn();
            this.colOp = new BrightIdeasSoftware.OLVColumn();
            this.colA = new BrightIdeasSoftware.OLVColumn();
            this.colB = new BrightIdeasSoftware.OLVColumn();
            this.colC = new BrightIdeasSoftware.OLVColumn();
            this.colHex = new BrightIdeasSoftware.OLVColumn();
            this.colBin = new BrightIdeasSoftware.OLVColumn();
            this.colComments = new BrightIdeasSoftware.OLVColumn();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.saveFD = new System.Windows.Forms.SaveFileDialog();
            this.openFD = new System.Windows.Forms.OpenFileDialog();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.lbRegisters = new System.Windows.Forms.ListBox();
            this.lblPC = new System.Windows.Forms.Label();
            this.btnPause = new System.Windows.Forms.Button();
            this.lbMemory = new System.Windows.Forms.ListBox();
            this.btnStep = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.scrollSpeed = new System.Windows.Forms.HScrollBar();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnGoTo = new System.Windows.Forms.Button();
            this.simTimer = new System.Windows.Forms.Timer(this.components);
            this.btnExc = new System.Windows.Forms.Button();
            this.nudSWs = new System.Windows.Forms.NumericUpDown();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblLEDs = new System.Windows.Forms.Label();
            this.nudLEDs = new System.Windows.Forms.NumericUpDown();
            this.lblSWs = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.exportFD = new System.Windows.Forms.SaveFileDialog();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnAbout = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.olvIns)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSWs)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLEDs)).BeginInit();
            this.SuspendLayout();
            // 
            // olvIns
            // 
            this.olvIns.AllColumns.Add(this.colLine);
            this.olvIns.AllColumns.Add(this.colOp);
            this.olvIns.AllColumns.Add(this.colA);
            this.olvIns.AllColumns.Add(this.colB);
            this.olvIns.AllColumns.Add(this.colC);
            this.olvIns.AllColumns.Add(this.colHex);
            this.olvIns.AllColumns.Add(this.colBin);
            this.olvIns.AllColumns.Add(this.colComments);
            this.olvIns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.olvIns.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.SingleClick;
            this.olvIns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colLine,
            this.colOp,
            this.colA,
            this.colB,
            this.colC,
            this.colHex,
            this.colBin,
            this.colComments});
            this.olvIns.FullRowSelect = true;
            this.olvIns.GridLines = true;
            this.olvIns.HasCollapsibleGroups = false;
            this.olvIns.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.olvIns.HideSelection = false;
            this.olvIns.IsSearchOnSortColumn = false;
            this.olvIns.Location = new System.Drawing.Point(64, 12);
            this.olvIns.MultiSelect = false;
            this.olvIns.Name = "olvIns";
            this.olvIns.SelectColumnsMenuStaysOpen = false;
            this.olvIns.SelectColumnsOnRightClick = false;
            this.olvIns.ShowGroups = false;
            this.olvIns.ShowSortIndicators = false;
            this.olvIns.Size = new System.Drawing.Size(556, 494);
            this.olvIns.TabIndex = 0;
            this.olvIns.UseCompatibleStateImageBehavior = false;
            this.olvIns.View = System.Windows.Forms.View.Details;
            this.olvIns.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this.OlvInsCellEditFinishing);
            this.olvIns.ItemsChanged += new System.EventHandler<BrightIdeasSoftware.ItemsChangedEventArgs>(this.OlvInsItemsChanged);
            this.olvIns.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.OlvInsCellEditStarting);
            this.olvIns.SelectedIndexChanged += new System.EventHandler(this.OlvInsSelectedIndexChanged);
            // 
            // colLine
            // 
            this.colLine.AspectName = "";
            this.colLine.IsEditable = false;
            this.colLine.Text = "Line";
            this.colLine.Width = 40;
            // 
            // colOp
            // 
            this.colOp.AspectName = "Op";
            this.colOp.Text = "Op";
            this.colOp.Width = 53;
            // 
            // colA
            // 
            this.colA.Text = "";
            this.colA.Width = 40;
            // 
            // colB
            // 
            this.colB.Text = "";
            this.colB.Width = 40;
            // 
            // colC
            // 
            this.colC.Text = "";
            this.colC.Width = 40;
            // 
            // colHex
            // 
            this.colHex.AspectName = "Hex";
            this.colHex.IsEditable = false;
            this.colHex.Text = "Hex";
            this.colHex.Width = 50;
            // 
            // colBin
            // 
            this.colBin.AspectName = "Binary";
            this.colBin.IsEditable = false;
            this.colBin.Text = "Binary";
            this.colBin.Width = 110;
            // 
            // colComments
            // 
            this.colComments.AspectName = "Comments";
            this.colComments.Text = "Comments";
            this.colComments.Width = 145;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(46, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.BtnAddClick);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(12, 84);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(46, 23);
            this.btnUp.TabIndex = 3;
            this.btnUp.Text = "Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.BtnUpClick);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(12, 113);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(46, 23);
            this.btnDown.TabIndex = 4;
            this.btnDown.Text = "Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.BtnDownClick);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(12, 41);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(46, 23);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "Rem";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.BtnRemoveClick);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(12, 190);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(46, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(12, 161);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(46, 23);
            this.btnLoad.TabIndex = 6;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.BtnLoadClick);
            // 
            // saveFD
            // 
            this.saveFD.DefaultExt = "mips";
            this.saveFD.FileName = "untitled.mips";
            this.saveFD.Filter = "MIPS files|*.mips|All files|*.*";
            // 
            // openFD
            // 
            this.openFD.DefaultExt = "mips";
            this.openFD.FileName = "untitled.mips";
            this.openFD.Filter = "MIPS files|*.mips|All files|*.*";
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Enabled = false;
            this.btnReset.Location = new System.Drawing.Point(626, 41);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(46, 23);
            this.btnReset.TabIndex = 11;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.BtnResetClick);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Location = new System.Drawing.Point(626, 12);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(46, 23);
            this.btnStart.TabIndex = 8;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.BtnStartClick);
            // 
            // lbRegisters
            // 
            this.lbRegisters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbRegisters.FormattingEnabled = true;
            this.lbRegisters.Location = new System.Drawing.Point(680, 41);
            this.lbRegisters.Name = "lbRegisters";
            this.lbRegisters.Size = new System.Drawing.Size(98, 121);
            this.lbRegisters.TabIndex = 12;
            // 
            // lblPC
            // 
            this.lblPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPC.BackColor = System.Drawing.SystemColors.Window;
            this.lblPC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPC.Location = new System.Drawing.Point(680, 15);
            this.lblPC.Name = "lblPC";
            this.lblPC.Size = new System.Drawing.Size(98, 20);
            this.lblPC.TabIndex = 13;
            this.lblPC.Text = "PC = 0";
            this.lblPC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPause
            // 
            this.btnPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPause.Enabled = false;
            this.btnPause.Location = new System.Drawing.Point(628, 190);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(46, 23);
            this.btnPause.TabIndex = 14;
            this.btnPause.Text = "Pause";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.BtnPauseClick);
            // 
            // lbMemory
            // 
            this.lbMemory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMemory.FormattingEnabled = true;
            this.lbMemory.Location = new System.Drawing.Point(626, 220);
            this.lbMemory.Name = "lbMemory";
            this.lbMemory.ScrollAlwaysVisible = true;
            this.lbMemory.Size = new System.Drawing.Size(152, 212);
            this.lbMemory.TabIndex = 15;
            // 
            // btnStep
            // 
            this.btnStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStep.Enabled = false;
            this.btnStep.Location = new System.Drawing.Point(626, 84);
            this.btnStep.Name = "btnStep";
            this.btnStep.Size = new System.Drawing.Size(46, 23);
            this.btnStep.TabIndex = 16;
            this.btnStep.Text = "Step";
            this.btnStep.UseVisualStyleBackColor = true;
            this.btnStep.Click += new System.EventHandler(this.BtnStepClick);
            // 
            // btnRun
            // 
            this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRun.Enabled = false;
            this.btnRun.Location = new System.Drawing.Point(628, 161);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(46, 23);
            this.btnRun.TabIndex = 17;
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.BtnRunClick);
            // 
            // scrollSpeed
            // 
            this.scrollSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollSpeed.LargeChange = 1;
            this.scrollSpeed.Location = new System.Drawing.Point(6, 21);
            this.scrollSpeed.Maximum = 20;
            this.scrollSpeed.Minimum = 1;
            this.scrollSpeed.Name = "scrollSpeed";
            this.scrollSpeed.Size = new System.Drawing.Size(84, 16);
            this.scrollSpeed.TabIndex = 18;
            this.scrollSpeed.Value = 5;
            this.scrollSpeed.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollSpeedScroll);
            // 
            // lblSpeed
            // 
            this.lblSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSpeed.Location = new System.Drawing.Point(7, 3);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(84, 18);
            this.lblSpeed.TabIndex = 19;
            this.lblSpeed.Text = "Sim Speed";
            this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.scrollSpeed);
            this.panel1.Controls.Add(this.lblSpeed);
            this.panel1.Location = new System.Drawing.Point(680, 168);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(98, 46);
            this.panel1.TabIndex = 20;
            // 
            // btnGoTo
            // 
            this.btnGoTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGoTo.Enabled = false;
            this.btnGoTo.Location = new System.Drawing.Point(626, 113);
            this.btnGoTo.Name = "btnGoTo";
            this.btnGoTo.Size = new System.Drawing.Size(46, 23);
            this.btnGoTo.TabIndex = 21;
            this.btnGoTo.Text = "Go To";
            this.btnGoTo.UseVisualStyleBackColor = true;
            this.btnGoTo.Click += new System.EventHandler(this.BtnGoToClick);
            // 
            // simTimer
            // 
            this.simTimer.Interval = 1000;
            this.simTimer.Tick += new System.EventHandler(this.SimTimerTick);
            // 
            // btnExc
            // 
            this.btnExc.Location = new System.Drawing.Point(12, 271);
            this.btnExc.Name = "btnExc";
            this.btnExc.Size = new System.Drawing.Size(45, 23);
            this.btnExc.TabIndex = 22;
            this.btnExc.Text = "Exc";
            this.btnExc.UseVisualStyleBackColor = true;
            this.btnExc.Visible = false;
            this.btnExc.Click += new System.EventHandler(this.BtnExcClick);
            // 
            // nudSWs
            // 
            this.nudSWs.Enabled = false;
            this.nudSWs.Location = new System.Drawing.Point(102, 37);
            this.nudSWs.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudSWs.Name = "nudSWs";
            this.nudSWs.Size = new System.Drawing.Size(38, 20);
            this.nudSWs.TabIndex = 23;
            this.nudSWs.ValueChanged += new System.EventHandler(this.NudSWsValueChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.lblLEDs);
            this.panel2.Controls.Add(this.nudLEDs);
            this.panel2.Controls.Add(this.lblSWs);
            this.panel2.Controls.Add(this.nudSWs);
            this.panel2.Location = new System.Drawing.Point(626, 441);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(152, 65);
            this.panel2.TabIndex = 24;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 16);
            this.label2.TabIndex = 29;
            this.label2.Text = "SW";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(1, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 16);
            this.label1.TabIndex = 28;
            this.label1.Text = "LED";
            // 
            // lblLEDs
            // 
            this.lblLEDs.BackColor = System.Drawing.SystemColors.Window;
            this.lblLEDs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLEDs.Location = new System.Drawing.Point(31, 8);
            this.lblLEDs.Name = "lblLEDs";
            this.lblLEDs.Size = new System.Drawing.Size(65, 20);
            this.lblLEDs.TabIndex = 27;
            this.lblLEDs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudLEDs
            // 
            this.nudLEDs.Location = new System.Drawing.Point(102, 8);
            this.nudLEDs.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudLEDs.Name = "nudLEDs";
            this.nudLEDs.ReadOnly = true;
            this.nudLEDs.Size = new System.Drawing.Size(38, 20);
            this.nudLEDs.TabIndex = 26;
            // 
            // lblSWs
            // 
            this.lblSWs.BackColor = System.Drawing.SystemColors.Window;
            this.lblSWs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSWs.Location = new System.Drawing.Point(31, 37);
            this.lblSWs.Name = "lblSWs";
            this.lblSWs.Size = new System.Drawing.Size(65, 20);
            this.lblSWs.TabIndex = 25;
            this.lblSWs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(12, 242);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(45, 23);
            this.btnExport.TabIndex = 25;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.BtnExportClick);
            // 
            // exportFD
            // 
            this.exportFD.DefaultExt = "vhd";
            this.exportFD.FileName = "imem.vhd";
            this.exportFD.Filter = "VHDL files|*.vhd|All files|*.*";
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClear.Location = new System.Drawing.Point(12, 454);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(45, 23);
            this.btnClear.TabIndex = 26;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.BtnClearClick);
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(12, 483);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(45, 23);
            this.btnAbout.TabIndex = 27;
            this.btnAbout.Text = "About";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.BtnAboutClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 514);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btnExc);
            this.Controls.Add(this.btnGoTo);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnStep);
            this.Controls.Add(this.lbMemory);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.lblPC);
            this.Controls.Add(this.lbRegisters);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.olvIns);
            this.Name = "MainForm";
            this.Text = "MiniMIPS Sim";
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.olvIns)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudSWs)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudLEDs)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
