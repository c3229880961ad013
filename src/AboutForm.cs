/*
 * Shows an about dialog. The constructor first builds the label, list box and link label, then
 * fills the title and detail list from the running assembly's version. Clicking the link label
 * passes a fixed web address to Process.Start.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace MiniMIPS
{
    public class AboutForm : Form
    {
        private LinkLabel linkProject;
        private ListBox lbDetails;
        private Label lblTitle;
        private IContainer components = null;

        public AboutForm()
        {
            InitializeComponent();

            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            // The build part of the version is read as a number of days added to a fixed base day,
            // so the shown date only makes sense if builds are numbered that way.
            DateTime buildDate = new DateTime(2000, 1, 1).AddDays(version.Build);

            // Only major and minor are appended, so version 1.4 adds " 1.4" to the designer title.
            lblTitle.Text = lblTitle.Text + " " + version.Major + "." + version.Minor;

            lbDetails.Items.Add("Created by Alex Carter and Sam Morgan");
            lbDetails.Items.Add("Build Date: " + buildDate.ToShortDateString());
            lbDetails.Items.Add("Electrical and Computer Engineering Department");
            lbDetails.Items.Add("Northfield Institute");
            lbDetails.Items.Add("Contact Email: contact@institute.example");
        }

        private void LinkProjectLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string link = @"http://minimips-sim.example/";
            Process.Start(link);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lbDetails = new ListBox();
            this.linkProject = new LinkLabel();
            this.SuspendLayout();
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(260, 23);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "MiniMIPS Sim";
            this.lbDetails.BackColor = System.Drawing.SystemColors.Control;
            this.lbDetails.BorderStyle = BorderStyle.None;
            this.lbDetails.FormattingEnabled = true;
            this.lbDetails.Location = new System.Drawing.Point(34, 61);
            this.lbDetails.Name = "lbDetails";
            this.lbDetails.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lbDetails.Size = new System.Drawing.Size(238, 78);
            this.lbDetails.TabIndex = 2;
            this.linkProject.Location = new System.Drawing.Point(34, 35);
            this.linkProject.Name = "linkProject";
            this.linkProject.Size = new System.Drawing.Size(107, 23);
            this.linkProject.TabIndex = 3;
            this.linkProject.TabStop = true;
            this.linkProject.Text = "Google Code Project";
            this.linkProject.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkProjectLinkClicked);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 142);
            this.Controls.Add(this.linkProject);
            this.Controls.Add(this.lbDetails);
            this.Controls.Add(this.lblTitle);
            this.Name = "AboutForm";
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
