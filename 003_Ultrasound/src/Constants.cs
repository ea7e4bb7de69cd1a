namespace Ultrasound
{
    /// <summary>
    /// Image-slot numbers of a UsImageView (its usImageMode, the index in MainActivity2's view
    /// list): 0 is the single view and the top of a dual view, 1 the bottom of a dual view.
    /// </summary>
    public class Constants
    {
        public const int UsImageMode_N = 0;

        public enum UsImageModeIndex
        {
            ModeSingle = 0,
            ModeDualTop = 0,
            ModeDualBtm = 1,
        }
    }
}
