/*
 * Static file helpers for the recorder: extension and name checks, path joining and splitting,
 * temp files and folders, zip archiving, image loading and file moves. ReadFile loads a recorder
 * data file into memory and walks its chain of blocks and 64-byte frame records. It writes the
 * channel 1 video payloads and the sound payloads into raw files under CommonConst.DIR_PATH_TMP,
 * and FfmpegUtil joins them into channel1.mp4. GetMoveFiles collects files to move, using
 * GetFileName to tell folders from files and GetTripName and GetOiban to keep only names that
 * parse.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Diagnostics;

using SportsDriveRecorder.Const;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DataLibrary.Util;

// 20200724 ファイル操作関数

namespace SportsDriveRecorder.Util
{
	class FileUtil
	{
        #region メンバ (1) プライベート メンバ

		// add for use FFMPEG 20150524
		public static readonly string EXTENSION_MP4 = ".MP4";
		public static readonly string EXTENSION_DAT = ".DAT";
		public static readonly string EXTENSION_TXT = ".TXT";
		/// <summary>
		/// One block of the data file: _addrs is the start of its data area, 48 bytes past the
		/// block start; _blockSize and _dataSize come from its header; frameList holds the records
		/// parsed after the data area.
		/// </summary>
		private class VideoInfo
		{
			public UInt32 _addrs;
			public UInt32 _blockSize;
			public UInt32 _dataSize;
			public ArrayList frameList = new ArrayList();
		};
		/// <summary>
		/// One 64-byte frame record. addrs is the file offset of its payload in the block's data area.
		/// </summary>
		private class VideoFrame
		{
			public DateTime time;
			public UInt32 addrs;
			public UInt32 frameSize;
			public int frameID;
			public int pictureChannel;
		};

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private FileUtil()
		{
		}

        #endregion

        #region メソッド (4) スタティック パブリック メソッド

        /// <summary>
        /// 拡張子が等しいかチェックする（大文字小文字は無視する）
        /// </summary>
        /// <param name="path"></param>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static bool ExtensionEquals(string path, string extension)
		{
			bool retFlg = false;
			try
			{
				// Path.GetExtension keeps the dot, so extension must too, e.g. "clip.mp4" with
				// ".MP4" gives true; a null path or extension throws inside the try and yields
				// false.
				retFlg = Path.GetExtension(path).ToUpper() == extension.ToUpper();
			}
			catch { }

			return retFlg;
		}

		/// <summary>
		/// フルパスを結合するメソッド
		/// </summary>
		/// <param name="path1"></param>
		/// <param name="path2"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static string CombinePath(string path1, string path2, params string[] args)
		{
			// Parts are joined left to right; as with Path.Combine, a rooted part replaces
			// everything before it.
			string path = Path.Combine(path1, path2);
			foreach (string val in args)
			{
				path = Path.Combine(path, val);
			}

			return path;
		}

		/// <summary>
		/// DIR, FILE名を取得するユーティリティメソッド
		/// 引数のパスがディレクトリの場合ファイル名は空で返却される
		/// </summary>
		/// <param name="path">パス</param>
		/// <param name="dirPath">ディレクトリ名</param>
		/// <param name="fileName">ファイル名</param>
		public static void GetFileName(string path, out string dirPath, out string fileName)
		{
			// Only an existing folder counts as a folder; any other path, existing or not, is
			// split into its parent folder and last segment.
			if (Directory.Exists(path))
			{
				dirPath = path;
				fileName = string.Empty;
			}
			else
			{
				dirPath = Path.GetDirectoryName(path);
				fileName = Path.GetFileName(path);
			}
		}

		/// <summary>
		/// 読み込んだファイルから映像と音声を一時フォルダに展開してMP4を生成し、ファイルパスを返却する
		/// </summary>
		/// <param name="filePath">パス</param>
		/// <param name="startTime">最初の映像フレームの日時</param>
		/// <returns></returns>
		public static string ReadFile(string filePath, out DateTime startTime)
		{
			// startTime stays DateTime.MinValue when no channel 1 video frame is found.
			startTime = DateTime.MinValue;
			// 20200724 START #02(音声付プレビュー対応)
			byte[] buff = null;
			byte[] header = null;
			byte[] block = null;
			long fileLength = 0;
			ArrayList videoInfoList = new ArrayList();

			// 20200724 START #02(音声付プレビュー対応)
			UInt32 offset = 0;
			UInt32 v1size = 0;
			UInt32 b2addrs = 0;
			UInt32 lastvidsize = 0;
			UInt32 sndsize = 0;
			UInt32 vfaddrs = 0;
			byte[] readbuff = null;

			// 20200724 START #02(音声付プレビュー対応)
			int frameperSecond = 10;

			// The output names are fixed, so each call overwrites the files the previous call left
			// in the temp folder.
			string outFileNameCh = FileUtil.CombinePath(CommonConst.DIR_PATH_TMP, "channel1.dat");
			string outFileNameSnd = FileUtil.CombinePath(CommonConst.DIR_PATH_TMP, "sound.dat");
			string outFileNameResult = FileUtil.CombinePath(CommonConst.DIR_PATH_TMP, "channel1.mp4");
			// 情報の読み込み
			using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				fileLength = stream.Length;

				offset = 8192;
				// The whole file is read into buff at once; every later offset indexes this array.
				buff = new byte[fileLength];
				stream.Read(buff, 0, Convert.ToInt32(fileLength));

				header = new byte[4];
				// The four bytes at offset 44 act as a marker: each block header and each frame
				// record must carry the same bytes, or parsing stops there.
				Array.Copy(buff, 44, header, 0, 4);

				// The byte at 64 gives the count of 8-byte info entries starting at 80. Only an
				// entry with picture type 10 and item type 3 sets the rate code, as the hex text
				// of its first data byte, and the last such entry wins.
				int infonum = DataUtility.toByte(buff, 64);
				string framerate = "00";
				for (int i = 0; i < infonum; i++)
				{
					byte pictureType = DataUtility.toByteBCD1(buff, (uint)(80 + i * 8));
					byte itemType = DataUtility.toByteBCD1(buff, (uint)(81 + i * 8));
					byte[] infoData = DataUtility.toBytes(buff, (uint)(82 + i * 8), 5);
					if (pictureType == 10 && itemType == 3)
					{
						framerate = DataUtility.toHexString(infoData, 0, 1);
					}
				}

				// Chooses the frames per second passed to FfmpegUtil, e.g. "02" gives 2; with no
				// matching entry the code stays "00" and gives 10, and any unlisted code gives 28.
				switch (framerate)
				{
					case "00":
						frameperSecond = 10;
						break;
					case "01":
						frameperSecond = 5;
						break;
					case "02":
						frameperSecond = 2;
						break;
					case "03":
						frameperSecond = 1;
						break;
					case "04":
						// dont care or non
						frameperSecond = 10;
						break;
					case "05":
						// timer shot don't care
						frameperSecond = 10;
						break;
					case "06":
						// timer shot don't care
						frameperSecond = 5;
						break;
					case "07":
						// timer shot don't care
						frameperSecond = 5;
						break;
					case "08":
						// timer shot don't care
						frameperSecond = 2;
						break;
					case "09":
						// timer shot don't care
						frameperSecond = 1;
						break;
					default:
						frameperSecond = 28;
						break;
				}

				offset += v1size;

				// Blocks start at byte 8192 and follow one another, each loop moving offset to
				// b2addrs, the end of the current block. Scanning ends at the file end, at a
				// truncated 48-byte header, at a header without the marker at bytes 28-31, or at
				// sizes that don't fit.
				for (; offset < fileLength; offset = b2addrs)
				{
					VideoInfo info = new VideoInfo();

					v1size = 48;
					if ((long)offset + v1size > fileLength)
					{
						break;
					}
					block = new byte[v1size];
					Array.Copy(buff, offset, block, 0, block.Length);

					byte[] num = new byte[4];
					Array.Copy(block, 28, num, 0, 4);
					if (header[0] != num[0] || header[1] != num[1] || header[2] != num[2] || header[3] != num[3])
					{
						break;
					}

					num = new byte[4];
					Array.Copy(block, 0, num, 0, 4);
					// Bytes 0-3 hold the block size and bytes 8-11 the data size; the block must
					// hold its 48-byte header plus the data and must end inside the file.
					info._blockSize = DataUtility.toHexUInt(num);
					Array.Copy(block, 8, num, 0, 4);
					info._dataSize = DataUtility.toHexUInt(num);
					if (info._blockSize < 48L + info._dataSize || (long)offset + info._blockSize > fileLength)
					{
						break;
					}
					// Example: a block at 8192 with size 1000 and data size 500 has data at
					// 8240-8739 and records from 8740, and the next block starts at 9192. Records
					// at 8740 + 64k are read while they end by 9192, so 7 are read.
					b2addrs = offset + info._blockSize;
					info._addrs = offset + 48;
					vfaddrs = info._addrs;
					offset += 48 + info._dataSize;
					// Each 64-byte record has a timestamp from byte 2, the channel at 32, the
					// payload size at 36, the frame ID at 44 and the marker at 60. A wrong marker
					// or a payload running past the data area ends this block's records, but the
					// block is still kept.
					for (; offset < b2addrs; offset += 64)
					{
						if ((long)offset + 64 > b2addrs)
						{
							break;
						}
						block = new byte[64];
						Array.Copy(buff, offset, block, 0, block.Length);

						VideoFrame fr = new VideoFrame();
						fr.time = DataUtility.toDateTime(block, 2);
						fr.frameID = block[44];
						fr.pictureChannel = block[32];

						byte[] mac = new byte[4];
						Array.Copy(block, 60, mac, 0, 4);

						if (header[0] != mac[0] || header[1] != mac[1] || header[2] != mac[2]
							|| header[3] != mac[3])
						{
							break;
						}

						Array.Copy(block, 36, num, 0, 4);
						fr.frameSize = DataUtility.toHexUInt(num);

						// Payloads lie back to back in the data area in record order, so vfaddrs
						// is the running start of the next payload.
						if ((long)vfaddrs + fr.frameSize > (long)info._addrs + info._dataSize)
						{
							break;
						}

						// ID 0x55 on channel 1 counts as video and 0xAA as sound; these totals
						// size the output buffers below. Other records are kept in the list but
						// their payloads are never written.
						if (fr.frameID == 0x55 && fr.pictureChannel == 0x01)
						{
							if (startTime == DateTime.MinValue) { startTime = fr.time; }
							lastvidsize += fr.frameSize;
						}
						else if (fr.frameID == 0xAA)
						{
							sndsize += fr.frameSize;
						}

						fr.addrs = vfaddrs;
						vfaddrs += fr.frameSize;
						info.frameList.Add(fr);
					}

					videoInfoList.Add(info);
				}

				// debug
				int blockCount = 0;
				int blockVidCount = 0;
				int vidx = 0;

				using (FileStream stream2 = new FileStream(outFileNameCh, FileMode.Create))
				{
					// Sized from lastvidsize, which was summed with the same filter, so the copies
					// below fill it exactly.
					readbuff = new byte[lastvidsize];

					offset = 0;

					foreach (VideoInfo vinfo in videoInfoList)
					{
						blockCount++;
						blockVidCount = 0;
						foreach (VideoFrame frame in vinfo.frameList)
						{
							if (frame.frameID == 0x55 && frame.pictureChannel == 0x01)
							{
								Array.Copy(buff, frame.addrs, readbuff, offset, frame.frameSize);
								offset += frame.frameSize;

								vidx++;
								blockVidCount++;
							}
						}
					}
					stream2.Write(readbuff, 0, readbuff.Length);
				}

				// 音声
				readbuff = new byte[sndsize];

				// With no sound payload no sound file is written, and a null sound path goes to
				// CopyDatToMovie.
				if (sndsize > 0)
				{
					using (FileStream stream3 = new FileStream(outFileNameSnd, FileMode.Create))
					{
						offset = 0;
						foreach (VideoInfo vinfo in videoInfoList)
						{
							foreach (VideoFrame frame in vinfo.frameList)
							{
								if (frame.frameID == 0xAA)
								{
									block = new byte[frame.frameSize];
									Array.Copy(buff, frame.addrs, block, 0, block.Length);
									Array.Copy(block, 0, readbuff, offset, block.Length);
									offset += Convert.ToUInt32(block.Length);
								}
							}
						}
						stream3.Write(readbuff, 0, readbuff.Length);
					}
				}
                else
                {
					outFileNameSnd = null;
				}
			}

			// mp4のテンポラリ生成
			FfmpegUtil ff = new FfmpegUtil();
			// FfmpegUtil builds the mp4 from the raw files; the returned path is that mp4 in the
			// temp folder.
			ff.CopyDatToMovie(outFileNameCh, outFileNameSnd, frameperSecond, outFileNameResult);

			return outFileNameResult;
		}

		/// <summary>
		/// 一時フォルダを作成する
		/// </summary>
		/// <returns>ファイルパス</returns>
		public static string CreateTempFolder()
		{
			// A folder with a random name under the system temp path; its full path is returned.
			return System.IO.Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		}

		/// <summary>
		/// 一時ファイルを作成する
		/// </summary>
		/// <param name="encoding"></param>
		/// <param name="folder"></param>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string CreateTempFile(Encoding encoding, string folder, string text)
		{
			return CreateFile(encoding, folder, text, string.Empty);
		}

		/// <summary>
		/// 指定フォルダにテキストファイルを作成する（名前が空の場合はランダムな名前）
		/// </summary>
		/// <param name="encoding"></param>
		/// <param name="folder"></param>
		/// <param name="text"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string CreateFile(Encoding encoding, string folder, string text, string name)
		{
			string fileName;
			// A null or empty name gives a random file name; a given name overwrites any existing
			// file, since the writer does not append.
			if (string.IsNullOrEmpty(name))
			{
				fileName = Path.Combine(folder, Path.GetRandomFileName());
			}
			else
			{
				fileName = Path.Combine(folder, name);
			}

			if (!Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}

			using (StreamWriter writer = new StreamWriter(fileName, false, encoding))
			{
				writer.Write(text);
			}

			return fileName;
		}

		/// <summary>
		/// zipで圧縮をする
		/// </summary>
		/// <param name="path"></param>
		/// <param name="folder"></param>
		/// <returns></returns>
		public static string CreateArchiveFile(string path, string folder)
		{
			string fileName;
			fileName = Path.Combine(folder, Path.GetRandomFileName());

			// The zip gets a random name in folder, and its entries are the contents of path named
			// relative to path; the zip's path is returned.
			using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream stream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Open(fileName, FileMode.Create)))
			{
				try
				{
					ArchiveDir(stream, path, "");

					stream.Finish();
				}
				finally
				{
					stream.Close();
				}
			}

			return fileName;
		}

		/// <summary>
		/// zipで圧縮をする
		/// </summary>
		/// <param name="path"></param>
		/// <param name="folder"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string CreateTempArchiveFile(string path, string folder, string name)
		{
			string fileName;
			fileName = Path.Combine(folder, Path.GetRandomFileName());

			using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream stream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Open(fileName, FileMode.Create)))
			{
				try
				{
					// The zip holds a single entry: the file at path, stored under name.
					ArchiveFile(stream, new FileInfo(path).FullName, name);

					stream.Finish();
				}
				finally
				{
					stream.Close();
				}
			}

			return fileName;
		}

		/// <summary>
		/// ディレクトリを圧縮する
		/// </summary>
		/// <param name="output"></param>
		/// <param name="path"></param>
		/// <param name="name"></param>
		private static void ArchiveDir(ICSharpCode.SharpZipLib.Zip.ZipOutputStream output, string path, string name)
		{
			DirectoryInfo dir = new DirectoryInfo(path);
			// Files are added before subfolders, and each subfolder adds its name and a backslash
			// to the prefix, e.g. b.txt inside sub becomes the entry "sub\b.txt".
			foreach (FileInfo file in dir.GetFiles())
			{
				// 第二引数は保存される名前です
				ArchiveFile(output, file.FullName, name + file.Name);
			}
			foreach (DirectoryInfo d in dir.GetDirectories())
			{
				string subPath = d.Name;
				if (!subPath.EndsWith("\\"))
				{
					subPath += "\\";
				}

				ArchiveDir(output, d.FullName, name + subPath);
			}
		}

		/// <summary>
		/// ファイルの圧縮
		/// </summary>
		/// <param name="output"></param>
		/// <param name="path"></param>
		/// <param name="name"></param>
		public static void ArchiveFile(ICSharpCode.SharpZipLib.Zip.ZipOutputStream output, string path, string name)
		{
			using (Stream input = File.OpenRead(path))
			{
				ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(name);
				entry.CompressionMethod = ICSharpCode.SharpZipLib.Zip.CompressionMethod.Deflated;

				output.PutNextEntry(entry);

				// PutNextEntry has opened the entry; data is copied in 4096-byte chunks until Read
				// returns zero.
				byte[] buffer = new byte[4096];
				int read = 0;

				do
				{
					read = input.Read(buffer, 0, buffer.Length);
					if (read <= 0)
					{
						break;
					}

					output.Write(buffer, 0, read);
				} while (read > 0);
			}
		}

        /// <summary>
        /// 指定したパスからイメージを生成します
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Image CreateImage(string path)
		{
			Image image = null;

			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				// The image reads its stream for its whole life, so it gets a copy that stays open.
				MemoryStream memory = new MemoryStream();
				stream.CopyTo(memory);
				image = Image.FromStream(memory);
			}

			return image;
		}

		/// <summary>
		/// 関連づけられたアプリケーションでファイルを開く
		/// </summary>
		public static void CreateProcess(string path)
		{
			// A missing file is ignored; otherwise the path itself is started as the process file
			// name so its associated application opens it.
			if (File.Exists(path))
			{
				Process p = new Process();
				p.StartInfo.FileName = path;
				p.Start();
			}
		}


        #endregion

        #region メソッド (5) スタティック プライベート メソッド

        /// <summary>
        /// 有効なパス名か調べる
        /// </summary>
        /// <param name="path">パス</param>
        public static bool CheckInvalidPath(string path)
        {
            // Returns true when the path contains none of the invalid path characters, false
            // otherwise.
            Char[] chars = Path.GetInvalidPathChars();
            if (path.IndexOfAny(chars) < 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 有効なファイル名か調べる
        /// </summary>
        /// <param name="name">ファイル名</param>
        public static bool CheckInvalidFileName(string name)
        {
            // Returns true when the name contains none of the invalid file name characters, false
            // otherwise.
            Char[] chars = Path.GetInvalidFileNameChars();
            if (name.IndexOfAny(chars) < 0)
            {
                return true;
            }
            return false;
        }

        public static void Move(string sourceFileName, string destFileName)
		{
			// Identical strings return at once; names that differ only in case go on to File.Move.
			if (sourceFileName == destFileName)
			{
				return;
			}

			// Any existing target is deleted first, unless it is the source itself under a name that
			// differs only in case; the target folder is created if needed.
			if (File.Exists(destFileName) && !string.Equals(sourceFileName, destFileName, StringComparison.OrdinalIgnoreCase))
			{
				File.Delete(destFileName);
			}
			string destDirName = Path.GetDirectoryName(destFileName);
			if (!Directory.Exists(destDirName))
			{
				Directory.CreateDirectory(destDirName);
			}
			File.Move(sourceFileName, destFileName);
		}

		public static List<string> GetMoveFiles(string path)
		{
			List<string> list = new List<string>();
			string dirPath;
			string fileName;
			GetFileName(path, out dirPath, out fileName);

			// A folder, or a file whose upper-cased name equals one of the three known names,
			// searches the whole folder tree. Any other path is returned alone if its extension is
			// .MP4, otherwise the list is empty.
			if (string.IsNullOrEmpty(fileName) || fileName.ToUpper() == CommonConst.FILE_NAME_VREC || fileName.ToUpper() == CommonConst.FILE_NAME_PRCT || fileName.ToUpper() == CommonConst.FILE_NAME_ADVP)
			{
				List<string> fileList = new List<string>();
				fileList.AddRange(Directory.GetFiles(dirPath, CommonConst.PATTERN_MOVE, SearchOption.AllDirectories));
				foreach (string f in fileList)
				{
					// The regex is tested on the path with dirPath removed, and a file is kept
					// only if both a trip name and a positive number parse from it.
					if (Regex.IsMatch(f.Replace(dirPath, ""), CommonConst.PATTERN_MOVE_REGEX_DIR, RegexOptions.IgnoreCase))
					{
						string tripName = GetTripName(f);
						int oiban = GetOiban(f);
						if (tripName != string.Empty && oiban > 0)
						{
							list.Add(f);
						}
					}
				}
			}
			else
			{
				string ext = Path.GetExtension(path);
				if (ExtensionEquals(path, EXTENSION_MP4))
				{
					list.Add(path);
				}
			}

			return list;
		}

		/// <summary>
		/// TRIP名称を返却する
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public static string GetTripName(string filePath)
		{
			string retName = string.Empty;
			try
			{
				string fileName = Path.GetFileName(filePath);
				// The first pattern takes the 12 characters after the first one, the other two
				// take the first 12; an unmatched name, or one too short for Substring, returns
				// empty.
				if (Regex.IsMatch(fileName, CommonConst.PATTERN_MOVE_REGEX_FILE, RegexOptions.IgnoreCase))
				{
					retName = fileName.Substring(1, 12);
				}
				else if (Regex.IsMatch(fileName, CommonConst.PATTERN_MOVE_REGEX_FILE2, RegexOptions.IgnoreCase))
				{
					retName = fileName.Substring(0, 12);
				}
				else if (Regex.IsMatch(fileName, CommonConst.PATTERN_MOVE_REGEX_INFO, RegexOptions.IgnoreCase))
				{
					retName = fileName.Substring(0, 12);
				}
			}
			catch (Exception)
			{
			}

			return retName;
		}

		/// <summary>
		/// OIBAN（枝番）を返却する
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public static int GetOiban(string filePath)
		{
			int oiban = 0;
			try
			{
				string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
				// Parses the last four characters of the name without extension, e.g. a name
				// ending in "0012" gives 12; a short or non-numeric ending gives 0.
				oiban = Int32.Parse(fileNameWithoutExtension.Substring(fileNameWithoutExtension.Length - 4, 4));
			}
			catch (Exception)
			{
			}

			return oiban;
		}

        #endregion
    }
}
