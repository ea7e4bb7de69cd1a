using System;

namespace Ultrasound.Utils
{
	/// <summary>
	/// Zoom and pan state of one image pane (one per UsImageView, indexed like the view list).
	/// InitZoomSetting fits the probe's image (source px) into the pane (background px), keeping
	/// the aspect ratio and centring it: fInitial_Zoom_scale is the on-screen px per source px and
	/// nInitial_scaled_src_img_* the fitted rectangle. The track bar then multiplies that by
	/// fZoom_scale (1 = no zoom); UsImageView.CalculateUsImageFullInfo writes the product to Matrix.
	/// </summary>
	public class Zoom
	{
		// which pane (index in MainActivity2's view list)
		private int nIndex;

		// set once on the first InitZoomSetting after a ResetAll
		public bool bInitial_flag = false;
		public int nInitial_BG_height = 0;

		// the pane (background) size of the last InitZoomSetting
		public int nBG_width = 0;
		public int nBG_height = 0;

		// fit scale and the fitted image rectangle inside the pane
		public float fInitial_Zoom_scale = 1.0f;
		public int nInitial_scaled_src_img_x = 0;
		public int nInitial_scaled_src_img_y = 0;
		public int nInitial_scaled_src_img_width = 0;
		public int nInitial_scaled_src_img_height = 0;

		// the image rectangle kept as the baseline of the next zoom step
		public int nScaled_src_img_x = 0;
		public int nScaled_src_img_y = 0;
		public int nScaled_src_img_width = 0;
		public int nScaled_src_img_height = 0;

		// image position while it is dragged
		public int nMoved_src_img_x = 0;
		public int nMoved_src_img_y = 0;

		public float fZoom_scale = 1.0f;
		public float fZoom_scale_pre = 1.0f;

		public bool bMouseDown = false;
		public bool bMouseDownScroll = false;
		public bool bStartScroll = false;
		public bool bZoom_in_start = false;
		public bool bZoom_in_status = false;

		public Zoom(int index)
		{
			nIndex = index;
		}

		/// <summary>
		/// Fits a source image of srcWidth x srcHeight into a pane of bgWidth x bgHeight and
		/// restarts the zoom at 1. The first call after ResetAll also records the pane's initial
		/// size, which later layouts go back to.
		/// </summary>
		public void InitZoomSetting(int bgWidth, int bgHeight, int srcWidth, int srcHeight)
		{
			if (bInitial_flag == false)
			{
				nInitial_BG_height = bgHeight;
				bInitial_flag = true;
			}
			nBG_width = bgWidth;
			nBG_height = bgHeight;

			// no image size known yet: the image fills the pane
			if (srcWidth <= 0 || srcHeight <= 0)
			{
				fInitial_Zoom_scale = 1.0f;
				nInitial_scaled_src_img_width = bgWidth;
				nInitial_scaled_src_img_height = bgHeight;
			}
			else
			{
				fInitial_Zoom_scale = Math.Min((float)bgWidth / srcWidth, (float)bgHeight / srcHeight);
				nInitial_scaled_src_img_width = (int)(srcWidth * fInitial_Zoom_scale);
				nInitial_scaled_src_img_height = (int)(srcHeight * fInitial_Zoom_scale);
			}
			nInitial_scaled_src_img_x = (bgWidth - nInitial_scaled_src_img_width) / 2;
			nInitial_scaled_src_img_y = (bgHeight - nInitial_scaled_src_img_height) / 2;

			SetNewImgInfo(nInitial_scaled_src_img_x, nInitial_scaled_src_img_y, nInitial_scaled_src_img_width, nInitial_scaled_src_img_height);
			nMoved_src_img_x = nInitial_scaled_src_img_x;
			nMoved_src_img_y = nInitial_scaled_src_img_y;
			fZoom_scale = 1.0f;
			fZoom_scale_pre = 1.0f;
			bZoom_in_start = false;
			bZoom_in_status = false;
		}

		/// <summary>
		/// Keeps the image's current rectangle as the baseline of the next zoom step.
		/// </summary>
		public void SetNewImgInfo(int x, int y, int width, int height)
		{
			nScaled_src_img_x = x;
			nScaled_src_img_y = y;
			nScaled_src_img_width = width;
			nScaled_src_img_height = height;
		}

		/// <summary>
		/// Back to the state of a new pane; the next InitZoomSetting records the pane size again.
		/// </summary>
		public void ResetAll()
		{
			bInitial_flag = false;
			nInitial_BG_height = 0;
			nBG_width = nBG_height = 0;
			fInitial_Zoom_scale = 1.0f;
			nInitial_scaled_src_img_x = nInitial_scaled_src_img_y = 0;
			nInitial_scaled_src_img_width = nInitial_scaled_src_img_height = 0;
			SetNewImgInfo(0, 0, 0, 0);
			nMoved_src_img_x = nMoved_src_img_y = 0;
			fZoom_scale = 1.0f;
			fZoom_scale_pre = 1.0f;
			bMouseDown = false;
			bMouseDownScroll = false;
			bStartScroll = false;
			bZoom_in_start = false;
			bZoom_in_status = false;
		}
	}
}
