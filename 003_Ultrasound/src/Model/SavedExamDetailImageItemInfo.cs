/*
 * Holds one saved image or video entry of an exam and derives the path of the bitmap thumbnail
 * kept in a subfolder beside it.
 */
using System;
using System.IO;

namespace Ultrasound.Model
{
    public class SavedExamDetailImageItemInfo
    {
        /// <summary>
        /// nImageType values, the same as the picker's: 0 a photo, 1 a video (.mp4).
        /// </summary>
        public enum EImageType
        {
            IMAGE_TYPE_PHOTO = 0,
            IMAGE_TYPE_2DVideo = 1
        }

        public string Name_title = "", Name_image_file = "", Name_video_recording_thumbnail_file = "";

        public int nImageType;

        public SavedExamDetailImageItemInfo(string Name_title, string Name_image_file, int nImageType)
        {
            this.Name_title = Name_title;
            this.Name_image_file = Name_image_file;
            this.nImageType = nImageType;

            // Unlike the picker entry, this builds the thumbnail path for every type, photos
            // included, from the file's folder and the title without its extension: exam\a.mp4
            // titled a.mp4 yields exam\VideoRecordingThumbnail\a.bmp.
            String name_title_without_ext = Path.GetFileNameWithoutExtension(Name_title);
            String new_image_path = Path.GetDirectoryName(this.Name_image_file) + "\\";
            Name_video_recording_thumbnail_file = new_image_path + "VideoRecordingThumbnail\\" + name_title_without_ext + ".bmp";
        }
    }
}
