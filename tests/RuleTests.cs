/*
 * Checks byte-level rules with no window: the layout of the FW discovery message, zero padding by
 * NormalizeLength, and that the digest helper's result equals SHA-256 of every byte given to it.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Xunit;

namespace CYNOLOR.Tests
{
    public class RuleTests
    {
        [Fact]
        public void DiscoveryMessageFwIs28BytesWithSwappedCommand()
        {
            byte[] bytes = new DiscoveryMessageFw { sender = "0123456789" }.GetBytes();
            Assert.Equal(28, bytes.Length);
            Assert.Equal(new byte[] { (byte)'S', (byte)'F', (byte)'K', 0, 28, 0, 0, 0, (byte)'0' }, bytes.Take(9));
            // Byte 15 is '7', so the sender fills bytes 8 to 15 and keeps only 8 of its 10
            // characters.
            Assert.Equal((byte)'7', bytes[15]);
            Assert.Equal(new byte[] { 0, 0, 0, 1, 0, 1 }, bytes.Skip(16).Take(6));
            Assert.Equal("ab\0\0", UdpHelperFunctions.NormalizeLength("ab", 4));
        }

        [Fact]
        public void DigestCoversEveryUpdate()
        {
            MemoryStream context = MD5Zenderia.MD5Init();
            MD5Zenderia.MD5Update(context, new byte[] { 1, 2, 3 }, 2);
            MD5Zenderia.MD5Final(context);
            // Offset 1, count 1 adds just the 4, after the earlier count of 2 added 1 and 2, so
            // the first Final does not end the context.
            MD5Zenderia.MD5Update(context, new byte[] { 9, 4 }, 1, 1);
            Assert.Equal(SHA256.Create().ComputeHash(new byte[] { 1, 2, 4 }), MD5Zenderia.MD5Final(context));
        }
    }
}
