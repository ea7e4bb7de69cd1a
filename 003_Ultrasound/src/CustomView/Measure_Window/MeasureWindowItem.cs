/*
 * Turns a click on either half of a measurement tile into a named event. The designer stacks an
 * icon over a caption in a two-row table split 60/40 and wires each control's Click to one of the
 * two handlers here. Each handler reads the clicked control's Tag as text and walks a fixed chain
 * of substring tests, grouped as Basic, GYN, Cardiac, pulsed-wave and OB. On the first hit it
 * passes the matched key, not the whole Tag, to a helper that raises the icon or label event and
 * then logs to the console. InitializeComponent sets no Tag, so whoever creates the tile must
 * assign one, and a Tag that contains no key raises nothing.
 */
using DALVOVIK;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ultrasound.CustomView.Measure_Window
{
    public partial class MeasureWindowItem : UserControl
    {
        /// <summary>
        /// Raised only for caption clicks, and the icon event only for icon clicks, so a host that
        /// subscribes to just one of them never hears clicks on the other half of the tile. The
        /// string argument is the matched key literal, e.g. a label Tag of "measureViewItem_angle"
        /// arrives as "measureViewItem_angle".
        /// </summary>
        public delegate void MeasureWindowItemClickedHandler_byLabel(string Tag);
        /// <summary>
        /// Stays null until a host subscribes; CallHandlerWithTag_byLabel checks for that before
        /// raising it.
        /// </summary>
        public event MeasureWindowItemClickedHandler_byLabel
            eventMeasureWindowItemClickedHandler_byLabel;

        /// <summary>
        /// Both handlers test the same keys in the same order, so a given Tag yields the same key
        /// whichever half of the tile is clicked; only the event that carries it differs.
        /// </summary>
        public delegate void MeasureWindowItemClickedHandler_byPictureBox(string Tag);
        public event MeasureWindowItemClickedHandler_byPictureBox
            eventMeasureWindowItemClickedHandler_byPictureBox;

        /// <summary>
        /// The tile has no state of its own beyond the designer controls and the two event fields;
        /// its meaning comes entirely from the Tag the host puts on the icon and caption.
        /// </summary>
        public MeasureWindowItem()
        {
            // Builds the layout and hooks both Click handlers; until it has run,
            // label_measure_item and pictureBox_measure_item are null.
            InitializeComponent();
        }

        /// <summary>
        /// Dispatches an icon click. The sender must be a PictureBox whose Tag is set: any other
        /// sender makes the as-cast yield null and the Tag access throw, and a null Tag throws on
        /// ToString.
        /// </summary>
        private void pictureBox_measure_item_Click(object sender, EventArgs e)
        {
            PictureBox pictureBox = sender as PictureBox;
            // Tag is typed object, so ToString gives the text the tests run on; string.Contains
            // here is ordinal and case-sensitive, so "MeasureViewItem_clear" matches nothing.
            var buttonTag = pictureBox.Tag.ToString();

            #region Basic
            // First match wins: once a key is found inside the Tag, no later key is tested. Among
            // all the keys in this chain, mMeasure is the only one that is a prefix of another
            // (mMeasureTHR), so that pair is the only one whose order changes the result when the
            // Tag is exactly a key.
            if (buttonTag.Contains("measureViewItem_clear"))
            {
                // Forwards the key literal rather than buttonTag, so extra text in the Tag is
                // dropped: a Tag of "measureViewItem_clear_all" contains "measureViewItem_clear"
                // and raises exactly "measureViewItem_clear".
                CallHandlerWithTag_byPictureBox("measureViewItem_clear");
            }
            else if (buttonTag.Contains("measureViewItem_General"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_General");
            }

            else if (buttonTag.Contains("measureViewItem_PresetName"))
            {
                // A Tag must carry the full "measureViewItem_" prefix; a Tag of just "PresetName"
                // contains no key and falls through every test.
                CallHandlerWithTag_byPictureBox("measureViewItem_PresetName");
            }

            else if (buttonTag.Contains("measureViewItem_ellipse"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_ellipse");
            }
            else if (buttonTag.Contains("measureViewItem_distance"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_distance");
            }
            else if (buttonTag.Contains("measureViewItem_arrow"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_arrow");
            }
            else if (buttonTag.Contains("measureViewItem_mark"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_mark");
            }
            else if (buttonTag.Contains("measureViewItem_angle"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_angle");
            }
            else if (buttonTag.Contains("measureViewItem_polygon"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_polygon");
            }
            else if (buttonTag.Contains("measureViewItem_trace"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_trace");
            }
            else if (buttonTag.Contains("measureViewItem_volume"))
            {
                // Last Basic key; a Tag matching nothing so far continues into the GYN tests, and
                // so on down to Equine EOD. The #region blocks only group the source and have no
                // effect on the chain.
                CallHandlerWithTag_byPictureBox("measureViewItem_volume");
            }

            #endregion

            #region GYN
            else if (buttonTag.Contains("measureViewItem_mMeasureTHR"))
            {
                // Must stay above the mMeasure test. A Tag of "measureViewItem_mMeasureTHR" also
                // contains "measureViewItem_mMeasure", so with the two tests swapped it would
                // raise the shorter key instead of this one.
                CallHandlerWithTag_byPictureBox("measureViewItem_mMeasureTHR");
            }
            else if (buttonTag.Contains("measureViewItem_mMeasure"))
            {
                // Reached only when the Tag lacks "mMeasureTHR", e.g. a Tag that is exactly
                // "measureViewItem_mMeasure".
                CallHandlerWithTag_byPictureBox("measureViewItem_mMeasure");
            }
            else if (buttonTag.Contains("measureViewItem_ventricleMeasure"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_ventricleMeasure");
            }
            #endregion

            #region Cardiac
            else if (buttonTag.Contains("measureViewItem_cardiacLAAORatio"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_cardiacLAAORatio");
            }
            else if (buttonTag.Contains("measureViewItem_cardiacLVOT"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_cardiacLVOT");
            }
            else if (buttonTag.Contains("measureViewItem_FOL"))
            {
                // Independent of the later FL key: "measureViewItem_FOL" does not contain
                // "measureViewItem_FL", because the "O" sits between "F" and "L", so each tag
                // reaches its own branch.
                CallHandlerWithTag_byPictureBox("measureViewItem_FOL");
            }
            #endregion

            #region pulsed-wave

            else if (buttonTag.Contains("measureViewItem_pwMeasureSTHR"))
            {
                // Pulsed-wave keys share the "pwMeasure" stem but none is a prefix of another
                // (STHR, RPE, PI, VTI, EARatio, Vmax), so their order within the group does not
                // matter.
                CallHandlerWithTag_byPictureBox("measureViewItem_pwMeasureSTHR");
            }
            else if (buttonTag.Contains("measureViewItem_pwMeasureRPE"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_pwMeasureRPE");
            }
            else if (buttonTag.Contains("measureViewItem_pwMeasurePI"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_pwMeasurePI");
            }
            else if (buttonTag.Contains("measureViewItem_pwMeasureVTI"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_pwMeasureVTI");
            }
            else if (buttonTag.Contains("measureViewItem_pwMeasureEARatio"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_pwMeasureEARatio");
            }
            else if (buttonTag.Contains("measureViewItem_pwMeasureVmax"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_pwMeasureVmax");
            }
            else if (buttonTag.Contains("measureViewItem_CCAStenosis"))
            {
                // Dispatched the same way as the pw keys despite lacking their stem; membership in
                // this group has no effect on the outcome.
                CallHandlerWithTag_byPictureBox("measureViewItem_CCAStenosis");
            }
            #endregion

            #region OB
            //1th
            else if (buttonTag.Contains("measureViewItem_HipJoint"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_HipJoint");
            }
            else if (buttonTag.Contains("measureViewItem_CRL"))
            {
                // The plain CRL key does not catch species tags: in
                // "measureViewItem_OB_Canine_CRL" the prefix is followed by "OB_", so it does not
                // contain "measureViewItem_CRL" and falls through to the species branches below.
                CallHandlerWithTag_byPictureBox("measureViewItem_CRL");
            }
            else if (buttonTag.Contains("measureViewItem_GS"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_GS");
            }
            else if (buttonTag.Contains("measureViewItem_AC"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_AC");
            }
            else if (buttonTag.Contains("measureViewItem_HC"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_HC");
            }
            else if (buttonTag.Contains("measureViewItem_FL"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_FL");
            }
            else if (buttonTag.Contains("measureViewItem_BPD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_BPD");
            }
            else if (buttonTag.Contains("measureViewItem_Q1"))
            {
                // Q1 to Q4 are matched as substrings, so a Tag of "measureViewItem_Q12" would
                // contain "measureViewItem_Q1" and raise that key.
                CallHandlerWithTag_byPictureBox("measureViewItem_Q1");
            }
            else if (buttonTag.Contains("measureViewItem_Q2"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_Q2");
            }
            else if (buttonTag.Contains("measureViewItem_Q3"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_Q3");
            }
            else if (buttonTag.Contains("measureViewItem_Q4"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_Q4");
            }
            //2nd
            else if (buttonTag.Contains("measureViewItem_OB_Canine_CRL"))
            {
                // The species-qualified keys all begin "measureViewItem_OB_" and none is a prefix
                // of another, so each species tile reaches its own branch whatever their order.
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Canine_CRL");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Canine_GS"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Canine_GS");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Canine_HD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Canine_HD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Canine_BD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Canine_BD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_CanineHDBD"))
            {
                // Not shadowed by the Canine HD test above: "measureViewItem_OB_CanineHDBD" has no
                // underscore between "Canine" and "HD", so it does not contain
                // "measureViewItem_OB_Canine_HD".
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_CanineHDBD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Feline_HD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Feline_HD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Feline_BD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Feline_BD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_TCD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_TCD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_IOD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_IOD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_OOD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_OOD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_CM"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_CM");
            }
            else if (buttonTag.Contains("measureViewItem_OB_TL"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_TL");
            }
            else if (buttonTag.Contains("measureViewItem_OB_FIB"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_FIB");
            }
            else if (buttonTag.Contains("measureViewItem_OB_HL"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_HL");
            }
            else if (buttonTag.Contains("measureViewItem_OB_RAD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_RAD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_UL"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_UL");
            }
            else if (buttonTag.Contains("measureViewItem_OB_LVD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_LVD");
            }
            //3rd
            else if (buttonTag.Contains("measureViewItem_OB_NF"))
            {
                // NF and NT differ in their last letter, so neither key matches the other's Tag.
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_NF");
            }
            else if (buttonTag.Contains("measureViewItem_OB_AF_SDP"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_AF_SDP");
            }
            else if (buttonTag.Contains("measureViewItem_OB_CxL"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_CxL");
            }
            else if (buttonTag.Contains("measureViewItem_OB_NT"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_NT");
            }
            else if (buttonTag.Contains("measureViewItem_OB_IT"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_IT");
            }
            //4th
            else if (buttonTag.Contains("measureViewItem_OB_Bovine_BPD"))
            {
                // Species BPD keys are unaffected by the plain BPD test above, since
                // "measureViewItem_OB_Bovine_BPD" does not contain "measureViewItem_BPD".
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Bovine_BPD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Bovine_CRL"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Bovine_CRL");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Ovine_BPD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Ovine_BPD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Ovine_CRL"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Ovine_CRL");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Porcine_BPD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Porcine_BPD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Porcine_CRL"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Porcine_CRL");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Equine_CD"))
            {
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Equine_CD");
            }
            else if (buttonTag.Contains("measureViewItem_OB_Equine_EOD"))
            {
                // Final test. A Tag matching none of the keys ends the handler without raising
                // either event or writing to the console.
                CallHandlerWithTag_byPictureBox("measureViewItem_OB_Equine_EOD");
            }
            #endregion
        }

        /// <summary>
        /// Mirror of the icon handler, key for key and in the same order, but raising the label
        /// event. A key added to only one of the two chains makes clicks on the other half of the
        /// tile raise nothing for that Tag.
        /// </summary>
        private void label_measure_item_Click(object sender, EventArgs e)
        {
            // Same precondition as the icon path: the sender must be a Label with its Tag set, or
            // the Tag access or ToString throws.
            Label label = sender as Label;
            // Despite its name, this holds the label's Tag, not its Text; the caption shown
            // ("Measure" by default) plays no part in the dispatch.
            var buttonText = label.Tag.ToString();

            #region Basic
            // Same first-match rule as the icon chain; the key literal, not the full Tag, is what
            // reaches the subscriber.
            if (buttonText.Contains("measureViewItem_clear"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_clear");
            }
            else if (buttonText.Contains("measureViewItem_General"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_General");
            }

            else if (buttonText.Contains("measureViewItem_PresetName"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_PresetName");
            }

            else if (buttonText.Contains("measureViewItem_ellipse"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_ellipse");
            }
            else if (buttonText.Contains("measureViewItem_distance"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_distance");
            }
            else if (buttonText.Contains("measureViewItem_arrow"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_arrow");
            }
            else if (buttonText.Contains("measureViewItem_mark"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_mark");
            }
            else if (buttonText.Contains("measureViewItem_angle"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_angle");
            }
            else if (buttonText.Contains("measureViewItem_polygon"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_polygon");
            }
            else if (buttonText.Contains("measureViewItem_trace"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_trace");
            }
            else if (buttonText.Contains("measureViewItem_volume"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_volume");
            }

            #endregion

            #region GYN
            else if (buttonText.Contains("measureViewItem_mMeasureTHR"))
            {
                // Kept above the mMeasure test for the same reason as in the icon chain: a THR tag
                // also contains the shorter key.
                CallHandlerWithTag_byLabel("measureViewItem_mMeasureTHR");
            }
            else if (buttonText.Contains("measureViewItem_mMeasure"))
            {
                // Reached only for Tags that contain "mMeasure" but not "mMeasureTHR".
                CallHandlerWithTag_byLabel("measureViewItem_mMeasure");
            }
            else if (buttonText.Contains("measureViewItem_ventricleMeasure"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_ventricleMeasure");
            }
            #endregion

            #region Cardiac
            else if (buttonText.Contains("measureViewItem_cardiacLAAORatio"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_cardiacLAAORatio");
            }
            else if (buttonText.Contains("measureViewItem_cardiacLVOT"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_cardiacLVOT");
            }
            else if (buttonText.Contains("measureViewItem_FOL"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_FOL");
            }
            #endregion

            #region pulsed-wave

            else if (buttonText.Contains("measureViewItem_pwMeasureSTHR"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_pwMeasureSTHR");
            }
            else if (buttonText.Contains("measureViewItem_pwMeasureRPE"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_pwMeasureRPE");
            }
            else if (buttonText.Contains("measureViewItem_pwMeasurePI"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_pwMeasurePI");
            }
            else if (buttonText.Contains("measureViewItem_pwMeasureVTI"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_pwMeasureVTI");
            }
            else if (buttonText.Contains("measureViewItem_pwMeasureEARatio"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_pwMeasureEARatio");
            }
            else if (buttonText.Contains("measureViewItem_pwMeasureVmax"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_pwMeasureVmax");
            }
            else if (buttonText.Contains("measureViewItem_CCAStenosis"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_CCAStenosis");
            }
            #endregion

            #region OB
            //1th
            else if (buttonText.Contains("measureViewItem_HipJoint"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_HipJoint");
            }
            else if (buttonText.Contains("measureViewItem_CRL"))
            {
                // As in the icon chain, this does not catch the Canine, Bovine, Ovine or Porcine
                // CRL tags, whose text puts "OB_" and a species name before "CRL".
                CallHandlerWithTag_byLabel("measureViewItem_CRL");
            }
            else if (buttonText.Contains("measureViewItem_GS"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_GS");
            }
            else if (buttonText.Contains("measureViewItem_AC"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_AC");
            }
            else if (buttonText.Contains("measureViewItem_HC"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_HC");
            }
            else if (buttonText.Contains("measureViewItem_FL"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_FL");
            }
            else if (buttonText.Contains("measureViewItem_BPD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_BPD");
            }
            else if (buttonText.Contains("measureViewItem_Q1"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_Q1");
            }
            else if (buttonText.Contains("measureViewItem_Q2"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_Q2");
            }
            else if (buttonText.Contains("measureViewItem_Q3"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_Q3");
            }
            else if (buttonText.Contains("measureViewItem_Q4"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_Q4");
            }
            //2nd
            else if (buttonText.Contains("measureViewItem_OB_Canine_CRL"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Canine_CRL");
            }
            else if (buttonText.Contains("measureViewItem_OB_Canine_GS"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Canine_GS");
            }
            else if (buttonText.Contains("measureViewItem_OB_Canine_HD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Canine_HD");
            }
            else if (buttonText.Contains("measureViewItem_OB_Canine_BD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Canine_BD");
            }
            else if (buttonText.Contains("measureViewItem_OB_CanineHDBD"))
            {
                // Reached for "measureViewItem_OB_CanineHDBD" because the Canine HD test above
                // needs an underscore that this key lacks.
                CallHandlerWithTag_byLabel("measureViewItem_OB_CanineHDBD");
            }
            else if (buttonText.Contains("measureViewItem_OB_Feline_HD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Feline_HD");
            }
            else if (buttonText.Contains("measureViewItem_OB_Feline_BD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Feline_BD");
            }
            else if (buttonText.Contains("measureViewItem_OB_TCD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_TCD");
            }
            else if (buttonText.Contains("measureViewItem_OB_IOD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_IOD");
            }
            else if (buttonText.Contains("measureViewItem_OB_OOD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_OOD");
            }
            else if (buttonText.Contains("measureViewItem_OB_CM"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_CM");
            }
            else if (buttonText.Contains("measureViewItem_OB_TL"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_TL");
            }
            else if (buttonText.Contains("measureViewItem_OB_FIB"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_FIB");
            }
            else if (buttonText.Contains("measureViewItem_OB_HL"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_HL");
            }
            else if (buttonText.Contains("measureViewItem_OB_RAD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_RAD");
            }
            else if (buttonText.Contains("measureViewItem_OB_UL"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_UL");
            }
            else if (buttonText.Contains("measureViewItem_OB_LVD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_LVD");
            }
            //3rd
            else if (buttonText.Contains("measureViewItem_OB_NF"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_NF");
            }
            else if (buttonText.Contains("measureViewItem_OB_AF_SDP"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_AF_SDP");
            }
            else if (buttonText.Contains("measureViewItem_OB_CxL"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_CxL");
            }
            else if (buttonText.Contains("measureViewItem_OB_NT"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_NT");
            }
            else if (buttonText.Contains("measureViewItem_OB_IT"))
            {
                // Last of the 3rd group; a Tag matching none of these continues into the species
                // BPD, CRL, CD and EOD keys.
                CallHandlerWithTag_byLabel("measureViewItem_OB_IT");
            }
            //4th
            else if (buttonText.Contains("measureViewItem_OB_Bovine_BPD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Bovine_BPD");
            }
            else if (buttonText.Contains("measureViewItem_OB_Bovine_CRL"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Bovine_CRL");
            }
            else if (buttonText.Contains("measureViewItem_OB_Ovine_BPD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Ovine_BPD");
            }
            else if (buttonText.Contains("measureViewItem_OB_Ovine_CRL"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Ovine_CRL");
            }
            else if (buttonText.Contains("measureViewItem_OB_Porcine_BPD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Porcine_BPD");
            }
            else if (buttonText.Contains("measureViewItem_OB_Porcine_CRL"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Porcine_CRL");
            }
            else if (buttonText.Contains("measureViewItem_OB_Equine_CD"))
            {
                CallHandlerWithTag_byLabel("measureViewItem_OB_Equine_CD");
            }
            else if (buttonText.Contains("measureViewItem_OB_Equine_EOD"))
            {
                // End of the label chain; an unmatched Tag raises no event and writes no console
                // line.
                CallHandlerWithTag_byLabel("measureViewItem_OB_Equine_EOD");
            }
            #endregion
        }

        /// <summary>
        /// Raises the icon event, then writes a trace line followed by a separator line to the
        /// console. With no subscriber attached the event is skipped and the trace is still
        /// written. A subscriber that throws stops the trace lines.
        /// </summary>
        private void CallHandlerWithTag_byPictureBox(string tag)
        {
            // Subscribers run synchronously inside the Click handler, so the two console lines
            // appear only after every subscriber has returned.
            eventMeasureWindowItemClickedHandler_byPictureBox?.Invoke(tag);
            // For an icon Tag of "measureViewItem_arrow" this writes "measureViewItem_arrow is
            // called by PictureBox (Icon)" and then the dashed separator.
            Console.WriteLine($"{tag} is called by PictureBox (Icon)");
            Console.WriteLine($"--------------------------------------------------");
        }

        /// <summary>
        /// Same contract as the icon path, except that it raises the label event. With no
        /// subscriber attached the event is skipped.
        /// </summary>
        private void CallHandlerWithTag_byLabel(string tag)
        {
            // The null-conditional call reads the event field once, so the check and the raise use
            // the same subscriber list.
            eventMeasureWindowItemClickedHandler_byLabel?.Invoke(tag);
            // For a caption Tag of "measureViewItem_arrow" this writes "measureViewItem_arrow is
            // called by Label"; the differing suffix shows which half of the tile was clicked.
            Console.WriteLine($"{tag} is called by Label");
            Console.WriteLine($"--------------------------------------------------");
        }
    }
}
