/*
 * Reads fields out of a record file's raw bytes: single bytes, sub-arrays, hex text, big-endian
 * unsigned integers and BCD timestamps. Every method is static and keeps no state, taking the
 * buffer plus a start offset. toDateTime is built on toByteBCD1, decoding each of its seven bytes
 * on its own.
 */
using System;

namespace DataLibrary.Util
{
    /// <summary>
    /// 記録ファイル（.DAT）のバイト列の読み取り。
    /// 数値はビッグエンディアン、日時は BCD（年4桁を2バイト、月・日・時・分・秒を各1バイト）。
    /// </summary>
    public static class DataUtility
    {
        /// <summary>
        /// 1バイトの値
        /// </summary>
        public static int toByte(byte[] buff, int offset)
        {
            return buff[offset];
        }

        /// <summary>
        /// BCD 1バイトの値（0x10 → 10）
        /// </summary>
        public static byte toByteBCD1(byte[] buff, uint offset)
        {
            byte b = buff[offset];
            // The high nibble is the tens digit and the low nibble the units, so 0x59 gives 5 * 10
            // + 9 = 59.
            return (byte)((b >> 4) * 10 + (b & 0x0F));
        }

        /// <summary>
        /// 指定位置からの部分配列
        /// </summary>
        public static byte[] toBytes(byte[] buff, uint offset, int length)
        {
            byte[] ret = new byte[length];
            // No padding is done: if offset plus length runs past the end of buff, Array.Copy
            // throws.
            Array.Copy(buff, offset, ret, 0, length);
            return ret;
        }

        /// <summary>
        /// 16進の文字列（1バイト2桁、大文字。{ 0x01 } → "01"）
        /// </summary>
        public static string toHexString(byte[] buff, int offset, int length)
        {
            // BitConverter.ToString gives "01-AB"; dropping the dashes leaves "01AB".
            return BitConverter.ToString(buff, offset, length).Replace("-", string.Empty);
        }

        /// <summary>
        /// 4バイト（ビッグエンディアン）の符号なし整数
        /// </summary>
        public static uint toHexUInt(byte[] buff)
        {
            uint ret = 0;
            // Only the first four bytes count, and a shorter array gives a smaller value: { 0x01,
            // 0x02 } gives 0x0102 = 258, and an empty array gives 0.
            for (int i = 0; i < buff.Length && i < 4; i++)
            {
                // The value so far moves up one byte and the next byte fills the low end: { 0x00,
                // 0x00, 0x01, 0x00 } gives 256.
                ret = (ret << 8) | buff[i];
            }
            return ret;
        }

        /// <summary>
        /// BCD 7バイトの日時（20 24 05 01 09 30 00 → 2024/05/01 09:30:00）。
        /// 日時として正しくなければ DateTime.MinValue
        /// </summary>
        public static DateTime toDateTime(byte[] buff, int offset)
        {
            try
            {
                uint o = (uint)offset;
                // The first two BCD bytes are the century and the year within it: 0x20, 0x24 gives
                // 20 * 100 + 24 = 2024.
                int year = toByteBCD1(buff, o) * 100 + toByteBCD1(buff, o + 1);
                return new DateTime(year, toByteBCD1(buff, o + 2), toByteBCD1(buff, o + 3),
                    toByteBCD1(buff, o + 4), toByteBCD1(buff, o + 5), toByteBCD1(buff, o + 6));
            }
            catch (ArgumentException)
            {
                // The DateTime constructor throws ArgumentOutOfRangeException, a subclass of
                // ArgumentException, for a month of 0, April 31 or a year of 0, so these come back
                // as MinValue.
                return DateTime.MinValue;
            }
        }
    }
}
