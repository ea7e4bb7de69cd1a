/*
 * Collects the values of one probe session in private fields behind set/get pairs, then reports
 * and clears them in one step. Callers fill the record with the set methods during a session.
 * RecordFireBaseInfo then stamps the end time, runs the reporting step and returns the fields it
 * clears to their defaults. Strings start as "" and flags as false, so a getter on an untouched
 * record returns "" or false rather than null. The same instance is reused after the reset, so the
 * next session's values must be set again after each RecordFireBaseInfo call.
 */
namespace Ultrasound.Model
{
    public class AppCenterSavedData
    {
        /// <summary>
        /// Every string field starts as "", which ResetFirebaseInfo restores for the fields it
        /// lists; percentages, error codes and versions are all held as text, with no parsing or
        /// range check.
        /// </summary>
        private string mSSID = "";
        private string mStartTime = "";
        private string mEndTime = "";
        private string mCurrFPGAVer = "";
        private string mUpdateFPGAVer = "";
        private string mRetry1ErrorCode = "";
        private string mRetry1Percentage = "";
        private string mRetry2ErrorCode = "";
        private string mRetry2Percentage = "";
        private string mErrorCode = "";
        private string mSHA256 = "";
        private string mProbeType = "";
        private string mSWVersion = "";
        private string mWiFiCurrentVersion = "";
        private string mWiFiUpgradeVersion = "";
        private string mWiFiUpgradeCode = "";
        private string mWiFiGeneration = "";
        private string mFPGAID = "";

        /// <summary>
        /// The one upgrade outcome held as a bool rather than text; it reads false both before any
        /// result is recorded and after a reset.
        /// </summary>
        private bool mUpgradeSuccess = false;
        private string mSPIProgressPercentage = "";
        private string mBatteryLife = "";
        private string mTemperature = "";

        private string mVendorID = "";
        private string mProductID = "";
        private string mSpeciesID = "";
        private string mBoardID = "";
        /// <summary>
        /// Failure flags, each false until a setter raises it; they are independent of one another,
        /// so several can be true in one record.
        /// </summary>
        private bool mInitTemperatureFail = false;
        private bool mInitBatteryFail = false;
        private bool mUsedByOtherFail = false;
        private bool mSystem1Fail = false;
        private bool mSystem2Fail = false;
        /// <summary>
        /// These two strings, and the two fields just below, are not among those ResetFirebaseInfo
        /// clears, so their values carry over into the next session's record until they are set
        /// again.
        /// </summary>
        private string mMissingGoldenImage = "";
        private string mWiFiIsTooOld = "";

        private string mCurrentWiFiSSID = "";
        private string mCurrentSWVersion = "";

        /// <summary>
        /// Error codes kept beside the System1 and System2 flags; each is set separately, so a code
        /// can be present while its flag is false. System3 has a code but no flag.
        /// </summary>
        private string mSystem1FailErrorCode = "";
        private string mSystem2FailErrorCode = "";
        private string mSystem3FailErrorCode = "";

        /// <summary>
        /// An empty constructor is enough because every field has an initializer.
        /// </summary>
        public AppCenterSavedData() { }

        /// <summary>
        /// Each setter stores its argument unchanged, with no trimming or validation; a null passed
        /// in is kept and later returned by the matching getter.
        /// </summary>
        public void setSSID(string SSID)
        {
            mSSID = SSID;
        }
        public void setStartTime(string startTime)
        {
            mStartTime = startTime;
        }
        public void setEndTime(string endTime)
        {
            mEndTime = endTime;
        }
        public void setCurrFPGAVer(string currFPGAVer)
        {
            mCurrFPGAVer = currFPGAVer;
        }
        public void setUpdateFPGAVer(string updateFPGAVer)
        {
            mUpdateFPGAVer = updateFPGAVer;
        }
        public void setRetry1ErrorCode(string Retry1ErrorCode)
        {
            mRetry1ErrorCode = Retry1ErrorCode;
        }
        public void setRetry1Percentage(string Retry1Percentage)
        {
            mRetry1Percentage = Retry1Percentage;
        }
        public void setRetry2ErrorCode(string Retry2ErrorCode)
        {
            mRetry2ErrorCode = Retry2ErrorCode;
        }
        public void setRetry2Percentage(string Retry2Percentage)
        {
            mRetry2Percentage = Retry2Percentage;
        }
        public void setErrorCode(string errorCode)
        {
            mErrorCode = errorCode;
        }
        public void setSHA256(string SHA256)
        {
            mSHA256 = SHA256;
        }
        public void setProbeType(string ProbeType)
        {
            mProbeType = ProbeType;
        }
        public void setSWVersion(string SWVersion)
        {
            mSWVersion = SWVersion;
        }
        public void setWiFiCurrentVersion(string WiFiCurrentVersion)
        {
            mWiFiCurrentVersion = WiFiCurrentVersion;
        }
        public void setWiFiUpgradeVersion(string WiFiUpgradeVersion)
        {
            mWiFiUpgradeVersion = WiFiUpgradeVersion;
        }
        public void setWiFiUpgradeCode(string WiFiUpgradeCode)
        {
            mWiFiUpgradeCode = WiFiUpgradeCode;
        }
        public void setWiFiGeneration(string WiFiGeneration)
        {
            mWiFiGeneration = WiFiGeneration;
        }
        public void setFPGAID(string FPGAID)
        {
            mFPGAID = FPGAID;
        }
        /// <summary>
        /// Takes a bool, unlike the string setters around it, so callers must convert any textual
        /// result themselves.
        /// </summary>
        public void setUpgradeSuccess(bool UpgradeSuccess)
        {
            mUpgradeSuccess = UpgradeSuccess;
        }
        public void setSPIProgressPercentage(string SPIProgressPercentage)
        {
            mSPIProgressPercentage = SPIProgressPercentage;
        }
        public void setBatteryLife(string BatteryLife)
        {
            mBatteryLife = BatteryLife;
        }
        public void setTemperature(string Temperature)
        {
            mTemperature = Temperature;
        }

        public void setVendorID(string VendorID)
        {
            mVendorID = VendorID;
        }
        public void setProductID(string ProductID)
        {
            mProductID = ProductID;
        }
        public void setSpeciesID(string SpeciesID)
        {
            mSpeciesID = SpeciesID;
        }
        public void setBoardID(string BoardID)
        {
            mBoardID = BoardID;
        }
        public void setMissingGoldenImage(string MissingGoldenImage)
        {
            mMissingGoldenImage = MissingGoldenImage;
        }
        public void setWiFiIsTooOld(string WiFiIsTooOld)
        {
            mWiFiIsTooOld = WiFiIsTooOld;
        }
        public void setCurrentWiFiSSID(string CurrentWiFiSSID)
        {
            mCurrentWiFiSSID = CurrentWiFiSSID;
        }
        public void setCurrentSWVersion(string CurrentSWVersion)
        {
            mCurrentSWVersion = CurrentSWVersion;
        }

        /// <summary>
        /// Setters for the failure flags and their companion error codes; setting one flag or code
        /// leaves all the others as they are.
        /// </summary>
        public void setInitTemperatureFail(bool InitTemperatureFail)
        {
            mInitTemperatureFail = InitTemperatureFail;
        }
        public void setInitBatteryFail(bool InitBatteryFail)
        {
            mInitBatteryFail = InitBatteryFail;
        }
        public void setUsedByOtherFail(bool UsedByOtherFail)
        {
            mUsedByOtherFail = UsedByOtherFail;
        }
        public void setSystem1Fail(bool System1Fail)
        {
            mSystem1Fail = System1Fail;
        }
        public void setSystem1FailErrorCode(string System1FailErrorCode)
        {
            mSystem1FailErrorCode = System1FailErrorCode;
        }
        public void setSystem2Fail(bool System2Fail)
        {
            mSystem2Fail = System2Fail;
        }
        public void setSystem2FailErrorCode(string System2FailErrorCode)
        {
            mSystem2FailErrorCode = System2FailErrorCode;
        }
        public void setSystem3FailErrorCode(string System3FailErrorCode)
        {
            mSystem3FailErrorCode = System3FailErrorCode;
        }


        
        /// <summary>
        /// Each getter returns the stored value as is, so it reads "" or false until the matching
        /// setter has run, and again after a reset for the fields the reset clears.
        /// </summary>
        public string getSSID()
        {
            return mSSID;
        }
        public string getStartTime()
        {
            return mStartTime;
        }
        public string getEndTime()
        {
            return mEndTime;
        }
        public string getCurrFPGAVer()
        {
            return mCurrFPGAVer;
        }
        public string getUpdateFPGAVer()
        {
            return mUpdateFPGAVer;
        }
        public string getRetry1ErrorCode()
        {
            return mRetry1ErrorCode;
        }
        public string getRetry1Percentage()
        {
            return mRetry1Percentage;
        }
        public string getRetry2ErrorCode()
        {
            return mRetry2ErrorCode;
        }
        public string getRetry2Percentage()
        {
            return mRetry2Percentage;
        }
        public string getErrorCode()
        {
            return mErrorCode;
        }
        public string getSHA256()
        {
            return mSHA256;
        }
        public string getProbeType()
        {
            return mProbeType;
        }
        public string getSWVersion()
        {
            return mSWVersion;
        }
        public string getWiFiCurrentVersion()
        {
            return mWiFiCurrentVersion;
        }
        public string getWiFiUpgradeVersion()
        {
            return mWiFiUpgradeVersion;
        }
        public string getWiFiUpgradeCode()
        {
            return mWiFiUpgradeCode;
        }
        public string getWiFiGeneration()
        {
            return mWiFiGeneration;
        }
        public string getFPGAID()
        {
            return mFPGAID;
        }
        public bool getUpgradeSuccess()
        {
            return mUpgradeSuccess;
        }
        public string getSPIProgressPercentage()
        {
            return mSPIProgressPercentage;
        }
        public string getBatteryLife()
        {
            return mBatteryLife;
        }
        public string getTemperature()
        {
            return mTemperature;
        }
        public string getVendorID()
        {
            return mVendorID;
        }
        public string getProductID()
        {
            return mProductID;
        }
        public string getSpeciesID()
        {
            return mSpeciesID;
        }
        public string getBoardID()
        {
            return mBoardID;
        }
        public string getMissingGoldenImage()
        {
            return mMissingGoldenImage;
        }
        public string getWiFiIsTooOld()
        {
            return mWiFiIsTooOld;
        }
        public string getCurrentWiFiSSID()
        {
            return mCurrentWiFiSSID;
        }
        public string getCurrentSWVersion()
        {
            return mCurrentSWVersion;
        }
        public bool getInitTemperatureFail()
        {
            return mInitTemperatureFail;
        }
        public bool getInitBatteryFail()
        {
            return mInitBatteryFail;
        }
        public bool getUsedByOtherFail()
        {
            return mUsedByOtherFail;
        }
        public bool getSystem1Fail()
        {
            return mSystem1Fail;
        }
        public string getSystem1FailErrorCode()
        {
            return mSystem1FailErrorCode;
        }
        public bool getSystem2Fail()
        {
            return mSystem2Fail;
        }
        public string getSystem2FailErrorCode()
        {
            return mSystem2FailErrorCode;
        }
        public string getSystem3FailErrorCode()
        {
            return mSystem3FailErrorCode;
        }



        /// <summary>
        /// Closes out the current record: reads the clock once, stamps the end time, runs the
        /// reporting step and then clears the record. The start time is not set here; a caller
        /// supplies it through setStartTime before this runs.
        /// </summary>
        public void RecordFireBaseInfo()
        {
            // One clock read feeds both the date part and the time part, so the two halves
            // describe the same instant even if the call crosses a second boundary.
            long a = Ultrasound.Tools.AndroidSystem.currentTimeMillis();
            string b = Ultrasound.Tools.AndroidSystem.currentTimeMillisFormat(a, "dd/MM/yyyy");
            string c = Ultrasound.Tools.AndroidSystem.currentTimeMillisFormat(a, "HH:mm:ss");

            // The stored end time has the shape two-digit day, slash, two-digit month, slash,
            // four-digit year, an underscore, then hours:minutes:seconds on a 24-hour clock.
            setEndTime(b + "_" + c);
            // Runs before the reset so it sees the full record, including the end time just set.
            ExecuteFireBaseExample();
            // Runs last; calling it earlier would leave the reporting step with an emptied record.
            ResetFirebaseInfo();
        }

        private void ExecuteFireBaseExample()
        {
        }

        /// <summary>
        /// Returns the fields it lists to their initial values, strings to "" and flags to false,
        /// so the same instance can be filled for the next session without creating a new object.
        /// </summary>
        private void ResetFirebaseInfo()
        {
            mSSID = "";
            mStartTime = "";
            mEndTime = "";
            mCurrFPGAVer = "";
            mUpdateFPGAVer = "";
            mRetry1ErrorCode = "";
            mRetry1Percentage = "";
            mRetry2ErrorCode = "";
            mRetry2Percentage = "";
            mErrorCode = "";
            mSHA256 = "";
            mProbeType = "";
            mSWVersion = "";
            mWiFiCurrentVersion = "";
            mWiFiUpgradeVersion = "";
            mWiFiUpgradeCode = "";
            mWiFiGeneration = "";
            mFPGAID = "";

            // The bool outcome goes back to false, so a later session that never records a result
            // reads as not successful.
            mUpgradeSuccess = false;
            mSPIProgressPercentage = "";
            mBatteryLife = "";
            mTemperature = "";

            mVendorID = "";
            mProductID = "";
            mSpeciesID = "";
            mBoardID = "";
            // All five failure flags and the three system error codes are cleared together here.
            mInitTemperatureFail = false;
            mInitBatteryFail = false;
            mUsedByOtherFail = false;
            mSystem1Fail = false;
            mSystem1FailErrorCode = "";
            mSystem2Fail = false;
            mSystem2FailErrorCode = "";
            mSystem3FailErrorCode = "";
        }
    }
}
