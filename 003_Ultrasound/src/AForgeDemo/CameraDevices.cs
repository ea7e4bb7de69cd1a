/*
 * Lists the DirectShow video input devices once at construction and opens a capture device for the
 * one chosen by index, which is then exposed through Current.
 */
using AForge.Video.DirectShow;

namespace AForgeDemo
{
    class CameraDevices
    {
        public FilterInfoCollection Devices { get; private set; }
        public VideoCaptureDevice Current { get; private set; }

        public CameraDevices()
        {
            // The device list is taken only here, so cameras connected after construction do not
            // appear in it.
            Devices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
        }

        public void SelectCamera(int index)
        {
            if (index >= Devices.Count)
            {
                throw new System.ArgumentOutOfRangeException(nameof(index));
            }

            Current = new VideoCaptureDevice(Devices[index].MonikerString);
        }
    }
}
