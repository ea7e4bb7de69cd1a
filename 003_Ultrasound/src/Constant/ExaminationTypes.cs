namespace Ultrasound.Constant
{
    /// <summary>
    /// The measurement types DistanceView switches on, under the names it uses; each is the
    /// AppConstant code the callers pass to DistanceView.Init.
    /// </summary>
    public class ExaminationTypes
    {
        public const int OBS_GYN_2D_DISTANCE = AppConstant.DISTANCE;
        public const int CARDIAC_2D_LVDD = AppConstant.EDLength;
        public const int CARDIAC_2D_LVDS = AppConstant.ESLength;
        public const int CARDIAC_LVOT = AppConstant.LVOT;

        /// <summary>
        /// The vertical IVSd line layout has no AppConstant code and no caller starts it; these
        /// stay apart from every code.
        /// </summary>
        public const int CARDIAC_2D_IVSD_RAS = -1;
        public const int CARDIAC_2D_IVSD_ACT = -2;
    }
}
