using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Tests.TestData
{
    /// <summary>
    /// Writes a small card for tests and for trying the program (README). Movies are real (ffmpeg testsrc,
    /// 320x180, 10 fps, 2 s) with the frame box appended (AppendBox). Layout under the card folder
    /// (root + CommonConst.DIR_PATH_CARD_SUBDIR):
    /// trip 1 "202405010930": 2 chapters from 2024-05-01 09:30:00, normal recording, GPS on (moving north-east);
    /// trip 2 "202405011000": 2 chapters from 2024-05-01 10:00:00, parking recording, GPS off;
    /// FILE_NAME_VREC for all 4 chapters, FILE_NAME_PRCT with a G event at 09:30:03 (trip 1 chapter 2) and a SURV
    /// event at 10:00:01 (trip 2 chapter 1), FILE_NAME_ADVP with one adventure from trip 1 chapter 1 at 09:30:01,
    /// and, at the card's root beside the card folder, the recorder settings file (WriteSetting).
    /// </summary>
    public static class SampleCard
    {
        public const string TRIP1 = "202405010930";
        public const string TRIP2 = "202405011000";
        public static readonly DateTime Trip1Start = new DateTime(2024, 5, 1, 9, 30, 0);
        public static readonly DateTime Trip2Start = new DateTime(2024, 5, 1, 10, 0, 0);
        public const int LATITUDE = 35681236;
        public const int LONGITUDE = 139767125;
        public const int LENGTH = 2000;

        /// <summary>
        /// Writes the card under root and returns the card folder (root + DIR_PATH_CARD_SUBDIR).
        /// </summary>
        public static string Write(string root)
        {
            string card = Path.Combine(root, CommonConst.DIR_PATH_CARD_SUBDIR);
            Directory.CreateDirectory(card);
            StringBuilder vrec = new StringBuilder();
            for (int i = 0; i < 4; i++)
            {
                bool parking = i >= 2;
                DateTime start = (parking ? Trip2Start : Trip1Start).AddMilliseconds(LENGTH * (i % 2));
                string name = MovieName(parking ? TRIP2 : TRIP1, parking ? 'P' : 'N', i % 2 + 1);
                int lat = parking ? 0 : LATITUDE + i * 200;
                int lon = parking ? 0 : LONGITUDE + i * 200;
                WriteMovie(Path.Combine(card, name), start, parking ? 1 : 0, !parking, lat, lon);
                vrec.AppendFormat("{0},{1:yyyyMMddHHmmss},{2},{3}\n", name, start, lat, lon);
            }
            File.WriteAllText(Path.Combine(card, CommonConst.FILE_NAME_VREC), vrec.ToString());
            File.WriteAllText(Path.Combine(card, CommonConst.FILE_NAME_PRCT),
                string.Format("G,20240501093003,{0},{1}\nSURV,20240501100001,0,0\n", LATITUDE + 300, LONGITUDE + 300));
            File.WriteAllText(Path.Combine(card, CommonConst.FILE_NAME_ADVP), MovieName(TRIP1, 'N', 1) + ",20240501093001,2\n");
            WriteSetting(root);
            return card;
        }

        /// <summary>
        /// Writes the recorder settings file (CommonConst.FILE_NAME_SETTING_READ, SettingInfo's format) into a card's
        /// root (where Setting > G threshold reads it) with values inside ConfigDialog's ranges: G level 0.45, 3 crossings, angle off/0, quality 1, buzzers
        /// on, watch mode on with power mode 0, watch level 0.30, start delay 1, quick wake 30 s, adventure off, 10 files.
        /// Returns its path.
        /// </summary>
        public static string WriteSetting(string root)
        {
            SettingInfo setting = new SettingInfo();
            setting.SetGTrgLevel(45);
            setting.SetGTrgCross(3);
            setting.SetModAngle(false, 0);
            setting.SetQualityMode(1);
            setting.SetBuzzAction(1);
            setting.SetBuzzOperation(1);
            setting.SetBuzzNoCard(1);
            setting.SetBuzzSurv(1);
            setting.SetSurvRec(true, false, 0);
            setting.SetSurvGSensorX(30);
            setting.SetSurvAccOffTime(1);
            setting.SetSurvAccOnTime(1);
            setting.SetOpeTime(30);
            setting.SetAdvMode(false, true);
            setting.SetRecFileCnt(10);
            string path = Path.Combine(root, CommonConst.FILE_NAME_SETTING_READ);
            setting.Save(path);
            return path;
        }

        /// <summary>
        /// The file name of a chapter (CommonConst.PATTERN_MOVE_REGEX_FILE2): trip name (12 digits) + kind letter
        /// (N normal, P parking) + 4-digit branch number + ".MP4", e.g. 202405010930N0001.MP4.
        /// </summary>
        public static string MovieName(string tripName, char kind, int branch)
        {
            return string.Format("{0}{1}{2:0000}.MP4", tripName, kind, branch);
        }

        /// <summary>
        /// Writes one movie (2 s at 320x180 unless told) with its frame box: a frame each 100 ms; with GPS each frame
        /// moves 10 units north and east from (latitude, longitude), speed 36 km/h (22 MPH), G 0.100 + frame/1000.
        /// recMode: 0 normal, 1 parking, 2 adventure.
        /// </summary>
        public static void WriteMovie(string path, DateTime start, int recMode, bool gps, int latitude, int longitude, int seconds = 2, string size = "320x180")
        {
            Ffmpeg("-y -v error -f lavfi -i testsrc=size=" + size + ":rate=10 -t " + seconds + " -c:v libx264 -preset ultrafast -pix_fmt yuv420p -movflags +faststart \"" + path + "\"");
            VideoInfo video = new VideoInfo
            {
                FileVersion = ResTemplId.FILE_VERSION,
                TerminalType = TerminalType.WithoutCyro,
                RecMode = recMode,
                StartTime = start,
                Length = seconds * 1000,
            };
            for (int f = 0; f < seconds * 10; f++)
            {
                VideoFrame frame = new VideoFrame
                {
                    Camera = 0,
                    TimeStamp = f * 100,
                    Time = start.AddMilliseconds(f * 100),
                    Latitude = gps ? latitude + f * 10 : 0,
                    Longitude = gps ? longitude + f * 10 : 0,
                    Speed = 36,
                    SpeedMPH = 22,
                    GValue = 0.1 + f / 1000.0,
                    GPS = gps,
                };
                frame.Ex.IsFrameEnable = gps;
                frame.Ex.Direction = gps ? global::WebMapControl.IconId.MAP_NE : global::WebMapControl.IconId.NONE;
                video.AddFrame(frame);
            }
            AppendBox(path, video);
        }

        /// <summary>
        /// Appends the frame box to a movie as the program's cut writes it (CutVideoUtility reads it):
        /// [UInt32 big-endian box size]["udat"][SettingInfo.FileInfoData][VideoInfo.ToBytes()].
        /// </summary>
        public static void AppendBox(string pathMp4, VideoInfo video)
        {
            byte[] setting = new SettingInfo().FileInfoData;
            byte[] body = video.ToBytes();
            byte[] size = BitConverter.GetBytes((uint)(8 + setting.Length + body.Length));
            Array.Reverse(size, 0, 4);
            using (FileStream file = new FileStream(pathMp4, FileMode.Append, FileAccess.Write))
            {
                file.Write(size, 0, 4);
                file.Write(Encoding.ASCII.GetBytes("udat"), 0, 4);
                file.Write(setting, 0, setting.Length);
                file.Write(body, 0, body.Length);
            }
        }

        /// <summary>
        /// Writes a 2 s .DAT recording in the container FileUtil.ReadFile reads: an 8192-byte header (marker "SDR1"
        /// at 44, one info entry 10/3 with frame-rate code 00 = 10 fps), then one block: a 48-byte header (block size,
        /// data size, marker), the video payloads (an H.264 stream in 10 pieces) and a 64-byte record per piece
        /// (BCD date at 2, channel 1 at 32, size at 36, id 0x55 at 44, marker at 60). Numbers are big-endian.
        /// </summary>
        public static void WriteDat(string path, DateTime start)
        {
            string h264 = path + ".h264";
            Ffmpeg("-y -v error -f lavfi -i testsrc=size=320x180:rate=10 -t 2 -c:v libx264 -pix_fmt yuv420p -f h264 \"" + h264 + "\"");
            byte[] video = File.ReadAllBytes(h264);
            File.Delete(h264);
            byte[] marker = Encoding.ASCII.GetBytes("SDR1");
            const int pieces = 10;
            byte[] header = new byte[8192];
            marker.CopyTo(header, 44);
            header[64] = 1;
            header[80] = 0x10;
            header[81] = 0x03;
            byte[] block = new byte[48 + video.Length + 64 * pieces];
            Put(block, 0, block.Length);
            Put(block, 8, video.Length);
            marker.CopyTo(block, 28);
            video.CopyTo(block, 48);
            for (int i = 0, done = 0; i < pieces; i++)
            {
                int size = i == pieces - 1 ? video.Length - done : video.Length / pieces;
                int record = 48 + video.Length + 64 * i;
                DateTime t = start.AddMilliseconds(i * 200);
                int[] bcd = { t.Year / 100, t.Year % 100, t.Month, t.Day, t.Hour, t.Minute, t.Second };
                for (int j = 0; j < bcd.Length; j++)
                {
                    block[record + 2 + j] = (byte)(bcd[j] / 10 * 16 + bcd[j] % 10);
                }
                block[record + 32] = 0x01;
                Put(block, record + 36, size);
                block[record + 44] = 0x55;
                marker.CopyTo(block, record + 60);
                done += size;
            }
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                file.Write(header, 0, header.Length);
                file.Write(block, 0, block.Length);
            }
        }

        private static void Put(byte[] buff, int offset, int value)
        {
            buff[offset] = (byte)(value >> 24);
            buff[offset + 1] = (byte)(value >> 16);
            buff[offset + 2] = (byte)(value >> 8);
            buff[offset + 3] = (byte)value;
        }

        private static void Ffmpeg(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("ffmpeg", args) { UseShellExecute = false, RedirectStandardError = true }))
            {
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new IOException("ffmpeg " + args + ": " + error);
                }
            }
        }
    }
}
