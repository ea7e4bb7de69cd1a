/*
 * One shared instance, reached through getInstance, carries these strings between callers. Nothing
 * resets them, so each getter returns the last value saved, or "N" if none has been saved yet.
 */
namespace Ultrasound
{
    /// <summary>
    /// Hands the report data of the image being saved from the save step to the exam record:
    /// each save* stores the latest value, and the matching getNew* returns it.
    /// </summary>
    public class PrefrenceData
    {
        /// <summary>
        /// Created once when the class is first used; every getInstance call returns this same
        /// object, and no lock guards its fields.
        /// </summary>
        private static readonly PrefrenceData instance = new PrefrenceData();

        /// <summary>
        /// Every field starts as "N" and keeps the last value passed to its setter, which replaces
        /// it outright.
        /// </summary>
        private string measureData = "N";
        private string ellipseData = "N";
        private string polygonData = "N";
        private string bladderLeftData = "N";
        private string bladderRightData = "N";
        private string bladderVolume = "N";
        private string mVerticalMeasure = "N";
        private string reviewReEditImage = "N";
        private string reviewReEditInfo = "N";

        public static PrefrenceData getInstance()
        {
            return instance;
        }

        public void saveMeasureData(string data) { measureData = data; }
        public void saveEllipseData(string data) { ellipseData = data; }
        public void savePolygonData(string data) { polygonData = data; }
        public void saveBladderLeftData(string data) { bladderLeftData = data; }
        public void saveBladderRightData(string data) { bladderRightData = data; }
        public void saveBladderVolume(string data) { bladderVolume = data; }
        public void saveMVerticalMeasure(string data) { mVerticalMeasure = data; }
        public void saveReviewReEditImage(string data) { reviewReEditImage = data; }
        public void saveReviewReEditInfo(string data) { reviewReEditInfo = data; }

        public string getNewMeasureData() { return measureData; }
        public string getNewEllipseData() { return ellipseData; }
        public string getNewPolygonData() { return polygonData; }
        public string getNewReviewReEditImage() { return reviewReEditImage; }
        public string getNewReviewReEditInfo() { return reviewReEditInfo; }
    }
}
