// Stand-in for the DirectShow filter graph (CLSID_FilterGraph) that DirectShowLib wraps as
// FilterGraph. RenderFile reads the movie's duration and picture size with ffprobe; the position
// is a clock that advances at the set rate while the graph runs; pause, stop and seek act on that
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
        private double rate = 1.0;
        private int volume;
        private FilterState state = FilterState.Stopped;

        /// <summary>Path of the rendered file (null before RenderFile).</summary>
        internal string FileName { get; private set; }

        internal int Width { get; private set; }

        internal int Height { get; private set; }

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
            return SetState(FilterState.Running);
        }

        public int Pause()
        {
            return SetState(FilterState.Paused);
        }

        public int Stop()
        {
            return SetState(FilterState.Stopped);
        }

        public int GetState(int msTimeout, out FilterState state)
        {
            state = this.state;
            return 0;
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

        public int SetRate(double rate)
        {
            if (rate <= 0)
            {
                return E_FAIL;
            }
            lock (sync)
            {
                basePosition = Position;
                this.rate = rate;
                if (clock.IsRunning)
                {
                    clock.Restart();
                }
            }
            Changed();
            return 0;
        }

        public int GetRate(out double rate)
        {
            rate = this.rate;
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
                    long pos = basePosition + (long)(clock.Elapsed.Ticks * rate);
                    return Math.Min(pos, duration);
                }
            }
        }

        internal bool IsRunning
        {
            get { return state == FilterState.Running; }
        }

        private int SetState(FilterState newState)
        {
            if (FileName == null)
            {
                return E_FAIL;
            }
            lock (sync)
            {
                basePosition = newState == FilterState.Stopped ? 0 : Position;
                clock.Reset();
                if (newState == FilterState.Running)
                {
                    clock.Start();
                }
                state = newState;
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
