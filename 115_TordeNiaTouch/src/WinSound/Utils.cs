// Written for the build: sound helpers of the intercom: G.711 mu-law coding of 16-bit (or 8-bit) PCM and the byte
// count of one 20 ms packet interval.
namespace TordeNia.Touch.WinSound
{
    public static class Utils
    {
        public const int IntervalMilliseconds = 20;
        private const int Bias = 0x84;
        private const int Clip = 32635;

        /// <summary>
        /// Computes the byte count of one 20 ms interval. For example, 8000 Hz, 16-bit mono gives
        /// 8000 × 2 × 1 × 20 / 1000 = 320 bytes.
        /// </summary>
        public static int GetBytesPerInterval(uint samplesPerSecond, int bitsPerSample, int channels)
        {
            return (int)(samplesPerSecond * (uint)(bitsPerSample / 8) * (uint)channels * IntervalMilliseconds / 1000);
        }

        public static byte[] LinearToMulaw(byte[] linear, int bitsPerSample, int channels)
        {
            var bytesPerSample = bitsPerSample / 8;
            var count = linear.Length / bytesPerSample;
            var result = new byte[count];
            for (var i = 0; i < count; i++)
            {
                // 16-bit input is read as signed little-endian. 8-bit input is unsigned around
                // 128, so it is re-centred and shifted into the 16-bit range. A trailing odd byte
                // is ignored.
                int sample = bytesPerSample == 2
                    ? (short)(linear[2 * i] | (linear[2 * i + 1] << 8))
                    : (linear[i] - 128) << 8;
                result[i] = LinearToMulaw(sample);
            }
            return result;
        }

        public static byte[] MuLawToLinear(byte[] mulaw, int bitsPerSample, int channels)
        {
            var bytesPerSample = bitsPerSample / 8;
            var result = new byte[mulaw.Length * bytesPerSample];
            for (var i = 0; i < mulaw.Length; i++)
            {
                var sample = MulawToLinear(mulaw[i]);
                if (bytesPerSample == 2)
                {
                    result[2 * i] = (byte)sample;
                    result[2 * i + 1] = (byte)(sample >> 8);
                }
                else
                {
                    // For 8-bit output, the decoded sample's high byte is moved back to unsigned
                    // form around 128.
                    result[i] = (byte)((sample >> 8) + 128);
                }
            }
            return result;
        }

        private static byte LinearToMulaw(int sample)
        {
            // Bit 15 gives the sign, and the magnitude is clipped to 32635 so that adding the bias
            // of 132 stays within 15 bits (32767).
            var sign = (sample >> 8) & 0x80;
            if (sign != 0) sample = -sample;
            if (sample > Clip) sample = Clip;
            sample += Bias;
            var exponent = 7;
            // The exponent is the position of the highest set bit among bits 14 to 7, less 7, and
            // the mantissa is the four bits below it. Sample 0 becomes 132 (0x84), giving exponent
            // 0 and mantissa 0, and the inverted code is 0xFF.
            for (var mask = 0x4000; (sample & mask) == 0 && exponent > 0; mask >>= 1) exponent--;
            var mantissa = (sample >> (exponent + 3)) & 0x0F;
            return (byte)~(sign | (exponent << 4) | mantissa);
        }

        private static short MulawToLinear(byte mulaw)
        {
            mulaw = (byte)~mulaw;
            var sign = mulaw & 0x80;
            var exponent = (mulaw >> 4) & 0x07;
            var mantissa = mulaw & 0x0F;
            // This reverses the encoding. 0xFF inverts to 0, giving sign 0, exponent 0 and
            // mantissa 0, so the result is (0 + 132) − 132 = 0.
            var sample = (((mantissa << 3) + Bias) << exponent) - Bias;
            return (short)(sign != 0 ? -sample : sample);
        }
    }
}
