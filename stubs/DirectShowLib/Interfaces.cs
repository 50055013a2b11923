// Stand-in for DirectShow (Windows COM) as the DirectShowLib wrapper exposes it: only the
// interfaces, enums and helpers that PlayMovieFilter, PlayMoviePanel and AppUtil call, as plain
// C# types (no COM). FilterGraph and VideoMixingRenderer9 do the work behind them.
using System;
using System.Drawing;

namespace DirectShowLib
{
    /// <summary>Seeking flags of IMediaSeeking.SetPositions (only absolute positioning is done).</summary>
    [Flags]
    public enum AMSeekingSeekingFlags { NoPositioning = 0, AbsolutePositioning = 1 }

    /// <summary>VMR9 rendering modes.</summary>
    public enum VMR9Mode { Windowless = 2 }

    /// <summary>A filter that can be added to a graph.</summary>
    public interface IBaseFilter { }

    /// <summary>Builds a playback graph for a file.</summary>
    public interface IGraphBuilder
    {
        int AddFilter(IBaseFilter filter, string name);
        int RenderFile(string file, string playList);
    }

    /// <summary>Runs, pauses and stops the graph.</summary>
    public interface IMediaControl
    {
        int Run();
        int Pause();
        int Stop();
    }

    /// <summary>Position and duration in 100 ns units, and the rate (always 1 here).</summary>
    public interface IMediaSeeking
    {
        int GetDuration(out long duration);
        int GetCurrentPosition(out long current);
        int SetPositions(DsLong current, AMSeekingSeekingFlags currentFlags, DsLong stop, AMSeekingSeekingFlags stopFlags);
        int GetRate(out double rate);
    }

    /// <summary>Audio volume in 1/100 dB (-10000 silent .. 0 full).</summary>
    public interface IBasicAudio
    {
        int put_Volume(int volume);
        int get_Volume(out int volume);
    }

    /// <summary>Puts the VMR9 into windowless mode.</summary>
    public interface IVMRFilterConfig9
    {
        int SetRenderingMode(VMR9Mode mode);
    }

    /// <summary>
    /// Windowless VMR9: the window it draws for, the video's native size and the current image.
    /// Here GetCurrentImage hands a Bitmap (the caller disposes it) instead of a packed DIB.
    /// </summary>
    public interface IVMRWindowlessControl9
    {
        int SetVideoClippingWindow(IntPtr hwnd);
        int GetNativeVideoSize(out int width, out int height, out int arWidth, out int arHeight);
        int GetCurrentImage(out Bitmap image);
    }

    /// <summary>A 64-bit value passed by reference in DirectShow calls.</summary>
    public class DsLong
    {
        private readonly long value;
        public DsLong(long value) { this.value = value; }
        public long ToInt64() { return value; }
        public static implicit operator DsLong(long value) { return new DsLong(value); }
    }

    /// <summary>HRESULT helpers.</summary>
    public static class DsError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
            {
                throw new InvalidOperationException(string.Format("DirectShow error 0x{0:X8}", hr));
            }
        }
    }
}
