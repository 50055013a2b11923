/*
 * Plays one chapter's MP4 through a DirectShow filter graph whose VMR9 renderer draws windowless
 * for the owner control, and offers run, pause, stop, seek, volume and the shown frame in
 * milliseconds. The constructor sets things up in a fixed order: first windowless mode and the
 * clipping window, then the renderer joins the graph, and only then RenderFile runs, so the file's
 * video can be connected to that renderer. Duration and native size are read once after that.
 * Times cross the DirectShow boundary as 100 ns ticks, divided or multiplied by TicksPerMs.
 * Dispose stops the graph and releases the renderer, and the constructor calls it itself when the
 * file cannot be rendered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DirectShowLib;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// 1 チャプタの動画の再生グラフ (DirectShow: FilterGraph + VMR9 ウィンドウレス)。
    /// 位置・長さは ms。映像は owner のウィンドウ向けに描かれ、新しいフレームで owner が再描画される。
    /// </summary>
    public class PlayMovieFilter : IDisposable
    {
        /// <summary>
        /// Ticks of 100 ns per millisecond: 123,450,000 ticks become 12,345 ms.
        /// </summary>
        private const long TicksPerMs = 10000;
        private FilterGraph graph;
        private VideoMixingRenderer9 vmr9;

        /// <summary>再生するチャプタ</summary>
        public ChapterData ChapterData { get; private set; }

        /// <summary>動画の長さ (ms)</summary>
        public int Duration { get; private set; }

        /// <summary>動画の元の大きさ</summary>
        public Size VideoSize { get; private set; }

        /// <summary>
        /// チャプタの MP4 を開く(開けなければ例外)
        /// </summary>
        public PlayMovieFilter(ChapterData chapterData, Control owner)
        {
            ChapterData = chapterData;
            graph = new FilterGraph();
            vmr9 = new VideoMixingRenderer9();
            DsError.ThrowExceptionForHR(vmr9.SetRenderingMode(VMR9Mode.Windowless));
            DsError.ThrowExceptionForHR(vmr9.SetVideoClippingWindow(owner.Handle));
            DsError.ThrowExceptionForHR(graph.AddFilter(vmr9, "Video Mixing Renderer 9"));
            int hr = graph.RenderFile(chapterData.PathMp4, null);
            if (hr < 0)
            {
                // The half-built graph is released before throwing, since the caller receives no
                // object to dispose.
                Dispose();
                DsError.ThrowExceptionForHR(hr);
            }
            long duration;
            graph.GetDuration(out duration);
            Duration = (int)(duration / TicksPerMs);
            int w, h, arw, arh;
            vmr9.GetNativeVideoSize(out w, out h, out arw, out arh);
            VideoSize = new Size(w, h);
        }

        /// <summary>再生位置 (ms)</summary>
        public int Position
        {
            get
            {
                long pos;
                graph.GetCurrentPosition(out pos);
                return (int)(pos / TicksPerMs);
            }
            set
            {
                // The value is clamped to 0..Duration first: 90,000 on a 60,000 ms movie seeks to
                // 600,000,000 ticks, and the stop position stays unchanged.
                graph.SetPositions(Math.Max(0, Math.Min(value, Duration)) * TicksPerMs, AMSeekingSeekingFlags.AbsolutePositioning,
                    null, AMSeekingSeekingFlags.NoPositioning);
            }
        }

        /// <summary>再生速度</summary>
        public double Rate
        {
            get { double r; graph.GetRate(out r); return r; }
        }

        /// <summary>音量 (1/100 dB、-10000～0)</summary>
        public int Volume
        {
            get { int v; graph.get_Volume(out v); return v; }
            set { graph.put_Volume(value); }
        }

        public void Run()
        {
            graph.Run();
        }

        public void Pause()
        {
            graph.Pause();
        }

        public void Stop()
        {
            graph.Stop();
        }

        /// <summary>
        /// 表示中のフレーム(元の大きさ、呼び出し側で破棄する。まだ無ければ null)
        /// </summary>
        public Bitmap GetCurrentImage()
        {
            Bitmap image;
            // A failing HRESULT, such as before any frame exists, gives null.
            return vmr9.GetCurrentImage(out image) < 0 ? null : image;
        }

        public void Dispose()
        {
            if (graph != null)
            {
                graph.Stop();
                graph = null;
            }
            if (vmr9 != null)
            {
                vmr9.Dispose();
                vmr9 = null;
            }
        }
    }
}
