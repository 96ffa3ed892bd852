/*
 * Lays out an about dialog of six labels: bold captions at x 0x21 and value labels at x 0x7b on
 * three shared rows, with names and text fetched by index from a string table.
 */
namespace ScanClient
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class AboutForm : Form
    {
        private IContainer components;
        private Label Companylabel;
        private Label Vearsionlabel;
        private Label NetAddresslabel;
        private Label CompanyShowlabel;
        private Label VersionShowlabel;
        private Label ClickNetAddresslabel;

        public AboutForm()
        {
            // InitializeComponent never assigns components, so it stays null and Dispose skips it.
            this.components = null;
            this.InitializeComponent();
        }

        private void ClickNetAddresslabel_Click(object sender, EventArgs e)
        {
            Process.Start("");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Companylabel = new Label();
            this.Vearsionlabel = new Label();
            this.NetAddresslabel = new Label();
            this.CompanyShowlabel = new Label();
            this.VersionShowlabel = new Label();
            this.ClickNetAddresslabel = new Label();
            base.SuspendLayout();
            this.Companylabel.AutoSize = true;
            this.Companylabel.Font = new Font(Resources2.StringTable.GetString(0), 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.Companylabel.Location = new Point(0x21, 30);
            this.Companylabel.Name = Resources2.StringTable.GetString(8);
            this.Companylabel.Size = new Size(0x49, 12);
            this.Companylabel.TabIndex = 0;
            this.Companylabel.Text = Resources2.StringTable.GetString(0x24);
            this.Vearsionlabel.AutoSize = true;
            this.Vearsionlabel.Font = new Font(Resources2.StringTable.GetString(0), 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.Vearsionlabel.Location = new Point(0x21, 0x3f);
            this.Vearsionlabel.Name = Resources2.StringTable.GetString(0x38);
            this.Vearsionlabel.Size = new Size(0x47, 12);
            this.Vearsionlabel.TabIndex = 1;
            this.Vearsionlabel.Text = Resources2.StringTable.GetString(0x56);
            this.NetAddresslabel.AutoSize = true;
            this.NetAddresslabel.Font = new Font(Resources2.StringTable.GetString(0), 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.NetAddresslabel.Location = new Point(0x21, 0x60);
            this.NetAddresslabel.Name = Resources2.StringTable.GetString(0x66);
            this.NetAddresslabel.Size = new Size(0x47, 12);
            this.NetAddresslabel.TabIndex = 2;
            this.NetAddresslabel.Text = Resources2.StringTable.GetString(0x88);
            this.CompanyShowlabel.AutoSize = true;
            this.CompanyShowlabel.Location = new Point(0x7b, 30);
            this.CompanyShowlabel.Name = Resources2.StringTable.GetString(0x98);
            this.CompanyShowlabel.Size = new Size(0, 12);
            this.CompanyShowlabel.TabIndex = 3;
            this.VersionShowlabel.AutoSize = true;
            this.VersionShowlabel.Location = new Point(0x7b, 0x3f);
            this.VersionShowlabel.Name = Resources2.StringTable.GetString(0xbc);
            this.VersionShowlabel.Size = new Size(0x1d, 12);
            this.VersionShowlabel.TabIndex = 4;
            this.VersionShowlabel.Text = Resources2.StringTable.GetString(0xe0);
            this.ClickNetAddresslabel.AutoSize = true;
            this.ClickNetAddresslabel.Location = new Point(0x7b, 0x60);
            this.ClickNetAddresslabel.Name = Resources2.StringTable.GetString(0xec);
            this.ClickNetAddresslabel.Size = new Size(0, 12);
            this.ClickNetAddresslabel.TabIndex = 5;
            this.ClickNetAddresslabel.Click += new EventHandler(this.ClickNetAddresslabel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x161, 0x92);
            base.Controls.Add(this.ClickNetAddresslabel);
            base.Controls.Add(this.VersionShowlabel);
            base.Controls.Add(this.CompanyShowlabel);
            base.Controls.Add(this.NetAddresslabel);
            base.Controls.Add(this.Vearsionlabel);
            base.Controls.Add(this.Companylabel);
            base.Name = Resources2.StringTable.GetString(0x118);
            this.Text = Resources2.StringTable.GetString(0x118);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
