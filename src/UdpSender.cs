using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOLOR
{
    /// <summary>
    /// The base of both senders. Answers are received on a background thread; changes of the
    /// cameras list and calls of the form are queued to the UI thread with BeginInvoke (Mono runs
    /// an Invoke during Load on the calling thread), under lockCameras.
    /// </summary>
    public abstract class UdpSender : IDisposable
    {
        protected SetIpMessage pending;
        protected string noAnswer = "The camera did not answer.";
        readonly FormMain form;
        readonly List<CameraInfo> cameras;
        readonly object lockCameras;
        readonly int remotePort;
        readonly UdpClient client;
        volatile bool disposed;

        public bool IsConnected
        {
            get { return client != null && !disposed; }
        }

        protected UdpSender(FormMain form, int localPort, int remotePort, List<CameraInfo> cameras, object lockCameras)
        {
            this.form = form;
            this.remotePort = remotePort;
            this.cameras = cameras;
            this.lockCameras = lockCameras;
            try
            {
                // Without ExclusiveAddressUse Mono would share a port that another program holds.
                UdpClient udpClient = new UdpClient { ExclusiveAddressUse = true, EnableBroadcast = true };
                udpClient.Client.Bind(new IPEndPoint(IPAddress.Any, localPort));
                client = udpClient;
            }
            catch (SocketException ex)
            {
                form.ShowMessage("UDP port " + localPort + " can't be used: " + ex.Message, "CYNOLOR");
                return;
            }
            new Thread(Receive) { IsBackground = true }.Start();
        }

        protected abstract byte[] DiscoveryBytes();
        protected abstract byte[] SetIpBytes(SetIpMessage message);
        protected abstract void Received(byte[] data);

        public void Discover()
        {
            if (IsConnected)
                Send(DiscoveryBytes(), ConfigurationManager.AppSettings["BroadcastAddress"]);
        }

        // Without an answer within 5 s of TimeCreated the user is told that the camera did not answer.
        public void SetIp(SetIpMessage message)
        {
            if (!IsConnected)
                return;
            pending = message;
            Send(SetIpBytes(message), message.Address);
            Task.Delay(message.TimeCreated.AddSeconds(5) - DateTime.Now).ContinueWith(t =>
            {
                if (Interlocked.CompareExchange(ref pending, null, message) == message)
                    Show(noAnswer);
            });
        }

        protected void Answered()
        {
            SetIpMessage message = pending;
            if (message != null && Interlocked.CompareExchange(ref pending, null, message) == message)
                Show("The camera took the new settings.");
        }

        void Show(string message)
        {
            form.BeginInvoke((Action)(() => form.ShowMessage(message, "Set IP")));
        }

        // A camera already listed, by its MAC, is updated in place; a new one is added.
        protected void AddOrUpdate(CameraInfo ci)
        {
            form.BeginInvoke((Action)(() =>
            {
                lock (lockCameras)
                {
                    CameraInfo known = cameras.FirstOrDefault(c => c.Mac == ci.Mac);
                    if (known == null)
                    {
                        cameras.Add(ci);
                        form.AddObject(ci);
                        return;
                    }
                    known.Ip = ci.Ip;
                    known.Mask = ci.Mask;
                    known.Gateway = ci.Gateway;
                    known.Dns1 = ci.Dns1;
                    known.Dns2 = ci.Dns2;
                    known.ConfigurationMode = ci.ConfigurationMode;
                    known.Model = ci.Model;
                    known.FirmwareVersion = ci.FirmwareVersion;
                    known.LprMac = ci.LprMac;
                    known.OvMac = ci.OvMac;
                    known.DiscoveryAckMessage = ci.DiscoveryAckMessage;
                    form.UpdateObject(known);
                }
            }));
        }

        void Send(byte[] bytes, string address)
        {
            client.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Parse(address), remotePort));
        }

        void Receive()
        {
            IPEndPoint remote = null;
            while (!disposed)
            {
                // A datagram that is no answer, or a closed socket or form, ends here.
                try
                {
                    Received(client.Receive(ref remote));
                }
                catch (Exception)
                {
                }
            }
        }

        public void Dispose()
        {
            disposed = true;
            if (client != null)
                client.Close();
        }
    }
}
