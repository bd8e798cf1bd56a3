/*
 * A dialog that collects new network settings for one camera. Each public property maps straight
 * onto a control, so values can be set before the dialog shows and read after it closes. The
 * constructor shows DNS, MAC and password only for FW cameras. The DHCP box disables IP, mask and
 * gateway, and OK sets DialogResult only when every checked field passes IsAddress.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace CYNOLOR
{
    /// <summary>
    /// The set-IP dialog. DNS 1, DNS 2, the MAC and the password show for FW cameras only.
    /// </summary>
    public partial class FormEdit : Form
    {
        readonly bool fw;

        public string Ip { get { return textBoxIp.Text; } set { textBoxIp.Text = value; } }
        public string Mask { get { return textBoxMask.Text; } set { textBoxMask.Text = value; } }
        public string Gateway { get { return textBoxGateway.Text; } set { textBoxGateway.Text = value; } }
        public string Dns1 { get { return textBoxDns1.Text; } set { textBoxDns1.Text = value; } }
        public string Dns2 { get { return textBoxDns2.Text; } set { textBoxDns2.Text = value; } }
        public string Mac { get { return textBoxMac.Text; } set { textBoxMac.Text = value; } }
        public string Password { get { return textBoxPassword.Text; } set { textBoxPassword.Text = value; } }
        public bool DhcpEnabled { get { return checkBoxDhcp.Checked; } set { checkBoxDhcp.Checked = value; } }
        /// <summary>
        /// These two are plain properties and are tied to no control.
        /// </summary>
        public UInt16 HI_MAC_address { get; set; }
        public uint LO_MAC_address { get; set; }

        public FormEdit(SourceProtocol sourceProtocol, string serialNumber)
        {
            InitializeComponent();
            fw = sourceProtocol == SourceProtocol.FW;
            this.Text = "Set IP " + serialNumber;
            labelDns1.Visible = textBoxDns1.Visible = labelDns2.Visible = textBoxDns2.Visible = fw;
            labelMac.Visible = textBoxMac.Visible = labelPassword.Visible = textBoxPassword.Visible = fw;
        }

        private void checkBoxDhcp_CheckedChanged(object sender, EventArgs e)
        {
            // Disabled boxes keep their text. buttonOk_Click still checks it, but with DHCP on, an
            // empty box passes.
            textBoxIp.Enabled = textBoxMask.Enabled = textBoxGateway.Enabled = !checkBoxDhcp.Checked;
        }

        // With DHCP the IP, mask and gateway may be empty; DNS 1 and DNS 2 always may.
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The first failing field shows its message, and && keeps the rest from being checked.
            // Without DialogResult set, the dialog stays open for correction.
            if (IsAddress(textBoxIp, labelIp, !DhcpEnabled) && IsAddress(textBoxMask, labelMask, !DhcpEnabled)
                && IsAddress(textBoxGateway, labelGateway, !DhcpEnabled)
                && (!fw || (IsAddress(textBoxDns1, labelDns1, false) && IsAddress(textBoxDns2, labelDns2, false))))
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private bool IsAddress(TextBox textBox, Label label, bool required)
        {
            IPAddress address;
            if ((!required && textBox.Text == "") || (textBox.Text.Split('.').Length == 4 && IPAddress.TryParse(textBox.Text, out address)))
                return true;
            MessageBox.Show(label.Text + " is not a valid address.", this.Text, MessageBoxButtons.OK);
            return false;
        }
    }
}
