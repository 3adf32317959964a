// Stand-in for the AForge.Video, AForge.Video.DirectShow and AForge.Controls libraries (webcam and
// video file capture, and the player control). There is no DirectShow here: the device list is
// empty and the video sources never deliver a frame. The player is real: it shows and keeps the
// last frame that its source delivers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public interface IVideoSource
    {
        event NewFrameEventHandler NewFrame;

        string Source { get; }
        bool IsRunning { get; }

        void Start();
        void SignalToStop();
        void WaitForStop();
        void Stop();
    }
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid(0x860BB310, 0x5D01, 0x11D0, 0xBD, 0x3B, 0x00, 0xA0, 0xC9, 0x11, 0xCE, 0x86);
    }

    public class FilterInfo
    {
        public FilterInfo(string monikerString)
        {
            MonikerString = monikerString;
            Name = monikerString;
        }

        public string Name { get; }
        public string MonikerString { get; }
    }

    /// <summary>The devices of a category: always empty, as there is no DirectShow here.</summary>
    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category)
        {
        }
    }

    /// <summary>A source that runs between Start and Stop but has no device or decoder, so it never raises NewFrame.</summary>
    public abstract class SilentVideoSource : IVideoSource
    {
        private volatile bool running;

        protected SilentVideoSource(string source)
        {
            Source = source;
        }

        public event NewFrameEventHandler NewFrame
        {
            add { }
            remove { }
        }

        public string Source { get; }
        public bool IsRunning => running;

        public void Start() => running = true;
        public void SignalToStop() => running = false;
        public void WaitForStop() => running = false;
        public void Stop() => running = false;
    }

    public class VideoCaptureDevice : SilentVideoSource
    {
        public VideoCaptureDevice(string deviceMoniker) : base(deviceMoniker)
        {
        }
    }

    public class FileVideoSource : SilentVideoSource
    {
        public FileVideoSource(string fileName) : base(fileName)
        {
        }
    }
}

namespace AForge.Controls
{
    using AForge.Video;

    /// <summary>Shows the frames of its video source and keeps the last one.</summary>
    public class VideoSourcePlayer : Control
    {
        private IVideoSource videoSource;
        private Bitmap currentFrame;
        private readonly object frameLock = new object();

        public VideoSourcePlayer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public IVideoSource VideoSource
        {
            get { return videoSource; }
            set
            {
                if (videoSource != null)
                    videoSource.NewFrame -= OnNewFrame;
                lock (frameLock)
                {
                    currentFrame?.Dispose();
                    currentFrame = null;
                }
                videoSource = value;
                if (videoSource != null)
                    videoSource.NewFrame += OnNewFrame;
                Invalidate();
            }
        }

        public bool IsRunning => videoSource != null && videoSource.IsRunning;

        public void Start() => videoSource?.Start();
        public void SignalToStop() => videoSource?.SignalToStop();
        public void WaitForStop() => videoSource?.WaitForStop();
        public void Stop() => videoSource?.Stop();

        /// <summary>A copy of the last frame, or null when none has come.</summary>
        public Bitmap GetCurrentVideoFrame()
        {
            lock (frameLock)
                return currentFrame == null ? null : (Bitmap)currentFrame.Clone();
        }

        private void OnNewFrame(object sender, NewFrameEventArgs e)
        {
            lock (frameLock)
            {
                currentFrame?.Dispose();
                currentFrame = (Bitmap)e.Frame.Clone();
            }
            if (IsHandleCreated)
                BeginInvoke((Action)Invalidate);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (frameLock)
            {
                if (currentFrame != null)
                    e.Graphics.DrawImage(currentFrame, ClientRectangle);
                else
                    e.Graphics.Clear(BackColor);
            }
            base.OnPaint(e);
        }
    }
}
