/*
 * Dialog for connection and driver options: a baud rate from a fixed table, a serial port read
 * from the registry, and checkboxes whose enabled state follows specifyCOM. The constructor fills
 * the baud combo, sets the HID hint and lists the ports. Load then syncs the enabled controls.
 * Callers read BaudRate and the public controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
namespace ScanClient
{
	public class SettingsForm : System.Windows.Forms.Form
	{
		public int BaudRate 
		{
			get {
				// Needs a selection, because the index goes straight into allBaudRate; for
				// example, index 4 gives 9600.
				int index = BaudRatcomboBox.SelectedIndex;
				baudRate = allBaudRate[index];//查表，获取相应的波特率
				return baudRate;
			}
			set {
				//查表，将参数中的波特率值选中于界面中
				baudRate = 0;
				// A value not in the table, such as 14400, matches nothing and leaves baudRate at
				// 0, which falls back to entry 0 (115200).
				for (int i=0; i<allBaudRate.Length; i++)
				{
					if (value == allBaudRate[i])
					{
						baudRate = value;
						BaudRatcomboBox.SelectedIndex = i;
						break;
					}
				}
				if (baudRate == 0)
				{
					baudRate = allBaudRate[0];
					BaudRatcomboBox.SelectedIndex = 0;
				}
			}
		}
		int baudRate;
		int[] allBaudRate;	//所有可选用的波特率保存在该表中
		public SettingsForm()
		{
			baudRate = 115200;
			// Combo item i is added from entry i, so the index that BaudRate reads maps one to one
			// onto this table.
			allBaudRate = new int[] {115200, 57600, 38400, 19200, 9600, 4800, 2400, 1200, 600, 300};
			InitializeComponent();

			//初始化BaudRatecomboBox控件
			for (int i=0; i<allBaudRate.Length; i++)
			{
				BaudRatcomboBox.Items.Add(allBaudRate[i].ToString());
			}

			hidPrompt.Text = "如果HID已被安装，打开本程序前请先关闭虚拟串口监控程 序，否则程序可能会立即关闭。";
			// Runs after InitializeComponent because it fills ComList, which must already exist.
			GetPort();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{

		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}
		private void GetPort()
		{
			try
			{
				RegistryKey RootKey = Registry.LocalMachine;

				RegistryKey Hardware = RootKey.OpenSubKey("HARDWARE");
				RegistryKey DeviceMap = Hardware.OpenSubKey("DEVICEMAP");
				RegistryKey SerialComm = DeviceMap.OpenSubKey("SERIALCOMM");
				// Each value under HARDWARE\DEVICEMAP\SERIALCOMM holds a port name such as COM3;
				// the value names are used only as keys to fetch them.
				string[] valueName = SerialComm.GetValueNames();
				int valueCount = SerialComm.ValueCount;
				ComList.Items.Clear();

				for (int el=0;el<valueCount;el++)
				{
				  ComList.Items.Add(SerialComm.GetValue(valueName[el]));

				}
				SerialComm.Close();
				DeviceMap.Close();
				Hardware.Close();
				// With no ports, selecting index 0 throws and lands in the catch, as a missing
				// registry key does, so both cases show the same message.
				ComList.SelectedIndex = 0;
			}
			catch
			{
				MessageBox.Show("该设备使用的芯片没有串口或未安装驱动!","提示",MessageBoxButtons.OK);
			}
		}

		private void SettingsForm_Load(object sender, System.EventArgs e)
		{
			// Runs the toggle once so the enabled state matches specifyCOM's initial value before
			// the form appears.
			specifyCOM_CheckedChanged(null, null);
		}

		private void specifyCOM_CheckedChanged(object sender, System.EventArgs e)
		{
			// When checked, the port list is enabled and the search filters and HID hint are
			// disabled; when unchecked, the reverse.
			if (specifyCOM.Checked == true)
			{
				ignoreCOM1.Enabled = false;
				ignoreHID.Enabled = false;
				hidPrompt.Enabled = false;
				ComListLabel.Enabled = true;
				ComList.Enabled = true;
			}
			else
			{
				ignoreCOM1.Enabled = true;
				ignoreHID.Enabled = true;
				hidPrompt.Enabled = true;
				ComListLabel.Enabled = false;
				ComList.Enabled = false;
			}
		}
		#region 代码

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.BaudRatcomboBox = new System.Windows.Forms.ComboBox();
			this.BaudRatlabel = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ComListLabel = new System.Windows.Forms.Label();
			this.ComList = new System.Windows.Forms.ComboBox();
			this.specifyCOM = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.useManualUpgrade = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.hidPrompt = new System.Windows.Forms.RichTextBox();
			this.ignoreHID = new System.Windows.Forms.CheckBox();
			this.ignoreCOM1 = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaudRatcomboBox
			// 
			this.BaudRatcomboBox.FormattingEnabled = true;
			this.BaudRatcomboBox.Location = new System.Drawing.Point(204, 28);
			this.BaudRatcomboBox.Name = "BaudRatcomboBox";
			this.BaudRatcomboBox.Size = new System.Drawing.Size(115, 20);
			this.BaudRatcomboBox.TabIndex = 5;
			this.BaudRatcomboBox.TabStop = false;
			// 
			// BaudRatlabel
			// 
			this.BaudRatlabel.AutoSize = true;
			this.BaudRatlabel.Location = new System.Drawing.Point(157, 31);
			this.BaudRatlabel.Name = "BaudRatlabel";
			this.BaudRatlabel.Size = new System.Drawing.Size(41, 12);
			this.BaudRatlabel.TabIndex = 4;
			this.BaudRatlabel.Text = "波特率:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ComListLabel);
			this.groupBox1.Controls.Add(this.ComList);
			this.groupBox1.Controls.Add(this.specifyCOM);
			this.groupBox1.Controls.Add(this.BaudRatcomboBox);
			this.groupBox1.Controls.Add(this.BaudRatlabel);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(331, 94);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "连接选项";
			// 
			// ComListLabel
			// 
			this.ComListLabel.AutoSize = true;
			this.ComListLabel.Location = new System.Drawing.Point(25, 31);
			this.ComListLabel.Name = "ComListLabel";
			this.ComListLabel.Size = new System.Drawing.Size(29, 12);
			this.ComListLabel.TabIndex = 5;
			this.ComListLabel.Text = "端口:";
			// 
			// ComList
			// 
			this.ComList.FormattingEnabled = true;
			this.ComList.Location = new System.Drawing.Point(58, 28);
			this.ComList.Name = "ComList";
			this.ComList.Size = new System.Drawing.Size(84, 20);
			this.ComList.TabIndex = 4;
			// 
			// specifyCOM
			// 
			this.specifyCOM.AutoSize = true;
			this.specifyCOM.Location = new System.Drawing.Point(27, 64);
			this.specifyCOM.Name = "specifyCOM";
			this.specifyCOM.Size = new System.Drawing.Size(96, 16);
			this.specifyCOM.TabIndex = 3;
			this.specifyCOM.Text = "自动查找连接";
			this.specifyCOM.UseVisualStyleBackColor = true;
			this.specifyCOM.CheckedChanged += new System.EventHandler(this.specifyCOM_CheckedChanged);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(58, 344);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(105, 30);
			this.okButton.TabIndex = 7;
			this.okButton.Text = "确定";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(193, 344);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(105, 30);
			this.button1.TabIndex = 8;
			this.button1.Text = "取消";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.useManualUpgrade);
			this.groupBox2.Location = new System.Drawing.Point(12, 269);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(319, 62);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "固件升级选项";
			this.groupBox2.Visible = false;
			// 
			// useManualUpgrade
			// 
			this.useManualUpgrade.AutoSize = true;
			this.useManualUpgrade.Enabled = false;
			this.useManualUpgrade.Location = new System.Drawing.Point(27, 29);
			this.useManualUpgrade.Name = "useManualUpgrade";
			this.useManualUpgrade.Size = new System.Drawing.Size(96, 16);
			this.useManualUpgrade.TabIndex = 0;
			this.useManualUpgrade.Text = "使用手动模式";
			this.useManualUpgrade.UseVisualStyleBackColor = true;
			this.useManualUpgrade.Visible = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.hidPrompt);
			this.groupBox3.Controls.Add(this.ignoreHID);
			this.groupBox3.Controls.Add(this.ignoreCOM1);
			this.groupBox3.Location = new System.Drawing.Point(12, 123);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(333, 133);
			this.groupBox3.TabIndex = 9;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "驱动选项";
			// 
			// hidPrompt
			// 
			this.hidPrompt.BackColor = System.Drawing.SystemColors.Control;
			this.hidPrompt.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.hidPrompt.Location = new System.Drawing.Point(46, 80);
			this.hidPrompt.Name = "hidPrompt";
			this.hidPrompt.Size = new System.Drawing.Size(240, 54);
			this.hidPrompt.TabIndex = 5;
			this.hidPrompt.Text = "";
			// 
			// ignoreHID
			// 
			this.ignoreHID.AutoSize = true;
			this.ignoreHID.Location = new System.Drawing.Point(27, 59);
			this.ignoreHID.Name = "ignoreHID";
			this.ignoreHID.Size = new System.Drawing.Size(150, 16);
			this.ignoreHID.TabIndex = 4;
			this.ignoreHID.Text = "不搜索 \"HID\" 设备";

			this.ignoreHID.UseVisualStyleBackColor = true;
			// 
			// ignoreCOM1
			// 
			this.ignoreCOM1.AutoSize = true;
			this.ignoreCOM1.Location = new System.Drawing.Point(27, 28);
			this.ignoreCOM1.Name = "ignoreCOM1";
			this.ignoreCOM1.Size = new System.Drawing.Size(132, 16);
			this.ignoreCOM1.TabIndex = 3;
			this.ignoreCOM1.Text = "不搜索 \"com1\" 端口";
			this.ignoreCOM1.UseVisualStyleBackColor = true;
			// 
			// SettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(355, 386);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "配置中心";
			this.Load += new System.EventHandler(this.SettingsForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		private System.ComponentModel.IContainer components;//必需的设计器变量。

		private System.Windows.Forms.ComboBox BaudRatcomboBox;
		private System.Windows.Forms.Label BaudRatlabel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.GroupBox groupBox2;
		public System.Windows.Forms.CheckBox useManualUpgrade;
		public System.Windows.Forms.CheckBox specifyCOM;
		public System.Windows.Forms.ComboBox ComList;
		public System.Windows.Forms.Label ComListLabel;
		private System.Windows.Forms.GroupBox groupBox3;
		public System.Windows.Forms.RichTextBox hidPrompt;
		public System.Windows.Forms.CheckBox ignoreHID;
		public System.Windows.Forms.CheckBox ignoreCOM1;
	}
}
