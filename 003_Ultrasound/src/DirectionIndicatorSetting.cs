namespace Ultrasound
{
    /// <summary>
    /// Where the probe's direction indicator mark starts before DrawDirectionMark places it.
    /// </summary>
    public static class DirectionIndicatorSetting
    {
        public const float DirectionIndicatorLocationX_CENTER = 0f;
        public const float DirectionIndicatorLocationY_CENTER = 0f;
    }
}
