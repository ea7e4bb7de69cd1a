/*
 * Abstract base whose subclasses report a count of measured values and export themselves as a
 * Json.NET JObject.
 */
using Newtonsoft.Json.Linq;

namespace Ultrasound.Sources.CustomView {
    public abstract class MeasurementManagerView {
        /// <summary>
        /// Stays 0 until setTextDistanceY is called.
        /// </summary>
        protected float textDistanceY = 0;

        public abstract int getMeasureValueCnt();

        public void setTextDistanceY(float textDistanceY) {
            this.textDistanceY = textDistanceY;
        }

        public abstract JObject toExportJson();
    }
}
