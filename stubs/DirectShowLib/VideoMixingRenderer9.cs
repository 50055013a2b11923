// Stand-in for DirectShow's Video Mixing Renderer 9 (windowless mode). A worker thread keeps the
// frame of the graph's clock position: while the graph runs it reads frames that ffmpeg decodes
// in a stream and shows each when the clock reaches it; after a pause, stop or seek it decodes
// the single frame there. Each new frame invalidates the clipping window, whose owner draws
// GetCurrentImage.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DirectShowLib
{
    public class VideoMixingRenderer9 : IBaseFilter, IVMRFilterConfig9, IVMRWindowlessControl9, IDisposable
    {
        /// <summary>
        /// Frames are decoded and shown at 10 per second whatever the movie's frame rate, unlike
        /// the real renderer, which presents every decoded frame.
        /// </summary>
        private const int StreamFps = 10;

        private readonly object sync = new object();
        private readonly AutoResetEvent signal = new AutoResetEvent(false);
        private FilterGraph graph;
        private Control window;
        private Bitmap current;
        private Thread worker;
        private int epoch;
        private bool stillWanted;
        private bool disposed;

        /// <summary>
        /// The mode is ignored and 0 is returned, whereas the real VMR9 switches to the given mode.
        /// </summary>
        public int SetRenderingMode(VMR9Mode mode)
        {
            return 0;
        }

        public int SetVideoClippingWindow(IntPtr hwnd)
        {
            window = Control.FromHandle(hwnd);
            return 0;
        }

        /// <summary>
        /// The aspect ratio is reported as the pixel size, so non-square pixels are not corrected,
        /// unlike the real VMR9, which reports the picture's aspect ratio.
        /// </summary>
        public int GetNativeVideoSize(out int width, out int height, out int arWidth, out int arHeight)
        {
            width = arWidth = graph == null ? 0 : graph.Width;
            height = arHeight = graph == null ? 0 : graph.Height;
            return graph == null ? FilterGraph.E_FAIL : 0;
        }

        public int GetCurrentImage(out Bitmap image)
        {
            lock (sync)
            {
                image = current == null ? null : new Bitmap(current);
            }
            return image == null ? FilterGraph.E_FAIL : 0;
        }

        public void Dispose()
        {
            disposed = true;
            Interlocked.Increment(ref epoch);
            signal.Set();
        }

        internal void Attach(FilterGraph graph)
        {
            this.graph = graph;
            GraphChanged();
            worker = new Thread(Work) { IsBackground = true, Name = "VMR9 stand-in" };
            worker.Start();
        }

        /// <summary>The graph ran, paused, stopped or moved: start over from its position.</summary>
        internal void GraphChanged()
        {
            Interlocked.Increment(ref epoch);
            stillWanted = true;
            signal.Set();
        }

        private void Work()
        {
            while (!disposed)
            {
                int ep = epoch;
                if (graph.IsRunning)
                {
                    stillWanted = false;
                    Stream(ep);
                }
                else if (stillWanted)
                {
                    stillWanted = false;
                    Show(MediaFile.DecodeFrame(graph.FileName, graph.Position), ep);
                }
                if (ep == epoch)
                {
                    signal.WaitOne(500);
                }
            }
        }

        private void Stream(int ep)
        {
            long start = graph.Position;
            byte[] buffer = new byte[graph.Width * graph.Height * 4];
            using (Process p = MediaFile.StartStream(graph.FileName, start, StreamFps))
            {
                try
                {
                    for (int i = 0; ep == epoch; i++)
                    {
                        Bitmap frame = MediaFile.ReadFrame(p.StandardOutput.BaseStream, graph.Width, graph.Height, buffer);
                        if (frame == null)
                        {
                            break;
                        }
                        long due = start + i * 10000000L / StreamFps;
                        while (ep == epoch && graph.Position < due && graph.IsRunning)
                        {
                            Thread.Sleep(10);
                        }
                        Show(frame, ep);
                    }
                }
                finally
                {
                    if (!p.HasExited)
                    {
                        try { p.Kill(); } catch (InvalidOperationException) { } catch (System.ComponentModel.Win32Exception) { }
                    }
                }
            }
        }

        private void Show(Bitmap frame, int ep)
        {
            if (frame == null || ep != epoch)
            {
                frame?.Dispose();
                return;
            }
            lock (sync)
            {
                current?.Dispose();
                current = frame;
            }
            Control w = window;
            if (w != null && w.IsHandleCreated && !w.IsDisposed)
            {
                try
                {
                    w.BeginInvoke((MethodInvoker)delegate { w.Invalidate(); });
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }
}
