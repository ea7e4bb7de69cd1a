/*
 * Reads the current patient's saved exam items from a comma-separated path list and shows them as
 * a vertical strip of thumbnails, each with a yellow border overlay for the selection and a second
 * overlay holding a play icon for recordings. InitImageItemInfoFromDB fills the info list, and
 * UpdateImageItemInfoUI then builds the thumbnails from that list and starts a one-shot timer. On
 * its tick the timer selects item 0 or re-applies the remembered title. Clicks on a thumbnail or
 * either overlay all go to one handler. That handler matches the control's Name against item
 * titles, shows the border and raises the selection, right-panel and review-edit events. The
 * caller supplies those events, and the info, thumbnail and re-edit lists are read by the same
 * index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DALVOVIK;
using Ultrasound.Model;

namespace Ultrasound.CustomView
{
    public partial class SavedExamDetailImageItemPanel : UserControl
    {
        /// <summary>
        /// One entry per comma item of the patient's image path, in path order; the click handler
        /// and the start timer look items up here by title.
        /// </summary>
        public List<SavedExamDetailImageItemInfo> mListSavedExamDetailImageItemInfo = new List<SavedExamDetailImageItemInfo>();
        public List<PictureBox> mListImageItemFrame = new List<PictureBox>();
        /// <summary>
        /// Second overlays, holding the play icon for recordings and no image for photos; the click
        /// handler makes only those with an image visible.
        /// </summary>
        public List<PictureBox> mListImageItemFrame2 = new List<PictureBox>();

        /// <summary>
        /// Title of the selected item, compared with Name_title; when it is empty, the start timer
        /// picks item 0.
        /// </summary>
        public String mDrawImageItemFrameName = string.Empty;
        /// <summary>
        /// Last non-empty selection, put back when a click comes from a control whose Name is
        /// empty.
        /// </summary>
        public String mDrawImageItemFrameName_pre = string.Empty;
        /// <summary>
        /// The thumbnail boxes themselves, whose images Clear disposes.
        /// </summary>
        public List<PictureBox> mListImageItem = new List<PictureBox>();

        /// <summary>
        /// Per-item re-edit entries split from the patient record, with "N" meaning none; review
        /// edit needs both lists to be non-"N" at the same index.
        /// </summary>
        private List<string> reviewReEditImageList = new List<string>();
        private List<string> reviewReEditInfoList = new List<string>();

        /// <summary>
        /// True only when the patient's image path string is non-empty; while it is false,
        /// UpdateImageItemInfoUI builds nothing and reports an empty selection.
        /// </summary>
        public bool isInitialized = false;

        /// <summary>
        /// Raised with the item title, the file to display (the thumbnail for a recording), and the
        /// type value; it is raised with "", "" and 0 when there is nothing to show.
        /// </summary>
        public delegate void PictureBoxImageItemMouseClickHandler(string name_title, string file_path, int nImageType);
        public event PictureBoxImageItemMouseClickHandler eventPictureBoxImageItemMouseClickHandler;

        /// <summary>
        /// Raised with the selected index, or -1 when there are no items.
        /// </summary>
        public delegate void PictureBoxImageItemUpdateRightPanelInfoHandler(int sel_index);
        public event PictureBoxImageItemUpdateRightPanelInfoHandler eventPictureBoxImageItemUpdateRightPanelInfoHandler;

        /// <summary>
        /// position is the index of the item whose review-edit state is reported.
        /// </summary>
        public delegate void EnableReviewEditHandler(bool enable, int position);
        public event EnableReviewEditHandler eventEnableReviewEditHandler;

        /// <summary>
        /// Loading runs in the constructor and reads DeviceConnActivity.curPM, so a current patient
        /// record has to exist when the control is created.
        /// </summary>
        public SavedExamDetailImageItemPanel()
        {
            InitializeComponent();
            InitImageItemInfoFromDB();
        }

        /// <summary>
        /// Resets selection state and rebuilds the info list without touching controls;
        /// UpdateImageItemInfoUI must be called afterwards to show the result.
        /// </summary>
        public void InitImageItemInfoFromDB()
        {
            mListSavedExamDetailImageItemInfo.Clear();
            mListImageItemFrame.Clear();
            mListImageItem.Clear();
            mDrawImageItemFrameName = "";
            mDrawImageItemFrameName_pre = "";
            isInitialized = false;


            // Folder name joins MRN, last, first and middle name with underscores. For example,
            // MRN "A1", last "B", first "C" and an empty middle name give "A1_B_C_\".
            String str_pt_midx = DeviceConnActivity.curPM.get_MRN() + "_" + DeviceConnActivity.curPM.get_lastName() + "_" + DeviceConnActivity.curPM.get_firstName() + "_" + DeviceConnActivity.curPM.get_middleName() + "\\";
            String str_db_dir = DeviceConnActivity.DBDestDir + "\\" + str_pt_midx;
            // Splitting an empty string still yields one empty item, so it is the length check
            // below, not the split count, that decides whether there is anything to load.
            String[] splitImagePath = DeviceConnActivity.curPM.get_imagePath().Split(',');



            // With an empty path the info list stays empty and the method returns before the loop.
            if (DeviceConnActivity.curPM.get_imagePath().Length == 0)
            {
                isInitialized = false;
                return;
            }
            else
            {
                isInitialized = true;
            }


            foreach (var imagepath in splitImagePath)
            {
                
                // Each item is taken as relative to the patient folder. Any item containing ".mp4"
                // anywhere is typed as a recording; for example "a.mp4" becomes IMAGE_TYPE_2DVideo
                // and "a.jpg" becomes IMAGE_TYPE_PHOTO.
                var fullpath = str_db_dir + imagepath;
                SavedExamDetailImageItemInfo mSavedExamDetailImageItemInfo = new SavedExamDetailImageItemInfo(imagepath, fullpath, imagepath.Contains(".mp4") ? (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo : (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_PHOTO);
                mListSavedExamDetailImageItemInfo.Add(mSavedExamDetailImageItemInfo);

            }


        }

        /// <summary>
        /// Clears and rebuilds the strip from the info list, so InitImageItemInfoFromDB has to have
        /// run for the current patient first.
        /// </summary>
        public void UpdateImageItemInfoUI()
        {
            flowLayoutPanel_Image_Item.Controls.Clear();
            mListImageItemFrame.Clear();
            mListImageItem.Clear();
            reviewReEditImageList.Clear();
            reviewReEditInfoList.Clear();

            if (isInitialized == false)
            {
                // Nothing loaded: the right panel gets -1 and the viewer gets an empty selection,
                // and no timer is started.
                UpdateSavedExamActivityRightPanelInfo(-1);
                eventPictureBoxImageItemMouseClickHandler("", "", 0);
                return;
            }



            // Every pass adds one entry to each list whether or not the file exists, which keeps
            // the indexes in step with the info list.
            for (int i = 0; i < mListSavedExamDetailImageItemInfo.Count; i++)
            {
                PictureBox pictureBox_image_item_title_frame = new PictureBox();
                // Thumbnail width is 93% of the control width and height is 70% of that; at the
                // default width of 250 this gives 232 by 162 after the int casts drop the
                // fractions.
                pictureBox_image_item_title_frame.Size = new System.Drawing.Size((int)(this.Width * 0.93), (int)(this.Width * 0.93 * 0.7));

                // The title becomes the control Name, which is how the click handler finds the
                // item from the sender.
                pictureBox_image_item_title_frame.Name = mListSavedExamDetailImageItemInfo[i].Name_title;


                if (System.IO.File.Exists(mListSavedExamDetailImageItemInfo[i].nImageType == (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo ? mListSavedExamDetailImageItemInfo[i].Name_video_recording_thumbnail_file : mListSavedExamDetailImageItemInfo[i].Name_image_file))
                {
                    // For a video item the thumbnail file is drawn, not the recording itself; the
                    // existence check above tests that same file.
                    string image_file_input = mListSavedExamDetailImageItemInfo[i].nImageType == (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo ?
                                                                                            mListSavedExamDetailImageItemInfo[i].Name_video_recording_thumbnail_file :
                                                                                            mListSavedExamDetailImageItemInfo[i].Name_image_file;
                    // The file is opened shared for reading and writing, and its pixels are copied
                    // into a new bitmap. The stream and the decoded image can then be disposed
                    // while the copy stays on screen.
                    using (System.IO.FileStream fs = new System.IO.FileStream(image_file_input, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                    {
                        using (Bitmap temp = new Bitmap(fs))
                        {
                            Bitmap bitmap = new Bitmap(temp.Width, temp.Height, temp.PixelFormat);

                            using (Graphics g = Graphics.FromImage(bitmap))
                            {
                                g.DrawImage(temp, Point.Empty);
                            }

                            if (pictureBox_image_item_title_frame.Image != null)
                                pictureBox_image_item_title_frame.Image.Dispose();


                            pictureBox_image_item_title_frame.Image = bitmap;

                        }
                    }

                    pictureBox_image_item_title_frame.SizeMode = PictureBoxSizeMode.Zoom;

                    // Yellow border overlay, a child of the thumbnail with the same size. It is
                    // hidden until the item is selected. Its Name is left empty, so a click on it
                    // only keeps the current selection.
                    PictureBox pictureBox_image_item_title_frame_temp = new PictureBox();
                    pictureBox_image_item_title_frame_temp.Size = new System.Drawing.Size(pictureBox_image_item_title_frame.Width, pictureBox_image_item_title_frame.Height);
                    pictureBox_image_item_title_frame_temp.Image = Image.FromFile(@".\Resource\photomanager\photo_Select.png");
                    pictureBox_image_item_title_frame_temp.SizeMode = PictureBoxSizeMode.CenterImage;
                    pictureBox_image_item_title_frame_temp.Visible = false;
                    pictureBox_image_item_title_frame_temp.BackColor = System.Drawing.Color.Transparent;
                    pictureBox_image_item_title_frame_temp.Parent = pictureBox_image_item_title_frame;
                    pictureBox_image_item_title_frame_temp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_image_item_frame_MouseClick);
                    pictureBox_image_item_title_frame_temp.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_image_item_frame_Paint);
                    pictureBox_image_item_title_frame.Controls.Add(pictureBox_image_item_title_frame_temp);

                    // Play-icon overlay, which carries the item title as its Name so that a click
                    // on it selects the item; for photos it has no image.
                    PictureBox pictureBox_image_item_title_frame2_temp = new PictureBox();
                    pictureBox_image_item_title_frame2_temp.Name = pictureBox_image_item_title_frame.Name;
                    pictureBox_image_item_title_frame2_temp.Size = new System.Drawing.Size(pictureBox_image_item_title_frame.Width, pictureBox_image_item_title_frame.Height);
                    pictureBox_image_item_title_frame2_temp.Image = mListSavedExamDetailImageItemInfo[i].nImageType == (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo ? Image.FromFile(@".\Resource\photomanager\photo_btn_play.png") : null;
                    pictureBox_image_item_title_frame2_temp.SizeMode = PictureBoxSizeMode.CenterImage;
                    pictureBox_image_item_title_frame2_temp.Visible = true;
                    pictureBox_image_item_title_frame2_temp.BackColor = System.Drawing.Color.Transparent;
                    pictureBox_image_item_title_frame2_temp.Parent = pictureBox_image_item_title_frame;
                    pictureBox_image_item_title_frame2_temp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_image_item_frame2_MouseClick);
                    pictureBox_image_item_title_frame2_temp.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_image_item_frame2_Paint);
                    pictureBox_image_item_title_frame.Controls.Add(pictureBox_image_item_title_frame2_temp);

                    flowLayoutPanel_Image_Item.Controls.Add(pictureBox_image_item_title_frame);
                    // A click on the thumbnail itself goes to the same handler, with the title as
                    // its Name.
                    pictureBox_image_item_title_frame.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_image_item_MouseClick);

                    pictureBox_image_item_title_frame_temp.Invalidate();

                    // All three lists get the same index for this item.
                    mListImageItemFrame.Add(pictureBox_image_item_title_frame_temp);
                    mListImageItemFrame2.Add(pictureBox_image_item_title_frame2_temp);
                    mListImageItem.Add(pictureBox_image_item_title_frame);
                }
                else
                {
                    // No thumbnail is shown for this item; the unattached box stands in so the
                    // lists stay indexed like the info items.
                    mListImageItemFrame.Add(pictureBox_image_item_title_frame);
                    mListImageItemFrame2.Add(pictureBox_image_item_title_frame);
                    mListImageItem.Add(pictureBox_image_item_title_frame);
                }


                // The re-edit paths are comma lists read per item; an item past the end of a list
                // is treated as "N".
                String[] imageSplits = DeviceConnActivity.curPM.get_reviewReEditImagePath().Split(',');
                String[] infoSplits = DeviceConnActivity.curPM.get_reviewReEditInfoPath().Split(',');

                // These lists hold one entry per info item, so index i matches the info item and
                // thumbnail at the same index.
                reviewReEditImageList.Add(i < imageSplits.Length ? imageSplits[i] : "N");
                reviewReEditInfoList.Add(i < infoSplits.Length ? infoSplits[i] : "N");

            }

            // Every info item has a re-edit entry and there is at least one item here, so
            // index 0 exists.
            if (reviewReEditImageList[0] != "N" && reviewReEditInfoList[0] != "N")
            {
                // Item 0 is the one the start timer selects by default, so its review-edit state
                // is the one reported here.
                eventEnableReviewEditHandler(true, 0);
            }
            else
            {
                eventEnableReviewEditHandler(false, 0);
            }


            // The timer (10 ms interval) runs its tick after this method returns and stops itself,
            // so the default or remembered selection is applied then.
            timer_show_start_frame.Start();
        }

        /// <summary>
        /// Shared click handler. It hides every border and shows the play overlays that have an
        /// image. For each item whose title equals the clicked Name, it shows the border and raises
        /// the right-panel, display and review-edit events.
        /// </summary>
        private void pictureBox_image_item_MouseClick(object sender, MouseEventArgs e)
        {
            mDrawImageItemFrameName = ((PictureBox)(sender)).Name.ToString();

            // Clicks on the yellow overlay arrive here with an empty Name; the previous title is
            // restored and nothing else changes.
            if (mDrawImageItemFrameName == "")
            {
                mDrawImageItemFrameName = mDrawImageItemFrameName_pre;
                return;
            }

            for (int i = 0; i < mListSavedExamDetailImageItemInfo.Count; i++)
            {
                mListImageItemFrame[i].Visible = false;
                if (mListImageItemFrame2[i].Image != null)
                {
                    mListImageItemFrame2[i].Visible = true;
                }

                if (mListSavedExamDetailImageItemInfo[i].Name_title.Equals(mDrawImageItemFrameName))
                {
                    Console.WriteLine("mListSavedExamDetailImageItemInfo[{0}] is clikced", i);
                    mListImageItemFrame[i].Visible = true;
                    UpdateSavedExamActivityRightPanelInfo(i);
                    // For a recording the path passed is its thumbnail file, the same file drawn
                    // in the strip; the type argument is the item's own type.
                    eventPictureBoxImageItemMouseClickHandler(mDrawImageItemFrameName,
                        mListSavedExamDetailImageItemInfo[i].nImageType == (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo ?
                        mListSavedExamDetailImageItemInfo[i].Name_video_recording_thumbnail_file : mListSavedExamDetailImageItemInfo[i].Name_image_file,
                        mListSavedExamDetailImageItemInfo[i].nImageType == (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo ? (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo : (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_PHOTO);


                    // Review edit is enabled only when both re-edit entries for this index are
                    // something other than "N".
                    if (reviewReEditImageList[i] != "N" && reviewReEditInfoList[i] != "N")
                    {
                        eventEnableReviewEditHandler(true, i);
                    }
                    else
                    {
                        eventEnableReviewEditHandler(false, i);
                    }
                }
            }


            // Remembered so an empty-Name click can restore it.
            mDrawImageItemFrameName_pre = mDrawImageItemFrameName;

        }
        /// <summary>
        /// Forwards clicks from the yellow overlay; because that overlay has no Name, the shared
        /// handler returns early.
        /// </summary>
        private void pictureBox_image_item_frame_MouseClick(object sender, MouseEventArgs e)
        {
            pictureBox_image_item_MouseClick(sender, e);
        }
        /// <summary>
        /// Forwards clicks from the play overlay, whose Name is the item title.
        /// </summary>
        private void pictureBox_image_item_frame2_MouseClick(object sender, MouseEventArgs e)
        {
            pictureBox_image_item_MouseClick(sender, e);
        }

        /// <summary>
        /// Draws a 10-pixel yellow pen along the overlay's four edges. The lines are centred on the
        /// border, so only about the inner half of each one is visible.
        /// </summary>
        private void pictureBox_image_item_frame_Paint(object sender, PaintEventArgs e)
        {
            Graphics g2 = e.Graphics;
            Pen p2 = new Pen(Color.Yellow, 10);
            g2.DrawLine(p2, 0, 0, ((PictureBox)(sender)).Width, 0);
            g2.DrawLine(p2, ((PictureBox)(sender)).Width, 0, ((PictureBox)(sender)).Width, ((PictureBox)(sender)).Height);
            g2.DrawLine(p2, ((PictureBox)(sender)).Width, ((PictureBox)(sender)).Height, 0, ((PictureBox)(sender)).Height);
            g2.DrawLine(p2, 0, ((PictureBox)(sender)).Height, 0, 0);
            p2.Dispose();
        }

        private void pictureBox_image_item_frame2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Selects item 0 only when no title is selected yet and at least one item exists. Unlike
        /// the timer tick, it does not show the border overlay.
        /// </summary>
        public void Multi_Selection_show_start_frame(object sender, EventArgs e)
        {
            if (mDrawImageItemFrameName == null || mDrawImageItemFrameName == "")
            {
                if (mListSavedExamDetailImageItemInfo.Count == 0)
                    return;

                mDrawImageItemFrameName = mListSavedExamDetailImageItemInfo[0].Name_title;
                UpdateSavedExamActivityRightPanelInfo(0);
                eventPictureBoxImageItemMouseClickHandler(mDrawImageItemFrameName,
                    mListSavedExamDetailImageItemInfo[0].nImageType == (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo ?
                        mListSavedExamDetailImageItemInfo[0].Name_video_recording_thumbnail_file : mListSavedExamDetailImageItemInfo[0].Name_image_file,
                        mListSavedExamDetailImageItemInfo[0].nImageType == (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo ? (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo : (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_PHOTO);
            }

        }

        /// <summary>
        /// One pass per start. With no selection it picks item 0. Otherwise it re-applies the
        /// remembered title to the rebuilt list and re-raises the display events for it.
        /// </summary>
        private void timer_show_start_frame_Tick(object sender, EventArgs e)
        {
            if (mDrawImageItemFrameName == null || mDrawImageItemFrameName == "")
            {
                if (mListSavedExamDetailImageItemInfo.Count == 0)
                    return;

                mDrawImageItemFrameName = mListSavedExamDetailImageItemInfo[0].Name_title;
                // If item 0's file was missing, its entry is an unattached stand-in and no
                // highlight shows.
                mListImageItemFrame[0].Visible = true;
                UpdateSavedExamActivityRightPanelInfo(0);
                eventPictureBoxImageItemMouseClickHandler(mDrawImageItemFrameName,
                        mListSavedExamDetailImageItemInfo[0].nImageType == (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo ?
                        mListSavedExamDetailImageItemInfo[0].Name_video_recording_thumbnail_file : mListSavedExamDetailImageItemInfo[0].Name_image_file,
                        mListSavedExamDetailImageItemInfo[0].nImageType == (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo ? (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo : (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_PHOTO);
            }
            else
            {
                for (int i = 0; i < mListSavedExamDetailImageItemInfo.Count; i++)
                {
                    // This branch resets only the borders; the play overlays and the review-edit
                    // event are left as they were.
                    mListImageItemFrame[i].Visible = false;

                    if (mListSavedExamDetailImageItemInfo[i].Name_title.Equals(mDrawImageItemFrameName))
                    {
                        mListImageItemFrame[i].Visible = true;
                        UpdateSavedExamActivityRightPanelInfo(i);
                        eventPictureBoxImageItemMouseClickHandler(mDrawImageItemFrameName,
                        mListSavedExamDetailImageItemInfo[i].nImageType == (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo ?
                        mListSavedExamDetailImageItemInfo[i].Name_video_recording_thumbnail_file : mListSavedExamDetailImageItemInfo[i].Name_image_file,
                        mListSavedExamDetailImageItemInfo[i].nImageType == (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo ? (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_2DVideo : (int)SavedExamDetailImageItemInfo.EImageType.IMAGE_TYPE_PHOTO);

                    }
                }
            }




            // Stopping here makes the timer one-shot until UpdateImageItemInfoUI starts it again.
            timer_show_start_frame.Stop();
        }

        /// <summary>
        /// Single place where the right-panel event is raised; the argument is the selected index,
        /// or -1 for none.
        /// </summary>
        private void UpdateSavedExamActivityRightPanelInfo(int sel_index)
        {
            eventPictureBoxImageItemUpdateRightPanelInfoHandler(sel_index);
        }

        public void Clear()
        {
            for (int i = 0; i < mListSavedExamDetailImageItemInfo.Count; i++)
            {
                try
                {
                    mListImageItem[i].Image.Dispose();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }
        }
    }
}
