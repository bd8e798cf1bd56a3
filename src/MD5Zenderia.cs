/*
 * Buffers bytes in a MemoryStream through an init, update and final sequence, then hashes them at
 * the end. MD5Init gives a new empty buffer, each MD5Update appends to it, and MD5Final returns
 * the SHA-256 hash of everything written.
 */
using System.Security.Cryptography;
using System.IO;

namespace CYNOLOR
{
    public static class MD5Zenderia
    {
        public static MemoryStream MD5Init()
        {
            return new MemoryStream();
        }
        public static void MD5Update(MemoryStream context, byte[] source, int length)
        {
            context.Write(source, 0, length);
        }

        public static void MD5Update(MemoryStream context, byte[] source, int offset, int length)
        {
            context.Write(source, offset, length);
        }

        //Calculate hash
        public static byte[] MD5Final(MemoryStream context)
        {
            // The position is saved and restored, so reading the whole buffer leaves later writes
            // appending where they left off.
            long position = context.Position;
            byte[] bytes = new byte[context.Length];
            context.Seek(0, SeekOrigin.Begin);
            context.Read(bytes, 0, (int)context.Length);
            context.Seek(position, SeekOrigin.Begin);
            //Calculate
            return SHA256.Create().ComputeHash(bytes);
        }
    }
}
