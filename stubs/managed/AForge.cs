// Stand-in for the AForge.Video and AForge.Video.DirectShow packages (the PC's camera through
// DirectShow; not served here, and DirectShow is Windows's). A device, so plain: it lists one
// camera, and once started it raises NewFrame about ten times a second with the image in the file
// named by the environment variable STUB_CAMERA_IMAGE (a grey frame without it), so that what the
// program does with camera frames (QRScan decodes QR codes) can run.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame) { Frame = frame; }

        /// <summary>The frame; it belongs to the source and is disposed after the event.</summary>
        public Bitmap Frame { get; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string name, string monikerString) { Name = name; MonikerString = monikerString; }
        public string Name { get; }
        public string MonikerString { get; }
    }

    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category)
        {
            if (category == FilterCategory.VideoInputDevice)
                Add(new FilterInfo("Stand-in Camera", "@device:stub:camera0"));
        }
    }

    public class VideoCaptureDevice
    {
        private Thread _thread;
        private volatile bool _stop;

        public VideoCaptureDevice(string deviceMoniker) { Source = deviceMoniker; }

        public string Source { get; }

        public event AForge.Video.NewFrameEventHandler NewFrame;

        public bool IsRunning => _thread != null && _thread.IsAlive;

        public void Start()
        {
            if (IsRunning)
                return;
            _stop = false;
            _thread = new Thread(Run) { IsBackground = true, Name = "stub camera" };
            _thread.Start();
        }

        public void SignalToStop()
        {
            _stop = true;
        }

        private void Run()
        {
            while (!_stop)
            {
                using (var frame = NextFrame())
                    NewFrame?.Invoke(this, new AForge.Video.NewFrameEventArgs(frame));
                Thread.Sleep(100);
            }
        }

        private static Bitmap NextFrame()
        {
            var path = Environment.GetEnvironmentVariable("STUB_CAMERA_IMAGE");
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                using (var image = Image.FromFile(path))
                    return new Bitmap(image);
            }
            var blank = new Bitmap(640, 480);
            using (var g = Graphics.FromImage(blank))
                g.Clear(Color.Gray);
            return blank;
        }
    }
}
