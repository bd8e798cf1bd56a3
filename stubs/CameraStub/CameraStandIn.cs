// A plain stand-in for the network cameras, devices this project can't have here: it answers
// GigE Vision (UDP 13956) and FW (UDP 51000) for the cameras of a cameras file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace CameraStub
{
    public class CameraStandIn : IDisposable
    {
        // Each camera is its line of the cameras file split at '|'.
        readonly List<string[]> cameras;
        readonly UdpClient gige = new UdpClient(13956);
        readonly UdpClient fw = new UdpClient(51000);
        volatile bool closed;

        static void Main(string[] args)
        {
            new CameraStandIn(args.Length > 0 ? args[0] : "stubs/CameraStub/cameras.txt");
            Thread.Sleep(Timeout.Infinite);
        }

        public CameraStandIn(string path)
        {
            cameras = File.ReadAllLines(path).Select(l => l.Split('#')[0].Trim()).Where(l => l != "").Select(l => l.Split('|')).ToList();
            new Thread(() => Serve(gige, AnswerGige)) { IsBackground = true }.Start();
            new Thread(() => Serve(fw, AnswerFw)) { IsBackground = true }.Start();
        }

        void Serve(UdpClient client, Func<byte[], IEnumerable<byte[]>> answer)
        {
            while (!closed)
            {
                try
                {
                    IPEndPoint from = null;
                    byte[] request = client.Receive(ref from);
                    Console.WriteLine("request of " + request.Length + " bytes from " + from);
                    lock (cameras)
                        foreach (byte[] a in answer(request))
                        {
                            client.Send(a, a.Length, from);
                            Console.WriteLine("answer of " + a.Length + " bytes to " + from);
                        }
                }
                catch (Exception)
                {
                }
            }
        }

        IEnumerable<byte[]> AnswerGige(byte[] r)
        {
            // r[0] and r[1] go unchecked here. A GigE Vision device accepts only requests whose
            // first byte is the key 0x42, while this stub answers any datagram with command 2 or 4
            // in bytes 2-3.
            int command = r[2] << 8 | r[3];
            if (command == 2)
                return cameras.Where(c => c[0] == "GigE").Select(c => GigeAck(c, r));
            string[] camera = Find("GigE", r, 10);
            if (command != 4 || camera == null)
                return new byte[0][];
            // IP, mask and gateway all 0.0.0.0: use DHCP
            if (r.Skip(28).All(b => b == 0))
                camera[5] = "1";
            else
            {
                camera[2] = Ip(r, 28);
                camera[3] = Ip(r, 44);
                camera[4] = Ip(r, 60);
                camera[5] = "0";
            }
            return new[] { new byte[] { 0, 0, 0, 5, 0, 0, r[6], r[7] } };
        }

        static byte[] GigeAck(string[] c, byte[] r)
        {
            byte[] a = new byte[256];
            a[3] = 3;
            a[5] = 248;
            a[6] = r[6];
            a[7] = r[7];
            Mac(c).CopyTo(a, 18);
            a[31] = (byte)(c[5] == "1" ? 2 : 0);
            Put(a, 44, c[2], c[3], c[4]);
            Ascii(c[6], a, 112);
            Ascii(c[7], a, 144);
            Ascii(c[9], a, 176);
            Ascii(c[8], a, 224);
            return a;
        }

        IEnumerable<byte[]> AnswerFw(byte[] r)
        {
            ushort command = BitConverter.ToUInt16(r, 20);
            if (command == Swap(1))
                return cameras.Where(c => c[0] == "FW").Select(c => FwAnswer(c, r, 2));
            string[] camera = Find("FW", r, 8);
            // A set-IP counts only with the digest of its first 91 bytes and the camera's password.
            if (command != Swap(3) || camera == null || !SHA256.Create().ComputeHash(r.Take(91).Concat(Encoding.UTF8.GetBytes(camera[11])).ToArray()).SequenceEqual(r.Skip(91)))
                return new byte[0][];
            camera[2] = Ip(r, 22);
            camera[3] = Ip(r, 26);
            camera[4] = Ip(r, 30);
            camera[9] = Ip(r, 34);
            camera[10] = Ip(r, 38);
            camera[5] = r[42].ToString();
            return new[] { FwAnswer(camera, r, 4) };
        }

        static byte[] FwAnswer(string[] c, byte[] r, ushort command)
        {
            byte[] a = new byte[91];
            Ascii("SFK", a, 0);
            BitConverter.GetBytes(91).CopyTo(a, 4);
            Mac(c).CopyTo(a, 8);
            Array.Copy(r, 16, a, 16, 4);
            BitConverter.GetBytes(Swap(command)).CopyTo(a, 20);
            Put(a, 22, c[2], c[3], c[4], c[9], c[10]);
            a[42] = byte.Parse(c[5]);
            Ascii(c[6], a, 43);
            Ascii(c[7], a, 59);
            Ascii(c[8], a, 75);
            return a;
        }

        string[] Find(string protocol, byte[] r, int macOffset)
        {
            return cameras.FirstOrDefault(c => c[0] == protocol && Mac(c).SequenceEqual(r.Skip(macOffset).Take(6)));
        }

        static ushort Swap(ushort x)
        {
            return (ushort)(x << 8 | x >> 8);
        }

        static byte[] Mac(string[] c)
        {
            return c[1].Split(':').Select(h => Convert.ToByte(h, 16)).ToArray();
        }

        static string Ip(byte[] r, int offset)
        {
            return new IPAddress(r.Skip(offset).Take(4).ToArray()).ToString();
        }

        // GigE addresses lie 16 bytes apart, FW ones 4.
        static void Put(byte[] a, int offset, params string[] ips)
        {
            int step = ips.Length == 3 ? 16 : 4;
            for (int i = 0; i < ips.Length; ++i)
                IPAddress.Parse(ips[i]).GetAddressBytes().CopyTo(a, offset + i * step);
        }

        static void Ascii(string text, byte[] a, int offset)
        {
            Encoding.ASCII.GetBytes(text).CopyTo(a, offset);
        }

        public void Dispose()
        {
            closed = true;
            gige.Close();
            fw.Close();
        }
    }
}
