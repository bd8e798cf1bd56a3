using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using CameraStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CYNOLOR.Tests
{
    // The program as a user runs it, with the camera stand-in. A timer hands the edit dialog
    // to onEdit, and closes a message box, or a dialog whose test failed, keeping its texts.
    public class FormMainTests : IDisposable
    {
        readonly CameraStandIn stub = new CameraStandIn("cameras.txt");
        readonly FormMain form = new FormMain();
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread only while messages are pumped, as inside
        /// Until or a modal dialog's own loop.
        /// </summary>
        readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// Set by Activate and consumed by the first tick that finds a FormEdit; while it is null
        /// an open FormEdit is left alone.
        /// </summary>
        Action<FormEdit> onEdit;

        public FormMainTests()
        {
            dialogs.Tick += (s, e) =>
            {
                // Copied with ToList because closing a form removes it from Application.OpenForms
                // during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is FormMain) && (onEdit != null || !(f is FormEdit))).ToList())
                {
                    try
                    {
                        if (!(f is FormEdit))
                            throw new Exception(string.Join(" ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(fi => fi.GetValue(f)).OfType<string>()));
                        Action<FormEdit> edit = onEdit;
                        // Cleared before the call, so a FormEdit opened later waits for the next
                        // Activate instead of reusing this handler.
                        onEdit = null;
                        edit((FormEdit)f);
                    }
                    catch (Exception ex)
                    {
                        // A failed Assert inside the handler also lands here, so the dialog closes
                        // instead of blocking the test and the failure text is kept.
                        messages.Add(ex.Message);
                        f.Close();
                    }
                }
            };
            dialogs.Start();
        }

        public void Dispose()
        {
            dialogs.Dispose();
            form.Close();
            stub.Dispose();
        }

        DataTreeListView List => form.Controls.OfType<DataTreeListView>().Single();
        /// <summary>
        /// Built from GetItem in display order, so an index here is the list's row index, children
        /// included.
        /// </summary>
        List<CameraInfo> Rows => Enumerable.Range(0, List.VirtualListSize).Select(i => (CameraInfo)List.GetItem(i).RowObject).ToList();
        CameraInfo Row(string mac) => Rows.Single(c => c.Mac == mac);

        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>
        /// Polls every 20 ms while pumping messages, up to the given seconds, and returns the
        /// condition's last value; Until(() =&gt; false, 1) is a plain one-second pump.
        /// </summary>
        static bool Until(Func<bool> done, int seconds = 8)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        void Start(int cameras = 4)
        {
            form.Show();
            Assert.True(Until(() => Rows.Count == cameras));
        }

        void Activate(string mac, Action<FormEdit> edit)
        {
            // The row is found by MAC in the current order, so this still works after sorting.
            List.SelectedIndices.Add(Rows.IndexOf(Row(mac)));
            onEdit = edit;
            // OnItemActivate is protected, so it is called by reflection, as when the user
            // activates the selected row.
            Call(List, "OnItemActivate", EventArgs.Empty);
        }

        [Fact]
        public void StartShowsWindowAndCloseDisposesSenders()
        {
            Start();
            Assert.Equal("CyteLio 6.0.3", form.Text);
            Assert.Equal(16, form.Icon.Width);
            Assert.Equal(10, List.Columns.Count);
            Assert.Contains(form.Controls.OfType<Button>(), b => b.Text == "Clear List");
            form.Width += 180;
            Application.DoEvents();
            // Columns 1 to 9 share what is left after column 0 and 30 pixels: a 1000-pixel list
            // with a 100-pixel first column gives (1000 - 100 - 30) / 9 = 96 by integer division.
            Assert.Equal((List.Width - List.Columns[0].Width - 30) / 9, List.Columns[9].Width);
            form.Close();
            Assert.False(Field<UdpSender>(form, "udpSenderGigeVision").IsConnected);
            Assert.False(Field<UdpSender>(form, "udpSenderFlexWatch").IsConnected);
        }

        [Fact]
        public void GigeCamerasAreListedOnce()
        {
            Start();
            // Skip(1) drops the first subitem, which repeats the item's Text.
            Assert.Equal("GV0002 GV-1300 PN-1300 DHCP 127.0.0.9 255.0.0.0 127.0.0.1 2.0.7 00:0F:7C:00:00:02",
                string.Join(" ", List.GetItem(3).SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(i => i.Text)));
            Assert.Null(Rows[3].LprMac);
            // A second discovery round and a second of pumping must not duplicate any camera, in
            // the form's collection or in the list.
            Call(form, "timerDiscover_Tick", null, EventArgs.Empty);
            Until(() => false, 1);
            Assert.Equal(4, form.cameras.Count);
            Assert.Equal(4, Rows.Count);
        }

        [Fact]
        public void FwCamerasNestUnderTheLprUnit()
        {
            Start();
            Assert.Equal(new[] { "00:0F:7C:00:00:01", "00:0F:7C:00:00:11", "00:0F:7C:00:00:12" }, Rows.Take(3).Select(c => c.Mac));
            CameraInfo lpr = Row("00:0F:7C:00:00:11"), ov = Row("00:0F:7C:00:00:12");
            Assert.Equal(new[] { "LPR", "", "127.0.0.2" }, new[] { lpr.PartNumber, lpr.SerialNumber, lpr.Dns2 });
            Assert.Equal(new[] { "OV", "FW0012" }, new[] { ov.PartNumber, ov.InitialSerialNumber });
            Assert.Equal(ConfigurationMode.DHCP, ov.ConfigurationMode);
            Assert.Equal(91, lpr.DiscoveryAckMessage.Length);
            Assert.NotNull(ov.Image);
            // After a camera with an empty LprMac is added and the list rebuilt, row 1 must still
            // sit one level in.
            form.cameras.Add(new CameraInfo { LprMac = "" });
            form.UpdateObject(lpr);
            Assert.Equal(1, List.GetItem(1).IndentCount);
        }

        [Fact]
        public void IpColumnSortsByAddress()
        {
            Start();
            Call(List, "OnColumnClick", new ColumnClickEventArgs(5));
            Assert.Equal("127.0.0.9", Rows[0].Ip);
            Call(List, "OnColumnClick", new ColumnClickEventArgs(4));
            Assert.Equal(ConfigurationMode.Static, Rows[0].ConfigurationMode);
        }

        [Fact]
        public void SetIpOfGigeCamera()
        {
            Start();
            Activate("00:0F:7C:00:00:01", edit =>
            {
                Assert.Equal(new[] { "127.0.0.10", "255.0.0.0", "127.0.0.1" }, new[] { edit.Ip, edit.Mask, edit.Gateway });
                Assert.False(edit.DhcpEnabled);
                Assert.False(Field<TextBox>(edit, "textBoxPassword").Visible);
                edit.Ip = "127.0.0.20";
                edit.AcceptButton.PerformClick();
            });
            // The form reports success in a window that the timer closes and records; a new
            // discovery round then reads the changed address back.
            Assert.True(Until(() => messages.Any(m => m.Contains("took the new settings"))));
            Call(form, "timerDiscover_Tick", null, EventArgs.Empty);
            Assert.True(Until(() => Row("00:0F:7C:00:00:01").Ip == "127.0.0.20"));
            Activate("00:0F:7C:00:00:01", edit =>
            {
                edit.DhcpEnabled = true;
                edit.AcceptButton.PerformClick();
            });
            Call(form, "timerDiscover_Tick", null, EventArgs.Empty);
            Assert.True(Until(() => Row("00:0F:7C:00:00:01").ConfigurationMode == ConfigurationMode.DHCP));
        }

        [Fact]
        public void SetIpOfFwCameraNeedsItsPassword()
        {
            Start();
            Activate("00:0F:7C:00:00:11", edit =>
            {
                Assert.Equal(new[] { "127.0.0.1", "00:0F:7C:00:00:11" }, new[] { edit.Dns1, edit.Mac });
                edit.Ip = "127.0.0.21";
                edit.Password = "wrong";
                edit.AcceptButton.PerformClick();
            });
            // A wrong password must give a report within seven seconds while the row keeps
            // 127.0.0.11.
            Assert.True(Until(() => messages.Any(m => m.Contains("password may be wrong")), 7));
            Assert.Equal("127.0.0.11", Row("00:0F:7C:00:00:11").Ip);
            Activate("00:0F:7C:00:00:11", edit =>
            {
                edit.Ip = "127.0.0.21";
                edit.Password = "secret";
                edit.AcceptButton.PerformClick();
            });
            Assert.True(Until(() => Row("00:0F:7C:00:00:11").Ip == "127.0.0.21"));
            Assert.Contains(messages, m => m.Contains("took the new settings"));
        }

        [Fact]
        public void ClearListEmptiesUntilTheNextDiscovery()
        {
            Start();
            // Single throws unless Clear List is the form's only button.
            form.Controls.OfType<Button>().Single().PerformClick();
            Assert.Empty(Rows);
            Assert.Empty(form.cameras);
            // FW first this time: the FW cameras nest when the LPR unit comes.
            Field<UdpSender>(form, "udpSenderFlexWatch").Discover();
            Assert.True(Until(() => Rows.Count == 2));
            Field<UdpSender>(form, "udpSenderGigeVision").Discover();
            Assert.True(Until(() => Rows.Count == 4 && Row("00:0F:7C:00:00:11").PartNumber == "LPR"));
        }

        [Fact]
        public void EditDialogRefusesAnEmptyAddressUnlessDhcp()
        {
            // Shown directly, without the main form; ShowDialog's modal loop pumps messages, so
            // the timer still runs.
            FormEdit edit = new FormEdit(SourceProtocol.GigeVision, "X");
            // Clicked after the timer's tick, so that the tick can close the message box.
            onEdit = e => e.BeginInvoke((Action)(() =>
            {
                e.AcceptButton.PerformClick();
                e.DhcpEnabled = true;
                e.AcceptButton.PerformClick();
            }));
            Assert.Equal(DialogResult.OK, edit.ShowDialog());
            // The first click, with no address and DHCP off, must give exactly one message naming
            // the IP Address; the second, with DHCP on, closes with OK.
            Assert.Contains("IP Address", messages.Single());
        }

        [Fact]
        public void TakenPortIsReportedOnceAndFwGoesOn()
        {
            // Holding UDP port 50000 leaves the GigE sender unconnected, so only the two FW
            // cameras are listed and one message names the port.
            using (new UdpClient(50000))
            {
                Start(2);
                Assert.Single(messages);
                Assert.Contains("50000", messages[0]);
                Assert.False(Field<UdpSender>(form, "udpSenderGigeVision").IsConnected);
            }
        }
    }
}
