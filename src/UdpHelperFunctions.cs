/*
 * Byte helpers shared by both senders, used to read fields out of UDP answers and write addresses
 * into requests.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;

namespace CYNOLOR
{
    public static class UdpHelperFunctions
    {
        public static UInt16 SwapBytes(UInt16 x)
        {
            // Swaps the two bytes, so 3 (0x0003) becomes 0x0300. The FW sender compares such
            // values with fields BitConverter reads in machine order.
            return (UInt16)((x << 8) | (x >> 8));
        }

        // Pads the text with NUL characters, or cuts it, to the given length.
        public static string NormalizeLength(string value, int length)
        {
            return value.Length >= length ? value.Substring(0, length) : value.PadRight(length, '\0');
        }

        public static uint BigEndian(byte[] data, int offset, int length)
        {
            uint value = 0;
            // Each byte shifts the result left 8 bits: 0A 00 00 02 gives 0x0A000002. With a length
            // over 4, the leading bytes fall off the top.
            for (int i = offset; i < offset + length; ++i)
                value = (value << 8) | data[i];
            return value;
        }

        // An ASCII field, cut at its first NUL.
        public static string Text(byte[] data, int offset, int length)
        {
            return Encoding.ASCII.GetString(data, offset, length).Split('\0')[0];
        }

        public static string Ip(byte[] data, int offset)
        {
            // IPAddress throws if fewer than 4 bytes remain after offset.
            return new IPAddress(data.Skip(offset).Take(4).ToArray()).ToString();
        }

        // An empty address is written as 0.0.0.0.
        public static byte[] IpBytes(string ip)
        {
            return string.IsNullOrEmpty(ip) ? new byte[4] : IPAddress.Parse(ip).GetAddressBytes();
        }

        public static string Mac(byte[] data, int offset)
        {
            // Six bytes as uppercase hex pairs, such as 00:1A:2B:3C:4D:5E.
            // UdpSenderFlexWatch.SetIpBytes parses this form back into bytes.
            return BitConverter.ToString(data, offset, 6).Replace('-', ':');
        }
    }
}
