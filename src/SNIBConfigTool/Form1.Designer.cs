namespace SNIBConfigTool
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.dgDevices = new System.Windows.Forms.DataGridView();
            this.Devices = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSearch = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtIPv6MulticastAddress = new System.Windows.Forms.TextBox();
            this.Device_IPv6_Multicast_Address = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtIPv6Gateway = new System.Windows.Forms.TextBox();
            this.txtIPv6Address = new System.Windows.Forms.TextBox();
            this.txtIPv4Gateway = new System.Windows.Forms.TextBox();
            this.txtSubnetMask = new System.Windows.Forms.TextBox();
            this.txtDeviceIPAddress = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.MaskedTextBox();
            this.chkDHCPMode = new System.Windows.Forms.CheckBox();
            this.txtHostName = new System.Windows.Forms.TextBox();
            this.txtIPv6PrefixLen = new System.Windows.Forms.TextBox();
            this.Device_IPv6_Gateway = new System.Windows.Forms.Label();
            this.Device_IPv6_Prefix_Len = new System.Windows.Forms.Label();
            this.Device_IPv6_Address = new System.Windows.Forms.Label();
            this.Device_Default_Gateway = new System.Windows.Forms.Label();
            this.Device_IP_Address = new System.Windows.Forms.Label();
            this.Device_Subnet_Mask = new System.Windows.Forms.Label();
            this.Device_Port = new System.Windows.Forms.Label();
            this.Device_Hostname = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdIpv6 = new System.Windows.Forms.RadioButton();
            this.rdIpv4 = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.radSearchIP = new System.Windows.Forms.RadioButton();
            this.radSearchAll = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgDevices)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgDevices
            // 
            this.dgDevices.AllowUserToAddRows = false;
            this.dgDevices.AllowUserToDeleteRows = false;
            this.dgDevices.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgDevices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Devices});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgDevices.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgDevices.Location = new System.Drawing.Point(12, 49);
            this.dgDevices.MultiSelect = false;
            this.dgDevices.Name = "dgDevices";
            this.dgDevices.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgDevices.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgDevices.RowHeadersVisible = false;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgDevices.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDevices.Size = new System.Drawing.Size(726, 177);
            this.dgDevices.TabIndex = 0;
            this.dgDevices.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDevices_CellDoubleClick);
            // 
            // Devices
            // 
            this.Devices.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Devices.HeaderText = "Devices";
            this.Devices.Name = "Devices";
            this.Devices.ReadOnly = true;
            this.Devices.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Devices.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(638, 13);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(102, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtIPv6MulticastAddress);
            this.groupBox1.Controls.Add(this.Device_IPv6_Multicast_Address);
            this.groupBox1.Location = new System.Drawing.Point(12, 238);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(726, 50);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "General Configuration";
            // 
            // txtIPv6MulticastAddress
            // 
            this.txtIPv6MulticastAddress.Enabled = false;
            this.txtIPv6MulticastAddress.Location = new System.Drawing.Point(274, 21);
            this.txtIPv6MulticastAddress.Name = "txtIPv6MulticastAddress";
            this.txtIPv6MulticastAddress.Size = new System.Drawing.Size(269, 20);
            this.txtIPv6MulticastAddress.TabIndex = 7;
            // 
            // Device_IPv6_Multicast_Address
            // 
            this.Device_IPv6_Multicast_Address.AutoSize = true;
            this.Device_IPv6_Multicast_Address.Location = new System.Drawing.Point(62, 24);
            this.Device_IPv6_Multicast_Address.Name = "Device_IPv6_Multicast_Address";
            this.Device_IPv6_Multicast_Address.Size = new System.Drawing.Size(161, 13);
            this.Device_IPv6_Multicast_Address.TabIndex = 0;
            this.Device_IPv6_Multicast_Address.Text = "Device_IPv6_Multicast_Address";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtIPv6Gateway);
            this.groupBox2.Controls.Add(this.txtIPv6Address);
            this.groupBox2.Controls.Add(this.txtIPv4Gateway);
            this.groupBox2.Controls.Add(this.txtSubnetMask);
            this.groupBox2.Controls.Add(this.txtDeviceIPAddress);
            this.groupBox2.Controls.Add(this.txtPort);
            this.groupBox2.Controls.Add(this.chkDHCPMode);
            this.groupBox2.Controls.Add(this.txtHostName);
            this.groupBox2.Controls.Add(this.txtIPv6PrefixLen);
            this.groupBox2.Controls.Add(this.Device_IPv6_Gateway);
            this.groupBox2.Controls.Add(this.Device_IPv6_Prefix_Len);
            this.groupBox2.Controls.Add(this.Device_IPv6_Address);
            this.groupBox2.Controls.Add(this.Device_Default_Gateway);
            this.groupBox2.Controls.Add(this.Device_IP_Address);
            this.groupBox2.Controls.Add(this.Device_Subnet_Mask);
            this.groupBox2.Controls.Add(this.Device_Port);
            this.groupBox2.Controls.Add(this.Device_Hostname);
            this.groupBox2.Location = new System.Drawing.Point(12, 289);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(726, 320);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Device Configuration";
            // 
            // txtIPv6Gateway
            // 
            this.txtIPv6Gateway.Location = new System.Drawing.Point(274, 256);
            this.txtIPv6Gateway.Name = "txtIPv6Gateway";
            this.txtIPv6Gateway.Size = new System.Drawing.Size(269, 20);
            this.txtIPv6Gateway.TabIndex = 27;
            // 
            // txtIPv6Address
            // 
            this.txtIPv6Address.Location = new System.Drawing.Point(274, 188);
            this.txtIPv6Address.Name = "txtIPv6Address";
            this.txtIPv6Address.Size = new System.Drawing.Size(269, 20);
            this.txtIPv6Address.TabIndex = 26;
            // 
            // txtIPv4Gateway
            // 
            this.txtIPv4Gateway.Location = new System.Drawing.Point(274, 156);
            this.txtIPv4Gateway.Name = "txtIPv4Gateway";
            this.txtIPv4Gateway.Size = new System.Drawing.Size(269, 20);
            this.txtIPv4Gateway.TabIndex = 25;
            // 
            // txtSubnetMask
            // 
            this.txtSubnetMask.Location = new System.Drawing.Point(274, 120);
            this.txtSubnetMask.Name = "txtSubnetMask";
            this.txtSubnetMask.Size = new System.Drawing.Size(269, 20);
            this.txtSubnetMask.TabIndex = 24;
            // 
            // txtDeviceIPAddress
            // 
            this.txtDeviceIPAddress.Location = new System.Drawing.Point(274, 90);
            this.txtDeviceIPAddress.Name = "txtDeviceIPAddress";
            this.txtDeviceIPAddress.Size = new System.Drawing.Size(269, 20);
            this.txtDeviceIPAddress.TabIndex = 23;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(274, 53);
            this.txtPort.Mask = "#####";
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(269, 20);
            this.txtPort.TabIndex = 22;
            // 
            // chkDHCPMode
            // 
            this.chkDHCPMode.AutoSize = true;
            this.chkDHCPMode.Location = new System.Drawing.Point(274, 292);
            this.chkDHCPMode.Name = "chkDHCPMode";
            this.chkDHCPMode.Size = new System.Drawing.Size(122, 17);
            this.chkDHCPMode.TabIndex = 16;
            this.chkDHCPMode.Text = "Enable DHCP Mode";
            this.chkDHCPMode.UseVisualStyleBackColor = true;
            this.chkDHCPMode.CheckedChanged += new System.EventHandler(this.chkDHCPMode_CheckedChanged);
            // 
            // txtHostName
            // 
            this.txtHostName.Location = new System.Drawing.Point(274, 19);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new System.Drawing.Size(269, 20);
            this.txtHostName.TabIndex = 8;
            // 
            // txtIPv6PrefixLen
            // 
            this.txtIPv6PrefixLen.Location = new System.Drawing.Point(274, 223);
            this.txtIPv6PrefixLen.MaxLength = 5;
            this.txtIPv6PrefixLen.Name = "txtIPv6PrefixLen";
            this.txtIPv6PrefixLen.Size = new System.Drawing.Size(269, 20);
            this.txtIPv6PrefixLen.TabIndex = 14;
            // 
            // Device_IPv6_Gateway
            // 
            this.Device_IPv6_Gateway.AutoSize = true;
            this.Device_IPv6_Gateway.Location = new System.Drawing.Point(62, 260);
            this.Device_IPv6_Gateway.Name = "Device_IPv6_Gateway";
            this.Device_IPv6_Gateway.Size = new System.Drawing.Size(117, 13);
            this.Device_IPv6_Gateway.TabIndex = 9;
            this.Device_IPv6_Gateway.Text = "Device_IPv6_Gateway";
            // 
            // Device_IPv6_Prefix_Len
            // 
            this.Device_IPv6_Prefix_Len.AutoSize = true;
            this.Device_IPv6_Prefix_Len.Location = new System.Drawing.Point(62, 226);
            this.Device_IPv6_Prefix_Len.Name = "Device_IPv6_Prefix_Len";
            this.Device_IPv6_Prefix_Len.Size = new System.Drawing.Size(125, 13);
            this.Device_IPv6_Prefix_Len.TabIndex = 8;
            this.Device_IPv6_Prefix_Len.Text = "Device_IPv6_Prefix_Len";
            // 
            // Device_IPv6_Address
            // 
            this.Device_IPv6_Address.AutoSize = true;
            this.Device_IPv6_Address.Location = new System.Drawing.Point(62, 192);
            this.Device_IPv6_Address.Name = "Device_IPv6_Address";
            this.Device_IPv6_Address.Size = new System.Drawing.Size(113, 13);
            this.Device_IPv6_Address.TabIndex = 7;
            this.Device_IPv6_Address.Text = "Device_IPv6_Address";
            // 
            // Device_Default_Gateway
            // 
            this.Device_Default_Gateway.AutoSize = true;
            this.Device_Default_Gateway.Location = new System.Drawing.Point(62, 158);
            this.Device_Default_Gateway.Name = "Device_Default_Gateway";
            this.Device_Default_Gateway.Size = new System.Drawing.Size(129, 13);
            this.Device_Default_Gateway.TabIndex = 5;
            this.Device_Default_Gateway.Text = "Device_Default_Gateway";
            // 
            // Device_IP_Address
            // 
            this.Device_IP_Address.AutoSize = true;
            this.Device_IP_Address.Location = new System.Drawing.Point(62, 90);
            this.Device_IP_Address.Name = "Device_IP_Address";
            this.Device_IP_Address.Size = new System.Drawing.Size(101, 13);
            this.Device_IP_Address.TabIndex = 4;
            this.Device_IP_Address.Text = "Device_IP_Address";
            // 
            // Device_Subnet_Mask
            // 
            this.Device_Subnet_Mask.AutoSize = true;
            this.Device_Subnet_Mask.Location = new System.Drawing.Point(62, 124);
            this.Device_Subnet_Mask.Name = "Device_Subnet_Mask";
            this.Device_Subnet_Mask.Size = new System.Drawing.Size(113, 13);
            this.Device_Subnet_Mask.TabIndex = 3;
            this.Device_Subnet_Mask.Text = "Device_Subnet_Mask";
            // 
            // Device_Port
            // 
            this.Device_Port.AutoSize = true;
            this.Device_Port.Location = new System.Drawing.Point(62, 56);
            this.Device_Port.Name = "Device_Port";
            this.Device_Port.Size = new System.Drawing.Size(66, 13);
            this.Device_Port.TabIndex = 2;
            this.Device_Port.Text = "Device_Port";
            // 
            // Device_Hostname
            // 
            this.Device_Hostname.AutoSize = true;
            this.Device_Hostname.Location = new System.Drawing.Point(62, 22);
            this.Device_Hostname.Name = "Device_Hostname";
            this.Device_Hostname.Size = new System.Drawing.Size(95, 13);
            this.Device_Hostname.TabIndex = 1;
            this.Device_Hostname.Text = "Device_Hostname";
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(636, 616);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(102, 23);
            this.btnSave.TabIndex = 17;
            this.btnSave.Text = "Send To Device";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(518, 616);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(102, 23);
            this.btnClose.TabIndex = 18;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdIpv6);
            this.groupBox3.Controls.Add(this.rdIpv4);
            this.groupBox3.Location = new System.Drawing.Point(12, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(146, 41);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Network Type";
            // 
            // rdIpv6
            // 
            this.rdIpv6.AutoSize = true;
            this.rdIpv6.Location = new System.Drawing.Point(65, 15);
            this.rdIpv6.Name = "rdIpv6";
            this.rdIpv6.Size = new System.Drawing.Size(47, 17);
            this.rdIpv6.TabIndex = 6;
            this.rdIpv6.Text = "IPv6";
            this.rdIpv6.UseVisualStyleBackColor = true;
            this.rdIpv6.CheckedChanged += new System.EventHandler(this.rdIpv6_CheckedChanged);
            // 
            // rdIpv4
            // 
            this.rdIpv4.AutoSize = true;
            this.rdIpv4.Location = new System.Drawing.Point(6, 15);
            this.rdIpv4.Name = "rdIpv4";
            this.rdIpv4.Size = new System.Drawing.Size(47, 17);
            this.rdIpv4.TabIndex = 5;
            this.rdIpv4.Text = "IPv4";
            this.rdIpv4.UseVisualStyleBackColor = true;
            this.rdIpv4.CheckedChanged += new System.EventHandler(this.rdIpv4_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtIPAddress);
            this.groupBox4.Controls.Add(this.radSearchIP);
            this.groupBox4.Controls.Add(this.radSearchAll);
            this.groupBox4.Location = new System.Drawing.Point(161, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(471, 41);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Search Type";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(302, 14);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(163, 20);
            this.txtIPAddress.TabIndex = 23;
            this.txtIPAddress.Text = "0.0.0.0";
            this.txtIPAddress.Visible = false;
            // 
            // radSearchIP
            // 
            this.radSearchIP.AutoSize = true;
            this.radSearchIP.Location = new System.Drawing.Point(151, 15);
            this.radSearchIP.Name = "radSearchIP";
            this.radSearchIP.Size = new System.Drawing.Size(152, 17);
            this.radSearchIP.TabIndex = 22;
            this.radSearchIP.Text = "Specific Device in network";
            this.radSearchIP.UseVisualStyleBackColor = true;
            this.radSearchIP.CheckedChanged += new System.EventHandler(this.radSearchIP_CheckedChanged);
            // 
            // radSearchAll
            // 
            this.radSearchAll.AutoSize = true;
            this.radSearchAll.Checked = true;
            this.radSearchAll.Location = new System.Drawing.Point(5, 15);
            this.radSearchAll.Name = "radSearchAll";
            this.radSearchAll.Size = new System.Drawing.Size(130, 17);
            this.radSearchAll.TabIndex = 21;
            this.radSearchAll.TabStop = true;
            this.radSearchAll.Text = "All Devices in network";
            this.radSearchAll.UseVisualStyleBackColor = true;
            this.radSearchAll.CheckedChanged += new System.EventHandler(this.radSearchAll_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 646);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.dgDevices);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "SNIB Hunt and Configure";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgDevices)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgDevices;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtIPv6MulticastAddress;
        private System.Windows.Forms.Label Device_IPv6_Multicast_Address;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtHostName;
        private System.Windows.Forms.TextBox txtIPv6PrefixLen;
        private System.Windows.Forms.Label Device_IPv6_Gateway;
        private System.Windows.Forms.Label Device_IPv6_Prefix_Len;
        private System.Windows.Forms.Label Device_IPv6_Address;
        private System.Windows.Forms.Label Device_Default_Gateway;
        private System.Windows.Forms.Label Device_IP_Address;
        private System.Windows.Forms.Label Device_Subnet_Mask;
        private System.Windows.Forms.Label Device_Port;
        private System.Windows.Forms.Label Device_Hostname;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn Devices;
        private System.Windows.Forms.CheckBox chkDHCPMode;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdIpv6;
        private System.Windows.Forms.RadioButton rdIpv4;
        private System.Windows.Forms.MaskedTextBox txtPort;
        private System.Windows.Forms.TextBox txtIPv6Gateway;
        private System.Windows.Forms.TextBox txtIPv6Address;
        private System.Windows.Forms.TextBox txtIPv4Gateway;
        private System.Windows.Forms.TextBox txtSubnetMask;
        private System.Windows.Forms.TextBox txtDeviceIPAddress;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.RadioButton radSearchIP;
        private System.Windows.Forms.RadioButton radSearchAll;
    }
}
