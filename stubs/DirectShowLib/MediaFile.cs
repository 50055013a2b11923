// Stand-in for DirectShow's source and decoder filters: Debian's ffprobe/ffmpeg read a movie's
// duration and picture size and decode its frames.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    internal static class MediaFile
    {
        /// <summary>Reads duration (100 ns units) and video size; false if the file is no movie.</summary>
        public static bool Probe(string path, out long duration, out int width, out int height)
        {
            duration = 0;
            width = height = 0;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }
            string output;
            try
            {
                using (Process p = Start("ffprobe", "-v error -select_streams v:0 -show_entries stream=width,height:format=duration -of default=nw=1 " + Quote(path)))
                {
                    output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                }
            }
            catch (Exception)
            {
                return false;
            }
            double seconds = 0;
            foreach (string line in output.Split('\n'))
            {
                string[] kv = line.Trim().Split('=');
                if (kv.Length != 2)
                {
                    continue;
                }
                switch (kv[0])
                {
                    case "width": int.TryParse(kv[1], out width); break;
                    case "height": int.TryParse(kv[1], out height); break;
                    case "duration": double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds); break;
                }
            }
            duration = (long)(seconds * 10000000);
            return width > 0 && height > 0 && duration > 0;
        }

        /// <summary>Decodes the frame at a position (100 ns units) as a PNG through a pipe.</summary>
        public static Bitmap DecodeFrame(string path, long position)
        {
            using (Process p = Start("ffmpeg", string.Format(CultureInfo.InvariantCulture,
                "-v error -ss {0:0.000} -i {1} -frames:v 1 -f image2pipe -vcodec png -", position / 10000000.0, Quote(path))))
            {
                MemoryStream ms = new MemoryStream();
                p.StandardOutput.BaseStream.CopyTo(ms);
                p.WaitForExit();
                if (ms.Length == 0)
                {
                    return null;
                }
                using (Bitmap png = new Bitmap(ms))
                {
                    return new Bitmap(png);
                }
            }
        }

        /// <summary>Starts decoding raw BGR0 frames at a fixed rate from a position.</summary>
        public static Process StartStream(string path, long position, int fps)
        {
            return Start("ffmpeg", string.Format(CultureInfo.InvariantCulture,
                "-v error -ss {0:0.000} -i {1} -an -vf fps={2} -f rawvideo -pix_fmt bgr0 -", position / 10000000.0, Quote(path), fps));
        }

        /// <summary>Reads one raw frame from a stream; null at its end.</summary>
        public static Bitmap ReadFrame(Stream stream, int width, int height, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return null;
                }
                read += n;
            }
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppRgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(buffer, y * width * 4, data.Scan0 + y * data.Stride, width * 4);
            }
            bmp.UnlockBits(data);
            return bmp;
        }

        private static Process Start(string file, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = false,
                CreateNoWindow = true
            };
            return Process.Start(psi);
        }

        private static string Quote(string path)
        {
            return "\"" + path.Replace("\"", "\\\"") + "\"";
        }
    }
}
