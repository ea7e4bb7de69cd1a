/*
 * Holds one selectable image or video entry with its checkbox state and an optional bitmap, and
 * derives a thumbnail path for videos.
 */
using System;
using System.Drawing;
using System.IO;

namespace Ultrasound.Model
{
    public class PicSelectedImageItemInfo
    {
        public string Name_title = "", Name_image_file = "", Name_video_recording_thumbnail_file = "";

        public bool isHasDICOM;
        public int nImageType;
        public bool isChecked;
        public bool isCheckedStatusChange = false;
        public Bitmap imgUltrasound = null;

        public PicSelectedImageItemInfo(string Name_title, string Name_image_file, int nImageType)
        {
            this.Name_title = Name_title;
            this.Name_image_file = Name_image_file;
            this.nImageType = nImageType;
            // Only type 1 gets a thumbnail path: the image file's folder, then
            // VideoRecordingThumbnail, then the title without its extension plus .bmp. For
            // example, exam\clip.mp4 titled clip.mp4 gives exam\VideoRecordingThumbnail\clip.bmp;
            // other types keep the empty string.
            if (nImageType == 1)
            {
                String name_title_without_ext = Path.GetFileNameWithoutExtension(Name_title);
                String new_image_path = Path.GetDirectoryName(this.Name_image_file) + "\\";
                Name_video_recording_thumbnail_file = new_image_path + "VideoRecordingThumbnail\\" + name_title_without_ext + ".bmp";
            }
        }
    }
}
