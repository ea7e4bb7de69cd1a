/*
 * Routes mouse and paint events on the full ultrasound image to the measurement and annotation
 * overlays held by the partial class. A right click reads nine values from Matrix into
 * matrixValues, then passes them with the event to OnLongPress on the view or views of every
 * enabled tool, and repaints. The overlay paint handler draws a reduced PW and cardiac set in
 * modes 4 and 5, or otherwise the full stack of tools, ROI, volume and OB drawings plus bladder
 * volume text. Other members build 30x255 bar bitmaps from color map arrays, show or hide a
 * loading image, and forward button clicks to event handlers; the dual-screen copy saves depth,
 * focus and direction mark state first.
 */
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Sources;
using Ultrasound.Sources.CustomView;
using Ultrasound.Utils;

namespace Ultrasound
{
public partial class UsImageView : UserControl, CustomView.OBQ1ToQ4View.OBQ1ToQ4Callback
{

/// <summary>
/// Only right clicks are handled. Each flag is tested on its own, so when several tools are enabled
/// they all receive the same press, and all of them use the same matrixValues snapshot.
/// </summary>
private void mUsImageFull_us_image_full_MouseClick(object sender, MouseEventArgs e)
{
if (e.Button == MouseButtons.Right)
{
// matrixValues must hold at least nine entries, and indexes 0 to 8 are refreshed before any tool
// reads them, so every OnLongPress maps the click through the current transform.
for (int i = 0; i < 9; i++)
{
matrixValues[i] = Matrix.getValues(i);
}
if (annotateOn)
{
// In list-backed tools every instance gets the press, so each drawn shape can test the point
// against itself; an empty list still causes a repaint.
for (int j = 0; j < mAnnotateViewList.Count; j++)
{
mAnnotateViewList[j].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (distanceOn)
{
for (int k = 0; k < distanceViewList.Count; k++)
{
distanceViewList[k].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (ellipseOn)
{
for (int l = 0; l < ellipseViewArrayList.Count; l++)
{
ellipseViewArrayList[l].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (markOn)
{
for (int m = 0; m < markViewArrayList.Count; m++)
{
markViewArrayList[m].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (arrowOn)
{
for (int n = 0; n < arrowViewArrayList.Count; n++)
{
arrowViewArrayList[n].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (angleOn)
{
for (int i = 0; i < angleViewArrayList.Count; i++)
{
angleViewArrayList[i].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (polygonOn)
{
for (int l = 0; l < polygonViewArrayList.Count; l++)
{
polygonViewArrayList[l].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (adjPolygonOn)
{
for (int i = 0; i < adjPolygonViewArrayList.Count; i++)
{
adjPolygonViewArrayList[i].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (hipJointOn)
{
for (int i = 0; i < hipJointViewArrayList.Count; i++)
{
hipJointViewArrayList[i].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (CCAStenosisOn)
{
for (int i = 0; i < CCAStenosisViewArrayList.Count; i++)
{
CCAStenosisViewArrayList[i].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (obcrlOn)
{
// Single-instance tools call one view object directly, so that field must be non-null whenever its
// flag is on.
obCRLView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obgsOn)
{
obGSView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obflOn)
{
obFLView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obbpdOn)
{
obBPDView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obacOn)
{
obACView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obhcOn)
{
obHCView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obQ1On)
{
obQ1View.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obQ2On)
{
obQ2View.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obQ3On)
{
obQ3View.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obQ4On)
{
obQ4View.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obCanineCRLOn)
{
obCanineCRLView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obCanineGSOn)
{
obCanineGSView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obCanineHDOn)
{
obCanineHDView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obCanineBDOn)
{
obCanineBDView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obCanineHDBDOn)
{
for (int i = 0; i < obCanineHDBDViewArrayList.Count; i++)
{
obCanineHDBDViewArrayList[i].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (obFelineHDOn)
{
obFelineHDView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obFelineBDOn)
{
obFelineBDView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obBovineBPDOn)
{
obBovineBPDView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obBovineCRLOn)
{
obBovineCRLView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obOvineBPDOn)
{
obOvineBPDView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obOvineCRLOn)
{
obOvineCRLView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obPorcineBPDOn)
{
obPorcineBPDView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obPorcineCRLOn)
{
obPorcineCRLView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obEquineCDOn)
{
obEquineCDView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obEquineEODOn)
{
obEquineEODView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obTCDOn)
{
obTCDView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obIODOn)
{
obIODView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obOODOn)
{
obOODView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obCMOn)
{
obCMView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obTLOn)
{
obTLView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obFIBOn)
{
obFIBView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obHLOn)
{
obHLView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obRADOn)
{
obRADView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obULOn)
{
obULView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obLVDOn)
{
obLVDView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obNFOn)
{
obNFView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obAFSDPOn)
{
obAFSDPView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obCxLOn)
{
obCxLView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obNTOn)
{
obNTView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (obITOn)
{
obITView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (cardiacEDLengthOn)
{
cardiacEDLengthView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (cardiacEDAreaOn)
{
cardiacEDAreaView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (cardiacESLengthOn)
{
cardiacESLengthView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (cardiacESAreaOn)
{
cardiacESAreaView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (volumeLeftOn)
{
for (int i = 0; i < volumeLeftViewArrayList.Count; i++)
{
volumeLeftViewArrayList[i].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (volumeRightOn)
{
for (int i = 0; i < volumeRightViewArrayList.Count; i++)
{
volumeRightViewArrayList[i].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (pwMeasureOn)
{
pwMeasureView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (mDistanceOn)
{
for (int i = 0; i < mDistanceViewArrayList.Count; i++)
{
mDistanceViewArrayList[i].OnLongPress(e, matrixValues);
}
mUsImageFull.us_image_full.Invalidate();
}
if (cardiacLVOTOn)
{
cardiacLVOTView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (cardiacLAAORatioOn)
{
cardiacLAAORatioView.OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
if (FOLOn)
{
// Unlike the other list tools, the repaint is inside this loop, so it runs once per FOL view and
// never when the list is empty.
for (int i = 0; i < folViewArrayList.Count; i++)
{
folViewArrayList[i].OnLongPress(e, matrixValues);
mUsImageFull.us_image_full.Invalidate();
}
}
}
}

private void mUsImageFull_us_image_full_Paint(object sender, PaintEventArgs e)
{
// The ruler is the only thing painted on us_image_full itself; every measurement overlay is
// painted on pictureBox_object_bg.
DrawRulerFunc(sender, e);
}

private void pictureBox_object_bg_Paint(object sender, PaintEventArgs e)
{
// While this flag is set the overlay paints nothing, so an image captured then has no measurement
// graphics.
if (SkipOverlayForScreenshot)
{
return;
}
// Modes 4 and 5 draw only the PW, ventricle, M-distance and cardiac ratio tools plus annotations,
// then return, so none of the B-mode tools below are drawn in those modes.
if (mUsImageMode == 4 || mUsImageMode == 5)
{
DrawPWMeasure(sender, e);
DrawPWScaleValue(sender, e);
DrawPWVMax(sender, e);
DrawPWMeasureTool(sender, e);
DrawVentricleMeasureView(sender, e);
DrawMDistance(sender, e);
DrawCardiacLAAORatio(sender, e);
DrawBPWSelectedFrame(sender, e);
DrawAnnotate(sender, e);
return;
}
// Call order sets layering, because each draw paints over the ones before it; the OB, IMT and FOL
// drawings therefore end up above distances, ROI and annotations.
DrawBPWSelectedFrame(sender, e);
DrawTrackerBar(sender, e);
DrawAnnotate(sender, e);
DrawColorBarText(sender, e);
DrawDistance(sender, e);
DrawEllipse(sender, e);
DrawMarks(sender, e);
DrawArrow(sender, e);
DrawNeedleGuide(sender, e);
DrawAngle(sender, e);
DrawPolygon(sender, e);
DrawAdjPolygon(sender, e);
DrawHipJoint(sender, e);
DrawCCAStenosis(sender, e);
// && binds tighter than ||, so the ROI is drawn whenever roiOn is set in any mode, or in mode 0
// when bIsPWfromCMode is set.
if (mUsImageMode == 0 && MainActivity2.bIsPWfromCMode || roiOn)
{
DrawRoi(sender, e);
}
// Mode 1 also draws the ROI for an imported ROI or imported compress bar; if roiOn is also set,
// DrawRoi runs twice in one paint.
if (mUsImageMode == 1 && (isImportROI || IsImportCompressBarOn))
{
DrawRoi(sender, e);
}
DrawUsLine(sender, e);
DrawDistancePWDiam(sender, e);
DrawDistancePWManualDiam(sender, e);
DrawCenterLine(sender, e);
DrawVolumeLeft(sender, e);
DrawVolumeRight(sender, e);
DrawCardiacEDLength(sender, e);
DrawCardiacEDArea(sender, e);
DrawCardiacESLength(sender, e);
DrawCardiacESArea(sender, e);
DrawCardiacLVOT(sender, e);
DrawCardiacLAAORatio(sender, e);
drawOBCRL(sender, e);
drawOBGS(sender, e);
drawOBFL(sender, e);
drawOBBPD(sender, e);
drawOBAC(sender, e);
drawOBHC(sender, e);
drawOBQ1(sender, e);
drawOBQ2(sender, e);
drawOBQ3(sender, e);
drawOBQ4(sender, e);
drawAFI(sender, e);
drawOBCanineCRL(sender, e);
drawOBCanineGS(sender, e);
drawOBCanineHD(sender, e);
drawOBCanineBD(sender, e);
drawOBCanineHDBD(sender, e);
drawOBFelineHD(sender, e);
drawOBFelineBD(sender, e);
drawOBBovineBPD(sender, e);
drawOBBovineCRL(sender, e);
drawOBOvineBPD(sender, e);
drawOBOvineCRL(sender, e);
drawOBPorcineBPD(sender, e);
drawOBPorcineCRL(sender, e);
drawOBEquineCD(sender, e);
drawOBEquineEOD(sender, e);
drawOBTCD(sender, e);
drawOBIOD(sender, e);
drawOBOOD(sender, e);
drawOBCM(sender, e);
drawOBTL(sender, e);
drawOBFIB(sender, e);
drawOBHL(sender, e);
drawOBRAD(sender, e);
drawOBUL(sender, e);
drawOBLVD(sender, e);
drawOBNF(sender, e);
drawOBAFSDP(sender, e);
drawOBCxL(sender, e);
drawOBNT(sender, e);
drawOBIT(sender, e);
drawIMTLineOne(sender, e);
drawIMTLineTwo(sender, e);
drawFOL(sender, e);
if (commonCallback != null && bladderVolOn)
{
// Runs before the bladder check below, so it is called whenever bladderVolOn and a callback are
// present, even when usImgType is neither bladder value.
GetBladderVolumeLorR();
if (usImgType.Equals("BLADDER") || usImgType.Equals("1"))
{
// The text x is 70% of the overlay width truncated to int, e.g. a width of 1000 gives x = 700; the
// y is taken from textDistanceY at volumeLeftIndex + 1, so that index must stay inside the array.
e.Graphics.DrawString(Resources.bladder_vol + " " + bladderVol + Resources.bladder_volume_unit, textBladder, textBladderBrush, (float)(int)((double)mUsImageFull.pictureBox_object_bg.Width * 0.7), textDistanceY[volumeLeftIndex + 1]);
}
}
// In C and PW mode the compress bar bitmap is rebuilt on every overlay paint;
// DrawElastographyCompressBar itself decides from its flags whether anything is shown.
if (LibManager.libGetMode() == Listener.EnumMode.MODE_C || LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
{
DrawElastographyCompressBar();
}
}
/// <summary>
/// usImgType is the key for the color map lookups and the bladder text check; setting it redraws
/// nothing.
/// </summary>
public void SetUsImgType(string usImgType)
{
this.usImgType = usImgType;
}
public string GetUsImgType()
{
return usImgType;
}
private void pictureBox_object_bg_MouseDown(object sender, MouseEventArgs e)
{
// The overlay box covers the image, so its mouse events are forwarded to the image handlers first
// and then to the tracker bar handlers.
mUsImageFull_us_image_full_MouseDown(sender, e);
DragTrackerBar(sender, e);
}
private void pictureBox_object_bg_MouseUp(object sender, MouseEventArgs e)
{
mUsImageFull_us_image_full_MouseUp(sender, e);
ReleaseTrackerBar(sender, e);
}
private void pictureBox_object_bg_MouseMove(object sender, MouseEventArgs e)
{
mUsImageFull_us_image_full_MouseMove(sender, e);
MoveTrackerBar(sender, e);
}
private void pictureBox_object_bg_MouseClick(object sender, MouseEventArgs e)
{
mUsImageFull_us_image_full_MouseClick(sender, e);
}
public void ShowLoading()
{
// Brought to front before showing, so the spinner sits above the image and overlay; the path is
// relative, so it resolves against the process's current directory.
mUsImageFull.pictureBox_loading.BringToFront();
mUsImageFull.pictureBox_loading.Visible = true;
mUsImageFull.pictureBox_loading.Image = Image.FromFile(".\\Resource\\Spin_loading_OK5.gif");
}
public void CloseLoading()
{
mUsImageFull.pictureBox_loading.Visible = false;
mUsImageFull.pictureBox_loading.Image = null;
}

public void DrawGrayBar()
{
// Builds a 30x255 bar with one horizontal line per map entry: entry i goes at row 255 - i, so the
// highest index is at the top, e.g. i = 200 is drawn at y = 55.
Bitmap bitmap = new Bitmap(30, 255, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
Graphics graphics;
Pen pen;
SolidBrush brush;

// The B map is fetched only while the cached array is null, so later usImgType changes do not
// reach this bar until colorMapArr_B is reset elsewhere.
if (colorMapArr_B == null)
{
colorMapArr_B = presentOrPastValueHelper.getColorMapBValue(usImgType);
}
for (int i = 255; i >= 0; i--)
{
pen = new Pen(Color.Green) { Width = 3 };
brush = new SolidBrush(pen.Color);
graphics = Graphics.FromImage(bitmap);
pen.Color = Color.FromArgb(colorMapArr_B[i]);
graphics.DrawLine(pen, 0, 255 - i, 50, 255 - i);
}
mUsImageFull.pictureBox_graybar.Image = bitmap;
}

public void DrawColorBar()
{
// Unlike the gray bar, the color map is fetched on each call. Both branches write into
// pictureBox_graybar, replacing the gray bar; in any other mode the existing image is left as it
// is.
Bitmap bitmap = new Bitmap(30, 255, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
Graphics graphics;
Pen pen;
SolidBrush brush;

// C and PW modes, or an imported ROI, use the C map; PD mode uses the PD map, with the same row
// layout as DrawGrayBar.
if (LibManager.libGetMode() == Listener.EnumMode.MODE_C || LibManager.libGetMode() == Listener.EnumMode.MODE_PW || isImportROI)
{
colorMapArr_C = presentOrPastValueHelper.getColorMapCValue(usImgType);
for (int i = 255; i >= 0; i--)
{
pen = new Pen(Color.Green) { Width = 3 };
brush = new SolidBrush(pen.Color);
graphics = Graphics.FromImage(bitmap);
pen.Color = Color.FromArgb(colorMapArr_C[i]);
graphics.DrawLine(pen, 0, 255 - i, 50, 255 - i);
}
mUsImageFull.pictureBox_graybar.Image = bitmap;
}
else if (LibManager.libGetMode() == Listener.EnumMode.MODE_PD)
{
colorMapArr_PD = presentOrPastValueHelper.getColorMapPDValue(usImgType);
for (int i = 255; i >= 0; i--)
{
pen = new Pen(Color.Green) { Width = 3 };
brush = new SolidBrush(pen.Color);
graphics = Graphics.FromImage(bitmap);
pen.Color = Color.FromArgb(colorMapArr_PD[i]);
graphics.DrawLine(pen, 0, 255 - i, 50, 255 - i);
}
mUsImageFull.pictureBox_graybar.Image = bitmap;
}
}

private void DrawElastographyCompressBar()
{
// Same row layout as the other bars, but each row's Graphics, brush and pen are disposed inside
// the loop.
Bitmap bitmap = new Bitmap(30, 255, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
Graphics graphics;
Pen pen;
SolidBrush brush;

if (CompressBarOn || IsImportCompressBarOn)
{
colorMapArr_Compress = presentOrPastValueHelper.getColorMapElastographyCompressValue(usImgType);
for (int i = 255; i >= 0; i--)
{
pen = new Pen(Color.Green) { Width = 3 };
brush = new SolidBrush(pen.Color);
graphics = Graphics.FromImage(bitmap);
pen.Color = Color.FromArgb(colorMapArr_Compress[i]);
graphics.DrawLine(pen, 0, 255 - i, 50, 255 - i);
graphics.Dispose();
brush.Dispose();
pen.Dispose();
}
// The new bitmap is assigned before the old one is disposed, so the picture box never holds a
// disposed image.
Image oldCompressImage = mUsImageFull.pictureBox_compressbar.Image;
mUsImageFull.pictureBox_compressbar.Image = bitmap;
oldCompressImage?.Dispose();
}
else
{
// With neither compress flag set, the new bitmap is discarded and the previous compress bar image
// stays.
bitmap.Dispose();
}
}

private void pictureBox_BP_Click(object sender, EventArgs e)
{
// Invoke on a null delegate throws, so this handler must be subscribed before the box can be
// clicked; the other click forwarders below have the same requirement.
eventUsImageViewShowPanelPresetHandler.Invoke();
}

private void pictureBox_BP_Paint(object sender, PaintEventArgs e)
{
PictureBox pictureBox = sender as PictureBox;

Font mFont = new Font("微軟正黑體", 8, FontStyle.Bold);
StringFormat sf = new StringFormat();
sf.Alignment = StringAlignment.Center;
sf.LineAlignment = StringAlignment.Center;
// The text is centred both ways in a rectangle covering the whole box, so it stays centred when
// the box is resized.
e.Graphics.DrawString(Resources.set_bp, mFont, Brushes.White
, new RectangleF(0, 0, pictureBox.Width, pictureBox.Height), sf
);
}

private void mBodymarkView_Click()
{
eventUsImageViewBodymarkViewClickHandler.Invoke();
}

private void pictureBox_CineBufLeftArrow_Click(object sender, EventArgs e)
{
eventUsImageViewCineBufLeftArrowClickHandler.Invoke();
}

private void pictureBox_CineBufRightArrow_Click(object sender, EventArgs e)
{
eventUsImageViewCineBufRightArrowClickHandler.Invoke();
}

private void pictureBox_DualScrUnfold_Click(object sender, EventArgs e)
{
// The flag is toggled first, so the icon shown and the handler that runs both reflect the new
// state.
isDualScrUnfolded = !isDualScrUnfolded;
if (isDualScrUnfolded)
{
mUsImageFull.pictureBox_DualScrUnfold.Image = Image.FromFile(".\\Resource\\DualScreen\\icon - Unfold.png");
}
else
{
mUsImageFull.pictureBox_DualScrUnfold.Image = Image.FromFile(".\\Resource\\DualScreen\\icon - Collapse.png");
}
eventUsImageViewDualScrUnfoldClickHandler.Invoke();
}

public void Dual_icon_fold_or_not()
{
// Re-syncs the icon from the current flag without toggling it or raising the event.
if (isDualScrUnfolded)
{
mUsImageFull.pictureBox_DualScrUnfold.Image = Image.FromFile(".\\Resource\\DualScreen\\icon - Unfold.png");
}
else
{
mUsImageFull.pictureBox_DualScrUnfold.Image = Image.FromFile(".\\Resource\\DualScreen\\icon - Collapse.png");
}
}

public void pictureBox_DualScrCopy_Click(object sender, EventArgs e)
{
DirectionMarkLocationX_copied = DirectionMarkLocationX;
fIsCopiedToSplit2ScreenDepth = LibManager.libGetDepth();
nIsCopiedToSplit2ScreenDepth_tmp = (int)LibManager.libGetDepth();

focus_point1_copied = focus_point1;
focus_point2_copied = focus_point2;
focus_point3_copied = focus_point3;
multifocus_point1_copied = multifocus_point1;
multifocus_point2_copied = multifocus_point2;
multifocus_point3_copied = multifocus_point3;

// The snapshot is taken before the handler runs, so the handler can read the copied direction
// mark, depth and focus points.
eventUsImageViewDualScrCopyClickHandler.Invoke();
}

private void pictureBox_DualScrUpload_Click(object sender, EventArgs e)
{
// Upload saves only the direction mark X; depth and focus copies keep whatever the last copy click
// stored.
DirectionMarkLocationX_copied = DirectionMarkLocationX;
eventUsImageViewDualScrUploadClickHandler.Invoke();
}

private void pictureBox_DualScrImport_Click(object sender, EventArgs e)
{
eventUsImageViewDualScrImportClickHandler.Invoke();
}

private void pictureBox_BladderCancel_Click(object sender, EventArgs e)
{
eventUsImageViewBladderCancelClickHandler.Invoke();
}
}
}
