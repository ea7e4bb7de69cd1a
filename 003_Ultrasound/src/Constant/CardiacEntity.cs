/*
 * Holds cardiac values in static mutable fields that all start at zero and are shared across the
 * process, so any code can read or overwrite them, and nothing here resets them.
 */
namespace Ultrasound.Constant
{
    public class CardiacEntity
    {
        public static double EDLength = 0;
        public static double EDArea = 0;
        public static double EDVolume = 0;
        public static double ESLength = 0;
        public static double ESArea = 0;
        public static double ESVolume = 0;
        public static double SV = 0;
        public static double CO = 0;
        public static double EF = 0;
        public static double SI = 0;
        public static double CI = 0;
        public static double BSA = 0;
    }
}
