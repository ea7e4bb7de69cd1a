/*
 * Holds one probe's status, version and upgrade-progress values as public string fields, so
 * Newtonsoft.Json can write or read them under their own field names; unique_id and
 * missingGoldenImage keep that casing as keys.
 */
using System.IO; // File
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace Ultrasound.Model
{
    public class AppCenterProbeInfoToJSON
    {
        public string BatteryLife;
        public string VendorID;
        public string ProductID;
        public string SpeciesID;
        public string BoardID;
        public string CurrFPGAVer;
        public string UpdateFPGAVer;
        public string FPGAID;
        public string SHA256;
        public string WiFiCurrentVersion;
        public string WiFiUpgradeVersion;
        public string WiFiGeneration;
        public string unique_id;
        public string missingGoldenImage;
        public string UpgradeSuccess;
        public string SPIProgressPercentage;
        public string Retry1Percentage;
        public string Retry1ErrorCode;
        public string Retry2Percentage;
        public string Retry2ErrorCode;
        public string WiFiTooOld;
        public string CurrentWiFiSSID;
        public string CurrentSWVersion;
        /// <summary>
        /// The public parameterless constructor leaves every field null until it is assigned.
        /// </summary>
        public AppCenterProbeInfoToJSON() { }
    }
}
