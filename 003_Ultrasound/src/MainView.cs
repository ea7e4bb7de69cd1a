namespace Ultrasound
{
    /// <summary>
    /// Defaults of the main scan view that the image views start from.
    /// </summary>
    public static class MainView
    {
        /// <summary>The colour-init percentage before any has been applied.</summary>
        public const float defaultColorInitPer = 0f;
    }
}
