// Stand-in for the DirectShow filter graph (CLSID_FilterGraph) that DirectShowLib wraps as
// FilterGraph. RenderFile reads the movie's duration and picture size with ffprobe; the position
// is a clock that advances in real time while the graph runs; pause, stop and seek act on that
// clock; the volume is kept (this host plays no sound). An added VideoMixingRenderer9 shows the
// frames of that clock's position.
using System;
using System.Diagnostics;

namespace DirectShowLib
{
    public class FilterGraph : IGraphBuilder, IMediaControl, IMediaSeeking, IBasicAudio
    {
        internal const int E_FAIL = unchecked((int)0x80004005);

        private readonly object sync = new object();
        private readonly Stopwatch clock = new Stopwatch();
        private VideoMixingRenderer9 renderer;
        private long basePosition;
        private long duration;
        private int volume;
        private bool running;

        /// <summary>Path of the rendered file (null before RenderFile).</summary>
        internal string FileName { get; private set; }

        internal int Width { get; private set; }

        internal int Height { get; private set; }

        /// <summary>
        /// Only a VideoMixingRenderer9 is kept. Other filters are dropped yet 0 is returned, and
        /// adding one later clears the kept renderer, unlike the real graph, which holds every
        /// added filter.
        /// </summary>
        public int AddFilter(IBaseFilter filter, string name)
        {
            renderer = filter as VideoMixingRenderer9;
            return 0;
        }

        public int RenderFile(string file, string playList)
        {
            int w, h;
            long d;
            if (!MediaFile.Probe(file, out d, out w, out h))
            {
                return E_FAIL;
            }
            FileName = file;
            duration = d;
            Width = w;
            Height = h;
            if (renderer != null)
            {
                renderer.Attach(this);
            }
            return 0;
        }

        public int Run()
        {
            return SetState(true, false);
        }

        public int Pause()
        {
            return SetState(false, false);
        }

        public int Stop()
        {
            return SetState(false, true);
        }

        public int GetDuration(out long duration)
        {
            duration = this.duration;
            return FileName == null ? E_FAIL : 0;
        }

        public int GetCurrentPosition(out long current)
        {
            current = Position;
            return 0;
        }

        /// <summary>
        /// The stop arguments are ignored, and so is every kind of positioning except absolute,
        /// unlike the real IMediaSeeking, which also sets the stop position and seeks relatively.
        /// </summary>
        public int SetPositions(DsLong current, AMSeekingSeekingFlags currentFlags, DsLong stop, AMSeekingSeekingFlags stopFlags)
        {
            if (current != null && (currentFlags & AMSeekingSeekingFlags.AbsolutePositioning) != 0)
            {
                lock (sync)
                {
                    basePosition = Math.Max(0, Math.Min(duration, current.ToInt64()));
                    if (clock.IsRunning)
                    {
                        clock.Restart();
                    }
                    else
                    {
                        clock.Reset();
                    }
                }
                Changed();
            }
            return 0;
        }

        public int GetRate(out double rate)
        {
            rate = 1.0;
            return 0;
        }

        public int put_Volume(int volume)
        {
            this.volume = Math.Max(-10000, Math.Min(0, volume));
            return 0;
        }

        public int get_Volume(out int volume)
        {
            volume = this.volume;
            return 0;
        }

        /// <summary>Clock position in 100 ns units, never past the end.</summary>
        internal long Position
        {
            get
            {
                lock (sync)
                {
                    long pos = basePosition + clock.Elapsed.Ticks;
                    return Math.Min(pos, duration);
                }
            }
        }

        internal bool IsRunning
        {
            get { return running; }
        }

        private int SetState(bool run, bool rewind)
        {
            if (FileName == null)
            {
                return E_FAIL;
            }
            lock (sync)
            {
                basePosition = rewind ? 0 : Position;
                clock.Reset();
                if (run)
                {
                    clock.Start();
                }
                running = run;
            }
            Changed();
            return 0;
        }

        private void Changed()
        {
            if (renderer != null)
            {
                renderer.GraphChanged();
            }
        }
    }
}
