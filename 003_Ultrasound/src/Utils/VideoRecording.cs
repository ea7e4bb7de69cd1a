using System.Drawing;
using Accord.Math;
using Accord.Video.FFMPEG;

namespace Ultrasound.Utils
{
    /// <summary>
    /// One video file being written from screen captures (live recording and the video made from
    /// the cine buffer). Initialize gives a fresh writer; Open names the file, frame size, rate,
    /// codec and bit rate; WriteVideoFrame appends a bitmap of that size; Close finishes the file.
    /// </summary>
    public class VideoRecording
    {
        public VideoFileWriter mVideoFileWriter;

        public void Initialize()
        {
            Close();
            mVideoFileWriter = new VideoFileWriter();
        }

        public void Open(string fileName, int width, int height, Rational frameRate, VideoCodec codec, int bitRate)
        {
            mVideoFileWriter.Open(fileName, width, height, frameRate, codec, bitRate);
        }

        public void WriteVideoFrame(Bitmap frame)
        {
            mVideoFileWriter.WriteVideoFrame(frame);
        }

        /// <summary>
        /// Harmless when nothing is open: the scan form closes before it checks it may record.
        /// </summary>
        public void Close()
        {
            if (mVideoFileWriter != null && mVideoFileWriter.IsOpen)
            {
                mVideoFileWriter.Close();
            }
        }
    }
}
