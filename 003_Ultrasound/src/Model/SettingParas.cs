/*
 * A plain field container for one set of scan values, with no methods of its own; PreSettings
 * keeps one instance, and DB_SettingsParas writes most of its fields in place.
 */
namespace Ultrasound.Model
{
    /// <summary>
    /// Scan parameters for one preset. DB_SettingsParas fills the fields from depth through
    /// dalvovikPersistenceSpatialCompd, except freq_PlaneWave; the fields after those keep their
    /// defaults unless set elsewhere.
    /// </summary>
    public class SettingParas
    {
        public float depth;
        public float freq;
        public float freq_Harmonic;
        public float freq_PlaneWave;

        public int gainBC;
        public int enhancement;
        public int dr;
        public int grayMap;
        public int compound;

        public float frameRateB;
        public float cycleNumB;
        public float cycleNumB_THI;

        public int tgcB;
        /// <summary>
        /// Twelve entries, all 50 by default; DB_SettingsParas overwrites all twelve from data
        /// entries 13 to 24.
        /// </summary>
        public int[] tgcArray = { 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50 };
        public int scanline;
        public int beamformMethod;
        public int voltage;
        public float rx;

        public float frameRateC;
        public float cycleNumC;
        public int noiseC;
        public float prf;
        public int sensitivity;
        public float angleC;

        public int persistence;
        public int tgcC;
        public int gainCtrl;
        public int ByPwr;
        public int VelocityRejH;
        public int colorWall;
        public float TXFreqC;
        /// <summary>
        /// Set to the empty string by DB_SettingsParas on every load.
        /// </summary>
        public string comment = "";

        public float TXFreqPW;
        public int logdPW;
        public int loggPW;
        public float prfPW;
        public float cyclePW;
        public int deciPW;
        public int gatePW;
        public int anglePW;
        public int ensemblePW;

        public float LogGama;
        public float LogMin;
        public float LogMax;

        public int pseudoColorB;
        public float gainMMode;
        public float logdMMode;
        public float logdOffset;
        public float prfMMode;

        public int pseudoColorM;
        public int pseudoColorPW;

        public int dalvovikEnableSpatialCompd;
        public int dalvovikPersistenceSpatialCompd;

        /// <summary>
        /// No initializer sets these, so they start as false or 0.
        /// </summary>
        public bool reversePW;
        public bool autoEnvelopPW;
        public bool autoMeasurePW;
        public int baselinePW;
        /// <summary>
        /// Although declared here, gainPW is written by DB_SettingsParas from the fifth data entry.
        /// </summary>
        public int gainPW;
        public int beamform;
        public bool THIBMode;
        public bool mirrorOn;
        public float colorWallPW;
        public int gainM;
        public int voltage_B;
    }
}
