namespace CYNOLOR
{
    partial class FormEdit
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelIp = new System.Windows.Forms.Label();
            this.textBoxIp = new System.Windows.Forms.TextBox();
            this.labelMask = new System.Windows.Forms.Label();
            this.textBoxMask = new System.Windows.Forms.TextBox();
            this.labelGateway = new System.Windows.Forms.Label();
            this.textBoxGateway = new System.Windows.Forms.TextBox();
            this.labelDns1 = new System.Windows.Forms.Label();
            this.textBoxDns1 = new System.Windows.Forms.TextBox();
            this.labelDns2 = new System.Windows.Forms.Label();
            this.textBoxDns2 = new System.Windows.Forms.TextBox();
            this.labelMac = new System.Windows.Forms.Label();
            this.textBoxMac = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.checkBoxDhcp = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.checkBoxDhcp.Location = new System.Drawing.Point(110, 12);
            this.checkBoxDhcp.Text = "DHCP";
            this.checkBoxDhcp.CheckedChanged += new System.EventHandler(this.checkBoxDhcp_CheckedChanged);
            this.labelIp.Location = new System.Drawing.Point(12, 43);
            this.labelIp.Text = "IP Address";
            this.textBoxIp.Location = new System.Drawing.Point(110, 40);
            this.textBoxIp.Size = new System.Drawing.Size(160, 20);
            this.labelMask.Location = new System.Drawing.Point(12, 71);
            this.labelMask.Text = "Subnet Mask";
            this.textBoxMask.Location = new System.Drawing.Point(110, 68);
            this.textBoxMask.Size = new System.Drawing.Size(160, 20);
            this.labelGateway.Location = new System.Drawing.Point(12, 99);
            this.labelGateway.Text = "Default Gateway";
            this.textBoxGateway.Location = new System.Drawing.Point(110, 96);
            this.textBoxGateway.Size = new System.Drawing.Size(160, 20);
            this.labelDns1.Location = new System.Drawing.Point(12, 127);
            this.labelDns1.Text = "DNS 1";
            this.textBoxDns1.Location = new System.Drawing.Point(110, 124);
            this.textBoxDns1.Size = new System.Drawing.Size(160, 20);
            this.labelDns2.Location = new System.Drawing.Point(12, 155);
            this.labelDns2.Text = "DNS 2";
            this.textBoxDns2.Location = new System.Drawing.Point(110, 152);
            this.textBoxDns2.Size = new System.Drawing.Size(160, 20);
            this.labelMac.Location = new System.Drawing.Point(12, 183);
            this.labelMac.Text = "MAC Address";
            this.textBoxMac.Location = new System.Drawing.Point(110, 180);
            this.textBoxMac.Size = new System.Drawing.Size(160, 20);
            this.textBoxMac.ReadOnly = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 211);
            this.labelPassword.Text = "Password";
            this.textBoxPassword.Location = new System.Drawing.Point(110, 208);
            this.textBoxPassword.Size = new System.Drawing.Size(160, 20);
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.buttonOk.Location = new System.Drawing.Point(114, 244);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(195, 244);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 280);
            this.Controls.Add(this.checkBoxDhcp);
            this.Controls.Add(this.labelIp);
            this.Controls.Add(this.textBoxIp);
            this.Controls.Add(this.labelMask);
            this.Controls.Add(this.textBoxMask);
            this.Controls.Add(this.labelGateway);
            this.Controls.Add(this.textBoxGateway);
            this.Controls.Add(this.labelDns1);
            this.Controls.Add(this.textBoxDns1);
            this.Controls.Add(this.labelDns2);
            this.Controls.Add(this.textBoxDns2);
            this.Controls.Add(this.labelMac);
            this.Controls.Add(this.textBoxMac);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelIp;
        private System.Windows.Forms.TextBox textBoxIp;
        private System.Windows.Forms.Label labelMask;
        private System.Windows.Forms.TextBox textBoxMask;
        private System.Windows.Forms.Label labelGateway;
        private System.Windows.Forms.TextBox textBoxGateway;
        private System.Windows.Forms.Label labelDns1;
        private System.Windows.Forms.TextBox textBoxDns1;
        private System.Windows.Forms.Label labelDns2;
        private System.Windows.Forms.TextBox textBoxDns2;
        private System.Windows.Forms.Label labelMac;
        private System.Windows.Forms.TextBox textBoxMac;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.CheckBox checkBoxDhcp;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}
