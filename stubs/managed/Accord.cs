// Stand-in for the Accord.Math and Accord.Video.FFMPEG packages (frame rate as a fraction; the
// video file writer built on FFmpeg's libraries; not served here). A small working replacement:
// VideoFileWriter hands the frames on to the ffmpeg program (Debian package ffmpeg), which encodes
// them into the file, so the recorded video plays.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace Accord.Math
{
    /// <summary>A fraction, e.g. a frame rate of 30/1.</summary>
    public struct Rational
    {
        public Rational(int numerator, int denominator)
        {
            Numerator = numerator;
            Denominator = denominator;
        }

        public int Numerator { get; }
        public int Denominator { get; }

        public static implicit operator Rational(int value) => new Rational(value, 1);

        public override string ToString() => Numerator.ToString(CultureInfo.InvariantCulture) + "/" + Denominator.ToString(CultureInfo.InvariantCulture);
    }
}

namespace Accord.Video.FFMPEG
{
    public enum VideoCodec
    {
        /// <summary>The codec the file's extension calls for.</summary>
        Default = -1,
        MPEG4 = 0,
    }

    /// <summary>Writes frames of one size at a constant frame rate into a video file.</summary>
    public class VideoFileWriter : IDisposable
    {
        private Process _ffmpeg;
        private Stream _input;
        private byte[] _row;

        public int Width { get; private set; }
        public int Height { get; private set; }
        public bool IsOpen => _ffmpeg != null;

        public void Open(string fileName, int width, int height, Accord.Math.Rational frameRate, VideoCodec codec, int bitRate)
        {
            Close();
            if (width <= 0 || height <= 0)
                throw new ArgumentException("Video size must be positive.");
            Width = width;
            Height = height;
            _row = new byte[width * 3];
            // Raw BGR frames in on stdin; the size is padded to even numbers, which the encoders need.
            var args = string.Format(CultureInfo.InvariantCulture,
                "-hide_banner -loglevel error -y -f rawvideo -pix_fmt bgr24 -s {0}x{1} -r {2} -i - -vf pad=ceil(iw/2)*2:ceil(ih/2)*2 {3}-b:v {4} -pix_fmt yuv420p \"{5}\"",
                width, height, frameRate, codec == VideoCodec.MPEG4 ? "-c:v mpeg4 " : "", bitRate, Path.GetFullPath(fileName));
            var info = new ProcessStartInfo("ffmpeg", args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                CreateNoWindow = true,
            };
            _ffmpeg = Process.Start(info);
            _input = _ffmpeg.StandardInput.BaseStream;
        }

        /// <summary>Appends one frame; it must have the size the file was opened with.</summary>
        public void WriteVideoFrame(Bitmap frame)
        {
            if (!IsOpen)
                throw new IOException("The video file is not open.");
            if (frame.Width != Width || frame.Height != Height)
                throw new ArgumentException("The frame size differs from the video size.");
            var data = frame.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                for (int y = 0; y < Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, _row, 0, _row.Length);
                    _input.Write(_row, 0, _row.Length);
                }
            }
            finally
            {
                frame.UnlockBits(data);
            }
        }

        /// <summary>Finishes the file.</summary>
        public void Close()
        {
            if (_ffmpeg == null)
                return;
            _input.Close();
            _ffmpeg.WaitForExit();
            _ffmpeg.Dispose();
            _ffmpeg = null;
            _input = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
