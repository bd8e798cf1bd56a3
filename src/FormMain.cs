/*
 * Shows discovered cameras in a tree list and lets the user change their network settings. On load
 * it creates a GigE Vision sender and a FlexWatch sender, which both get this form, the cameras
 * list and its lock. It then runs a first discovery, binds the list to the view and repeats
 * discovery on each timer tick. AddObject, UpdateObject and RemoveObject are the entry points for
 * changing the view. Activating a row opens an edit dialog, and the result is sent through the
 * sender that matches the camera's protocol.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYNOLOR.Properties;

namespace CYNOLOR
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Each protocol has a local port to bind and a remote port to send to, and frmMain_Load
        /// hands both to that protocol's sender constructor.
        /// </summary>
        public readonly int LocalPortGigeVision = 50000;
        public const int RemotePortGigeVision = 13956;
        public readonly int LocalPortFlexWatch = 51001;
        public const int RemotePortFlexWatch = 51000;

        /// <summary>
        /// The same list instance is passed to both senders and bound as the view's DataSource.
        /// lockCameras is the lock object passed to both senders, and clearing the list takes it.
        /// </summary>
        public List<CameraInfo> cameras = new List<CameraInfo>();
        public object lockCameras = new object();

        /// <summary>
        /// While this is true, each timer tick skips discovery for both protocols.
        /// </summary>
        public bool isPaused = false;
        UdpSender udpSenderGigeVision;
        UdpSender udpSenderFlexWatch;


        // Object List View methods to control cross-thread invocation and Camera updating
        // Any background worker threads shall invoke these methods to do work on the camera list
        public void AddObject(CameraInfo ci)
        {
            // Adding and updating both re-run SortCameras, so a new or changed camera is placed
            // under its parent at once; removing does not regroup.
            this.dataTreeListView1.AddObject(ci);
            SortCameras();
        }

        public void RemoveObject(CameraInfo ci)
        {
            this.dataTreeListView1.RemoveObject(ci);
        }

        public void UpdateObject(CameraInfo ci)
        {
            this.dataTreeListView1.UpdateObject(ci);
            SortCameras();
        }

        public void ShowMessage(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Makes two passes over the cameras whose SourceProtocol is FW, matching each one's Mac
        /// case-insensitively against other cameras' LprMac and then OvMac. For example, an FW
        /// camera with Mac "AA:BB" and another camera with LprMac "aa:bb" match, so the FW camera
        /// becomes the other camera's child.
        /// </summary>
        protected List<CameraInfo> SortCameras(CameraInfo removed = null)
        {
            // re-order cameras
            // find all firmware watch cameras
            foreach (CameraInfo ci in cameras.Where(c => c.SourceProtocol == SourceProtocol.FW))
            {

                // see if there is a matching LPR
                CameraInfo lpr = cameras.Where(c => c.LprMac != null).FirstOrDefault(c => c.LprMac.ToLower() == ci.Mac.ToLower());
                if (removed == null || !lpr.Equals(removed))
                {
                    if (lpr != null)
                    {
                        // The view links rows by ObjectId and ParentObjectId, so setting
                        // ParentObjectId to the parent's ObjectId makes this row its child. The
                        // row is taken out of the view and the parent refreshed so it reappears in
                        // its new place with a blank serial, the "LPR" part number and the LPR
                        // image.
                        this.dataTreeListView1.RemoveObject(ci);
                        // make this object a child of the LPR
                        ci.ParentObjectId = lpr.ObjectId;
                        ci.SerialNumber = string.Empty;
                        ci.PartNumber = "LPR";
                        ci.Image = Resources.lpr;
                        this.dataTreeListView1.RefreshObject(lpr);
                    }
                }


            }


            // re-order ouverview cameras
            // find all firmware watch cameras
            foreach (CameraInfo ci in cameras.Where(c => c.SourceProtocol == SourceProtocol.FW))
            {

                // see if there is a matching LPR
                CameraInfo ov = cameras.Where(c => c.OvMac != null).FirstOrDefault(c => c.OvMac.ToLower() == ci.Mac.ToLower());
                // This pass runs after the LPR pass, so a camera whose Mac matches both an LprMac
                // and an OvMac ends up under the overview camera, tagged "OV".
                if (removed == null || !ov.Equals(removed))
                {
                    if (ov != null)
                    {
                        this.dataTreeListView1.RemoveObject(ci);
                        // make this object a child of the LPR
                        ci.ParentObjectId = ov.ObjectId;
                        ci.PartNumber = "OV";
                        ci.Image = Resources.ov;
                        ci.SerialNumber = string.Empty;
                        
                        this.dataTreeListView1.RefreshObject(ov);
                    }

                }


            }

            // Returns the shared list itself, not a copy.
            return cameras;
        }

        public FormMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Calls the resize handler once so the columns get their widths before the form is
            // first shown.
            dataTreeListView1_Resize(dataTreeListView1, new EventArgs());

            udpSenderGigeVision = new UdpSenderGigeVision(this, LocalPortGigeVision, RemotePortGigeVision, this.cameras, this.lockCameras);
            udpSenderFlexWatch = new UdpSenderFlexWatch(this, LocalPortFlexWatch, RemotePortFlexWatch, this.cameras, this.lockCameras);


            // Discovers at once instead of waiting for the first timer tick, which the designer
            // sets to 5000 ms.
            udpSenderGigeVision.Discover();
            udpSenderFlexWatch.Discover();
            dataTreeListView1.DataSource = cameras;

            timerDiscover.Start();


        }

        private void timerDiscover_Tick(object sender, EventArgs e)
        {
            if (!this.isPaused)
            {
                // A sender is only asked to discover if it exists and reports IsConnected.
                if (udpSenderGigeVision != null && udpSenderGigeVision.IsConnected)
                {
                    udpSenderGigeVision.Discover();
                }

                if (udpSenderFlexWatch != null && udpSenderFlexWatch.IsConnected)
                {
                    udpSenderFlexWatch.Discover();
                }
            }
        }


        /// <summary>
        /// Both senders are disposed when the form closes. The null checks cover a close before
        /// frmMain_Load created them.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (udpSenderGigeVision != null)
                udpSenderGigeVision.Dispose();

            if (udpSenderFlexWatch != null)
                udpSenderFlexWatch.Dispose();
        }

        private void dataTreeListView1_ItemActivate(object sender, EventArgs e)
        {
            // The view has MultiSelect off, so SelectedIndex names the one activated row.
            CameraInfo ci = (CameraInfo)this.dataTreeListView1.GetItem(this.dataTreeListView1.SelectedIndex).RowObject;

            FormEdit edit = new FormEdit(ci.SourceProtocol, ci.InitialSerialNumber);

            // trigger all the input fields
            edit.Ip = ci.Ip;
            edit.Mask = ci.Mask;
            edit.Gateway = ci.Gateway;
            edit.Dns1 = ci.Dns1;
            edit.Dns2 = ci.Dns2;
            edit.Mac = ci.Mac;

            edit.HI_MAC_address = ci.HI_MAC_address;
            edit.LO_MAC_address = ci.LO_MAC_address;
            edit.DhcpEnabled = ci.ConfigurationMode == ConfigurationMode.DHCP;
            

            // Nothing is sent unless the dialog returns OK. Address carries the camera's current
            // IP and Ip the new one. FW cameras also send the stored discovery ack bytes, both DNS
            // servers, the password and the MAC.
            if (edit.ShowDialog() == DialogResult.OK)
            {
                if (ci.SourceProtocol != SourceProtocol.FW)
                {
                    udpSenderGigeVision.SetIp(
                        new SetIpMessage
                        {
                            Id = ci.Id,
                            Address = ci.Ip,
                            Ip = edit.Ip,
                            Gateway = edit.Gateway,
                            Mask = edit.Mask,
                            MacHi = edit.HI_MAC_address,
                            MacLow = edit.LO_MAC_address,
                            TimeCreated = DateTime.Now,
                            DhcpEnabled = edit.DhcpEnabled
                        });
                }
                else
                {
                    // trigger set IP
                    udpSenderFlexWatch.SetIp(
                        new SetIpMessage
                        {
                            Id = ci.Id,
                            Address = ci.Ip,
                            Ip = edit.Ip,
                            Gateway = edit.Gateway,
                            Mask = edit.Mask,
                            MacHi = edit.HI_MAC_address,
                            MacLow = edit.LO_MAC_address,
                            TimeCreated = DateTime.Now,
                            DhcpEnabled = edit.DhcpEnabled,
                            DiscoveryAckByteArray = ci.DiscoveryAckMessage, // fw specific
                            Dns1 = edit.Dns1,
                            Dns2 = edit.Dns2,
                            Password = edit.Password,
                            Mac = edit.Mac
                        });
                }

            }


        }

        /// <summary>
        /// Clicking the visible IP column sorts by the hidden ipSortColumn, whose aspect is
        /// IpAddress instead of Ip. Setting Handled keeps the default sort on the clicked column
        /// from running.
        /// </summary>
        private void dataTreeListView1_BeforeSorting(object sender, BrightIdeasSoftware.BeforeSortingEventArgs e)
        {
            
            if (e.ColumnToSort != null && e.ColumnToSort.AspectName == "Ip")
            {
                this.dataTreeListView1.Sort(this.ipSortColumn);

                e.Handled = true;
               
            }
        }

        private void btnClearList_Click(object sender, EventArgs e)
        {
            // Holds lockCameras, the lock shared with both senders, while each camera is taken out
            // of the view and the list is emptied.
            lock(this.lockCameras)
            {
                foreach (CameraInfo ci in this.cameras)
                {
                    this.dataTreeListView1.RemoveObject(ci);
                }
                this.cameras.Clear();
            }
        }

        /// <summary>
        /// Column 0 keeps its width, and the rest of the view width, less 30, is split evenly over
        /// nine columns. With the designer's 988 width and 64 for column 0, each gets (988 - 64 -
        /// 30) / 9 = 99 in integer division.
        /// </summary>
        private void dataTreeListView1_Resize(object sender, EventArgs e)
        {
            int width = ( this.dataTreeListView1.Width - this.dataTreeListView1.Columns[0].Width - 30 ) / 9;
            for (int i = 1; i < this.dataTreeListView1.Columns.Count; ++i)
            {
                this.dataTreeListView1.Columns[i].Width = width;
            }
        }


    }
}
