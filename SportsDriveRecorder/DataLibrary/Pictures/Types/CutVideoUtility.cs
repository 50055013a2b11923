/*
 * Finds and parses the frame-data box in an MP4 by walking the top-level boxes from the start of
 * the file. ReadVideoInfo reads each 8-byte header, reads 8 more bytes for a 64-bit size, stops on
 * any size that would run past the end, and on the "udat" box skips the leading setting block
 * before handing the rest to VideoInfo.FromBytes. WriteBinaryData returns only the VideoInfo text
 * part of the box body.
 */
using System;
using System.IO;
using System.Text;
using SportsDriveRecorder.Types;

namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// 動画末尾のフレームデータボックスの読み書き。
    /// 録画した動画も切り出した動画も、MP4 の最上位ボックスとして末尾に次の形で持つ：
    /// <code>
    /// [UInt32 ビッグエンディアン：ボックス全体のバイト数]["udat"][SettingInfo.FileInfoData][VideoInfo の本文（テキスト、VideoInfo 参照）]
    /// </code>
    /// 読み込みは先頭から最上位ボックスを順にたどり（size 1 は 64bit 長、size 0 はファイル末尾まで）、"udat" を探す。
    /// </summary>
    public static class CutVideoUtility
    {
        /// <summary>
        /// Compared byte by byte with bytes 4–7 of each box header.
        /// </summary>
        private static readonly byte[] BOX_TYPE = Encoding.ASCII.GetBytes("udat");

        /// <summary>
        /// 切り出し動画のボックス本文（SettingInfo の後ろ）を作る
        /// </summary>
        public static byte[] WriteBinaryData(CutVideoKihonInfo data)
        {
            return data.Video.ToBytes();
        }

        /// <summary>
        /// 動画のフレームデータボックスを読む（無ければ null）
        /// </summary>
        public static VideoInfo ReadVideoInfo(string pathMp4)
        {
            // FileShare.ReadWrite lets the file be read while another handle has it open for
            // writing.
            using (FileStream stream = new FileStream(pathMp4, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                long pos = 0;
                // 16 bytes so the 64-bit size fits after the basic header at offset 8.
                byte[] head = new byte[16];
                // Continues only while a full 8-byte header remains.
                while (pos + 8 <= stream.Length)
                {
                    stream.Position = pos;
                    if (stream.Read(head, 0, 8) < 8)
                    {
                        break;
                    }
                    long size = ToUInt(head, 0);
                    int headSize = 8;
                    if (size == 1)
                    {
                        if (stream.Read(head, 8, 8) < 8)
                        {
                            break;
                        }
                        // The 64-bit size is two big-endian halves: bytes 00 00 00 01 00 00 00 10
                        // give (1 << 32) | 16 = 4294967312.
                        size = (ToUInt(head, 8) << 32) | ToUInt(head, 12);
                        headSize = 16;
                    }
                    else if (size == 0)
                    {
                        // A size of 0 means the box runs to the end of the file.
                        size = stream.Length - pos;
                    }
                    // Sizes smaller than their own header or reaching past the end stop the walk;
                    // this also makes pos advance by at least 8 each round, so the loop ends.
                    if (size < headSize || pos + size > stream.Length)
                    {
                        break;
                    }
                    if (head[4] == BOX_TYPE[0] && head[5] == BOX_TYPE[1] && head[6] == BOX_TYPE[2] && head[7] == BOX_TYPE[3])
                    {
                        // The setting block's length comes from a new SettingInfo, so the reader
                        // relies on the block in the file having that same length.
                        int skip = new SettingInfo().FileInfoData.Length;
                        byte[] body = new byte[size - headSize];
                        stream.Read(body, 0, body.Length);
                        // A body shorter than the setting block holds no frame data.
                        if (body.Length < skip)
                        {
                            return null;
                        }
                        return VideoInfo.FromBytes(body, skip, body.Length - skip);
                    }
                    // Moves to the next sibling box.
                    pos += size;
                }
            }
            return null;
        }

        private static long ToUInt(byte[] b, int offset)
        {
            // Reads four bytes as a big-endian unsigned value without sign extension: 00 00 01 00
            // gives 256.
            return ((long)b[offset] << 24) | ((long)b[offset + 1] << 16) | ((long)b[offset + 2] << 8) | b[offset + 3];
        }
    }
}
