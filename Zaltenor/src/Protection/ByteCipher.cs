/*
 * XORs each data byte in place with a key byte, the previous input byte plus 3, and a
 * pseudo-random byte stream seeded from the key and the data length; the same array is returned.
 */
namespace Protection {
    internal static class ByteCipher {
        public static byte[] Transform(byte[] key, byte[] data) {
            // The key must hold at least three bytes.
            byte keyByte = key[1];
            int length = data.Length;
            byte previous = (byte)((int)(length + 11 ^ (int)(keyByte + 7)));
            uint seed = ((uint)key[0] | ((uint)key[2] << 8)) + ((uint)previous << 3);
            ushort stream = 0;
            for (int i = 0; i < length; i++) {
                if ((i & 1) == 0) {
                    // Linear congruential step; each 16-bit output feeds two bytes, low byte
                    // first.
                    seed = seed * 214013u + 2531011u;
                    stream = (ushort)(seed >> 16);
                }
                byte mask = (byte)stream;
                stream = (ushort)(stream >> 8);
                byte current = data[i];
                data[i] = (byte)((int)current ^ (int)keyByte ^ (int)(previous + 3) ^ (int)mask);
                previous = current;
            }
            return data;
        }
    }
}
