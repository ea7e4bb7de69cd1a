/*
 * Caches a set of yes/no feature flags for the current ultrasound probe and preset, and answers UI
 * queries about them through simple getters. setProbeID reads the probe-type flags from the kernel
 * through LibManager. setFeature then loads the preset's supported-measurement, AI and
 * special-mode string lists and turns them into anatomy and workflow flags. After that it
 * recomputes the licence-gated AI and mode flags, which depend on both the probe and the preset
 * flags. Those AI and mode flags are public statics, so every instance shares them, and the last
 * instance to run setFeature sets them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using static Ultrasound.Listener;

namespace Ultrasound
{
    public class UIFeature : IDisposable
    {
        private int mDefpart_idx;
        private int preset_partid;
        /// <summary>
        /// Always overwritten by setProbeID, which the constructor calls, so this initial value is
        /// never observed through the class's own methods.
        /// </summary>
        private int probeId = 0x47;

        /// <summary>
        /// Filled only by GetAnnotationPresetName, and replaced with a fresh list on each call.
        /// </summary>
        private List<string> supportedAnnotation = new List<string>();


        private bool disposed;

        /// <summary>
        /// Defaults to MODE_SINGLE (value 0) until SetScreenMode is called; nothing else in the
        /// class reads it.
        /// </summary>
        private ScreenMode mScrMode;

        private bool mIsLinear;
        private bool mIsLinear_501;
        private bool mIsLinear_51;
        private bool mIsConvexNoTHI;
        private bool mIsConvexTHI;
        private bool mIsMicroConvex;
        private bool mIsMicroConvexTHISL;
        private bool mIsMicroConvexTHI;
        private bool mIsPhaseArray;
        private bool mIsEndo;
        private bool mIsVeterinaryUse;
        private bool mIsNeedleEnhanceUse;
        private bool mIsMultiFocus;
        private bool mIsViewExtension;

        private bool mIsBladderMeasure;
        private bool mIsSplitScreen;

        private bool mIsOBMidLate;
        private bool mIsOBEarly;
        private bool mIsOBLargeCanine;
        private bool mIsOBMediumCanine;
        private bool mIsOBSmallCanine;
        private bool mIsOBCanine;
        private bool mIsOBFeline;
        private bool mIsOBBovine;
        private bool mIsOBOvine;
        private bool mIsOBPorcine;
        private bool mIsOBEquine;
        private bool mIsOBLivestock;
        private bool mIsCardiac;
        private bool mIsPelvisGYN;
        private bool mIsMSK;
        private bool mIsRenal;
        private bool mIsCarotid;
        private bool mIsSuperficial;
        private bool mIsThyroid;
        private bool mIsPeripheralVessels;
        private bool mIsOcular;

        private bool mIsNormalDualScreen;

        private bool mPresetSupportAiEF;
        private bool mPresetSupportAiIVC;
        private bool mPresetSupportTdi;

        /// <summary>
        /// These flags are static and shared across all instances, so a setFeature call on any
        /// instance overwrites what the is...AI, isTDI and isElastography getters return on every
        /// other instance.
        /// </summary>
        public static bool mIsFatMeasureAI = false;
        public static bool mIsIMTMeasureAI = false;
        public static bool mIsBladderMeasureAI = false;
        public static bool mIsEFMeasureAI = false;
        public static bool mIsIVCMeasureAI = false;
        public static bool mIsTDI = false;
        public static bool mIsElastography = false;

        public UIFeature(int probeId)
        {
            setProbeID(probeId);
        }

        /// <summary>
        /// Most flags come from the kernel's current probe state through GetKernelFlag, which never
        /// looks at the argument. Only the 501, 51 and THISL flags compare the passed id against
        /// fixed values.
        /// </summary>
        public void setProbeID(int probeId)
        {
            this.probeId = probeId;

            mIsLinear = GetKernelFlag(ParamId.SYS_PROBE_IS_LINEAR);
            mIsLinear_501 = probeId == 0x501;
            mIsLinear_51 = probeId == 0x51 || probeId == 0x53 || probeId == 0x253;

            // Both convex flags are cleared first, so at most one ends up true: exactly one for a
            // convex probe, chosen by THI support, and neither for any other probe.
            mIsConvexNoTHI = false;
            mIsConvexTHI = false;
            if (GetKernelFlag(ParamId.SYS_PROBE_IS_CONVEX))
            {
                if (GetKernelFlag(ParamId.SYS_PROBE_DO_SUPPORT_THI))
                {
                    mIsConvexTHI = true;
                }
                else
                {
                    mIsConvexNoTHI = true;
                }
            }

            mIsMicroConvex = GetKernelFlag(ParamId.SYS_PROBE_IS_MICRO_CONVEX);
            mIsMicroConvexTHISL = probeId == 0x45;
            mIsMicroConvexTHI = false;
            mIsPhaseArray = GetKernelFlag(ParamId.SYS_PROBE_IS_PHASED_ARRAY);
            mIsEndo = GetKernelFlag(ParamId.SYS_PROBE_IS_ENDO);
            mIsVeterinaryUse = GetKernelFlag(ParamId.SYS_PROBE_IS_VET_USE);
            mIsNeedleEnhanceUse = GetKernelFlag(ParamId.SYS_PROBE_DO_SUPPORT_NEEDLE_ENHANCEMENT);
            mIsMultiFocus = GetKernelFlag(ParamId.SYS_PROBE_DO_SUPPORT_MULTI_FOCUS);
            mIsViewExtension = GetKernelFlag(ParamId.SYS_PROBE_DO_SUPPORT_VIEW_EXTENSION);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }

        ~UIFeature()
        {
            Dispose(false);
        }

        /// <summary>
        /// Recomputes every preset-derived flag using the stored default-part index, which is 0
        /// until setId_DefPartIdx is called. With that 0, preset inheritance never applies, because
        /// ShouldUseInheritedPresetSupport requires a positive default id.
        /// </summary>
        public void setId_PresetPartID(int preset_partid)
        {
            this.preset_partid = preset_partid;
            this.setFeature(this.mDefpart_idx, preset_partid);
        }

        /// <summary>
        /// Mirror of setId_PresetPartID, so setting both ids runs setFeature twice; the second call
        /// is the one whose result stands.
        /// </summary>
        public void setId_DefPartIdx(int mDefpart_idx)
        {
            this.mDefpart_idx = mDefpart_idx;
            this.setFeature(mDefpart_idx, this.preset_partid);
        }

        /// <summary>
        /// Only preset_partid is stored here, because the parameter shadows the field. When this is
        /// called directly, the field mDefpart_idx keeps its earlier value and getUIDefPartIdx
        /// still returns it. Run setProbeID first, which the constructor does, because the licence
        /// checks at the end read the probe flags.
        /// </summary>
        public void setFeature(int mDefpart_idx, int preset_partid)
        {
            this.preset_partid = preset_partid;

            // If the kernel returns nothing, each lookup yields an empty list. Every Contains
            // check below is then false, so all preset flags clear rather than keeping stale
            // values.
            List<string> supMeasurementList = GetKernelStringList(ParamId.STR_PRESET_SUPPORTED_MEASUREMENT, preset_partid);
            List<string> supAiList = GetKernelStringList(ParamId.STR_PRESET_SUPPORTED_AI, preset_partid);
            List<string> supSpecialModeList = GetKernelStringList(ParamId.STR_PRESET_SUPPORTED_SPECIAL_MODE, preset_partid);
            // The preset's own lists are fetched first and then replaced wholesale by the default
            // part's lists when inheritance applies. For example, preset 10500 with default part
            // 300 takes all three lists from part 300.
            if (ShouldUseInheritedPresetSupport(preset_partid, mDefpart_idx))
            {
                supMeasurementList = GetKernelStringList(ParamId.STR_PRESET_SUPPORTED_MEASUREMENT, mDefpart_idx);
                supAiList = GetKernelStringList(ParamId.STR_PRESET_SUPPORTED_AI, mDefpart_idx);
                supSpecialModeList = GetKernelStringList(ParamId.STR_PRESET_SUPPORTED_SPECIAL_MODE, mDefpart_idx);
            }

            mIsSplitScreen = false;
            // Split screen is set when either the preset id or the default-part index matches one
            // of the fixed ids listed, so a match on the inherited default alone is enough.
            if (preset_partid == 4984 || preset_partid == 4884 || preset_partid == 5084 ||
                preset_partid == 5184 || preset_partid == 5384 || preset_partid == 14984 ||
                preset_partid == 24984 || preset_partid == 25384 || preset_partid == 16984 ||
                preset_partid == 25584 || preset_partid == 15584 ||
                mDefpart_idx == 4984 || mDefpart_idx == 4884 ||
                mDefpart_idx == 5084 || mDefpart_idx == 5184 || mDefpart_idx == 5384 ||
                mDefpart_idx == 14984 || mDefpart_idx == 24984 || mDefpart_idx == 25384 ||
                mDefpart_idx == 16984 || mDefpart_idx == 25584 || mDefpart_idx == 15584)
                mIsSplitScreen = true;

            mIsOBMidLate = supMeasurementList.Contains("ObMidLate");
            mIsOBEarly = supMeasurementList.Contains("ObEarly");
            mIsOBLargeCanine = supMeasurementList.Contains("ObLargeCanine");
            mIsOBMediumCanine = supMeasurementList.Contains("ObMediumCanine");
            mIsOBSmallCanine = supMeasurementList.Contains("ObSmallCanine");
            mIsOBFeline = supMeasurementList.Contains("ObFeline");
            mIsOBBovine = supMeasurementList.Contains("ObBovine");
            mIsOBOvine = supMeasurementList.Contains("ObOvine");
            mIsOBPorcine = supMeasurementList.Contains("ObPorcine");
            mIsOBEquine = supMeasurementList.Contains("ObEquine");
            mIsCardiac = supMeasurementList.Contains("Cardiac");
            mIsPelvisGYN = supMeasurementList.Contains("PelvisGYN");
            mIsMSK = supMeasurementList.Contains("Msk");
            mIsRenal = supMeasurementList.Contains("Renal");
            mIsCarotid = supMeasurementList.Contains("Carotid");
            mIsSuperficial = supMeasurementList.Contains("Superficial");
            mIsThyroid = supMeasurementList.Contains("Thyroid");
            mIsPeripheralVessels = supMeasurementList.Contains("PeripheralVessels");
            mIsOcular = supMeasurementList.Contains("Ocular");

            mIsBladderMeasure = supMeasurementList.Contains("Bladder");
            mPresetSupportAiEF = supAiList.Contains("Ef");
            mPresetSupportAiIVC = supAiList.Contains("Ivc");
            mPresetSupportTdi = supSpecialModeList.Contains("Tdi");

            // These combined flags must follow the individual species flags above, since they are
            // derived from them.
            mIsOBCanine = mIsOBLargeCanine || mIsOBMediumCanine || mIsOBSmallCanine;
            mIsOBLivestock = mIsOBBovine || mIsOBOvine || mIsOBPorcine || mIsOBEquine;
            // Dual-screen is normal only when the preset is neither a bladder preset nor a
            // split-screen preset.
            mIsNormalDualScreen = !mIsBladderMeasure && !mIsSplitScreen;

            // The order matters: these methods read mIsLinear, mIsMSK, mIsCarotid, mIsThyroid,
            // mIsBladderMeasure and the mPresetSupport flags, so they must run after all of those
            // are computed.
            flavorIsFatMeasureAI();
            flavorIsIMTMeasureAI();
            flavorIsBladderMeasureAI();
            flavorIsEFMeasureAI();
            flavorIsIVCMeasureAI();
            flavorIsTDI();
            flavorIsElastography();
        }

        /// <summary>
        /// Returns the first annotation-set token for the stored preset id. An empty list makes the
        /// index throw ArgumentOutOfRangeException.
        /// </summary>
        public string GetAnnotationPresetName()
        {
            supportedAnnotation = GetKernelStringList(ParamId.STR_PRESET_ANNOTATION_SET, preset_partid);
            return supportedAnnotation[0];
        }

        public int getUIDefPartIdx() { return mDefpart_idx; }
        public int getUIPresetID() { return preset_partid; }


        public bool isLinear() { return mIsLinear; }
        public bool isLinear_501() { return mIsLinear_501; }
        public bool isLinear_51() { return mIsLinear_51; }
        public bool isConvexNoTHI() { return mIsConvexNoTHI; }
        public bool isConvexTHI() { return mIsConvexTHI; }
        public bool isMicroConvex() { return mIsMicroConvex; }
        public bool isMicroConvexTHISL() { return mIsMicroConvexTHISL; }
        public bool isPhaseArray() { return mIsPhaseArray; }
        public bool isEndo() { return mIsEndo; }
        public bool isVeterinaryUse() { return mIsVeterinaryUse; }
        public bool isNeedleEnhanceUse() { return mIsNeedleEnhanceUse; }
        public bool isMultiFocus() { return mIsMultiFocus; }
        public bool isViewExtension() { return mIsViewExtension; }

        public bool isBladderMeasure() { return mIsBladderMeasure; }
        public bool isSplitScreen() { return mIsSplitScreen; }

        public bool isNormalDualScreen() { return mIsNormalDualScreen; }

        public bool isOBMidLate() { return mIsOBMidLate; }
        public bool isOBEarly() { return mIsOBEarly; }
        public bool isOBLargeCanine() { return mIsOBLargeCanine; }
        public bool isOBMediumCanine() { return mIsOBMediumCanine; }
        public bool isOBSmallCanine() { return mIsOBSmallCanine; }
        public bool isOBCanine() { return mIsOBCanine; }
        public bool isOBFeline() { return mIsOBFeline; }
        public bool isOBBovine() { return mIsOBBovine; }
        public bool isOBOvine() { return mIsOBOvine; }
        public bool isOBPorcine() { return mIsOBPorcine; }
        public bool isOBEquine() { return mIsOBEquine; }
        public bool isOBLivestock() { return mIsOBLivestock; }

        public bool isCardiac() { return mIsCardiac; }
        public bool isPelvisGYN() { return mIsPelvisGYN; }
        public bool isMSK() { return mIsMSK; }
        public bool isRenal() { return mIsRenal; }
        public bool isCarotid() { return mIsCarotid; }
        public bool isSuperficial() { return mIsSuperficial; }
        public bool isThyroid() { return mIsThyroid; }
        public bool isPeripheralVessels() { return mIsPeripheralVessels; }
        public bool isOcular() { return mIsOcular; }

        public bool isFatMeasureAI() { return mIsFatMeasureAI; }
        public bool isIMTMeasureAI() { return mIsIMTMeasureAI; }
        public bool isBladderMeasureAI() { return mIsBladderMeasureAI; }
        public bool isEFMeasureAI() { return mIsEFMeasureAI; }
        public bool isIVCMeasureAI() { return mIsIVCMeasureAI; }
        public bool isTDI() { return mIsTDI; }
        public bool isElastography() { return mIsElastography; }

        /// <summary>
        /// Writes into the caller's array, which must hold at least two elements: index 0 gets
        /// parameter 225 and index 1 gets parameter 226, both formatted with ToString. For an
        /// ocular preset the passed mode is ignored and mode 6 is queried instead.
        /// </summary>
        public void getMiTi(int mode, string[] str_MiTi)
        {
            if (isOcular())
            {
                str_MiTi[0] = LibManager.libDalvovikGetParam(6, 225).ToString();
                str_MiTi[1] = LibManager.libDalvovikGetParam(6, 226).ToString();
            }
            else
            {
                str_MiTi[0] = LibManager.libDalvovikGetParam(mode, 225).ToString();
                str_MiTi[1] = LibManager.libDalvovikGetParam(mode, 226).ToString();
            }
        }

        /// <summary>
        /// Each flavor method first resets its static flag to false. A later preset or probe
        /// without the required support therefore clears a flag that an earlier call set.
        /// </summary>
        public void flavorIsFatMeasureAI()
        {
            mIsFatMeasureAI = false;
            // Needs licence 0, a linear probe and an MSK preset all at once.
            if (LibManager.libGetSoftwareLicenceAvailable(0) && mIsLinear && mIsMSK)
            {
                mIsFatMeasureAI = true;
            }
        }

        public void flavorIsIMTMeasureAI()
        {
            mIsIMTMeasureAI = false;
            // Needs licence 1 and a linear probe, plus either a carotid or a thyroid preset; any
            // one of the two presets is enough.
            if (LibManager.libGetSoftwareLicenceAvailable(1) && mIsLinear)
            {
                if (mIsCarotid || mIsThyroid)
                {
                    mIsIMTMeasureAI = true;
                }
            }
        }

        public void flavorIsBladderMeasureAI()
        {
            mIsBladderMeasureAI = false;
            // Shares licence index 1 with the IMT and EF checks, so that single licence gates all
            // three.
            if (LibManager.libGetSoftwareLicenceAvailable(1) && mIsBladderMeasure)
            {
                mIsBladderMeasureAI = true;
            }
        }

        public void flavorIsEFMeasureAI()
        {
            mIsEFMeasureAI = false;
            // Uses the preset's AI list ("Ef") rather than its measurement list.
            if (LibManager.libGetSoftwareLicenceAvailable(1) && mPresetSupportAiEF)
            {
                mIsEFMeasureAI = true;
            }
        }

        public void flavorIsIVCMeasureAI()
        {
            mIsIVCMeasureAI = false;
        }

        public void flavorIsTDI()
        {
            mIsTDI = false;
            // Uses the preset's special-mode list ("Tdi") together with licence 2.
            if (LibManager.libGetSoftwareLicenceAvailable(2) && mPresetSupportTdi)
            {
                mIsTDI = true;
            }
        }

        public void flavorIsElastography()
        {
            mIsElastography = false;
            // Depends only on licence 3 and the probe being linear; the preset plays no part.
            if (LibManager.libGetSoftwareLicenceAvailable(3) && mIsLinear)
            {
                mIsElastography = true;
            }
        }

        /// <summary>
        /// Queries the kernel parameter with mode 0 and treats any positive value as true, so zero
        /// and negative values both read as false.
        /// </summary>
        private bool GetKernelFlag(Listener.ParamId paramId)
        {
            return LibManager.libDalvovikGetParam(0, (int)paramId) > 0;
        }

        private bool ShouldUseInheritedPresetSupport(int presetPartId, int defPartId)
        {
            // Both bounds are exclusive, so only ids 10001 through 11999 qualify.
            bool isPatientAssistant = presetPartId > 10000 && presetPartId < 12000;
            // A default id of 0 or below, or one equal to the preset id, means there is nothing
            // separate to inherit. For example, preset 10500 with default 10500 returns false.
            bool hasInheritedDefaultPreset = defPartId > 0 && defPartId != presetPartId;
            return isPatientAssistant && hasInheritedDefaultPreset;
        }

        /// <summary>
        /// Builds a de-duplicated token list from the kernel's string array for the given parameter
        /// and data id. Entries are split on commas and trimmed, and first-seen order is kept. For
        /// example, the entries "Msk, Renal" and "Renal,,Cardiac" give [Msk, Renal, Cardiac].
        /// </summary>
        private unsafe List<string> GetKernelStringList(Listener.ParamId paramId, int dataId)
        {
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
            int stringLen = 0;
            int count = 0;
            char** imagePtr = LibManager.libDalvovikGetStrArray((int)paramId, dataId, ref stringLen, ref count);
            // A null array or a non-positive count yields an empty list rather than null, so
            // callers can call Contains without a null check.
            if (imagePtr == null || count <= 0)
            {
                return result;
            }

            for (int i = 0; i < count; i++)
            {
                // The strings are read from the second half of the returned pointer array, at
                // slots count through 2·count−1, not from the first count slots.
                IntPtr strPtr = (IntPtr)imagePtr[i + count];
                string value = Marshal.PtrToStringAnsi(strPtr);
                // Blank or whitespace-only entries are skipped whole. Inside an entry,
                // RemoveEmptyEntries drops empty pieces between commas, and the length check below
                // drops pieces that trim to nothing, such as " ".
                if (string.IsNullOrWhiteSpace(value))
                {
                    continue;
                }

                string[] parts = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string part in parts)
                {
                    string token = part.Trim();
                    // The linear Contains check keeps only the first occurrence of each token. The
                    // match is case-sensitive, so "msk" and "Msk" would both be kept.
                    if (token.Length > 0 && !result.Contains(token))
                    {
                        result.Add(token);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only stores the mode for GetScreenMode; no flag in this class depends on it.
        /// </summary>
        public void SetScreenMode(ScreenMode scrMode)
        {
            mScrMode = scrMode;
        }

        public ScreenMode GetScreenMode()
        {
            return mScrMode;
        }

        /// <summary>
        /// Values run consecutively from MODE_SINGLE = 0 to MODE_EF_FREEZE = 7, so any code that
        /// stores or compares the integer value depends on this declaration order.
        /// </summary>
        public enum ScreenMode
        {
            MODE_SINGLE = 0,
            MODE_DUAL,
            MODE_DUAL_UNFOLD,
            MODE_QUARTER,
            MODE_BLADDER_SINGLE,
            MODE_BLADDER_DUAL,
            MODE_BLADDER_FREEZE,
            MODE_EF_FREEZE,
        }

        /// <summary>
        /// Indexes into MainActivity2.mUsImgVList: the main image, the M-mode strip and the PW
        /// spectrum views.
        /// </summary>
        public enum UIElementArrayIdx
        {
            MainImageView = 0,
            MMode = 4,
            PWMode = 5,
        }
    }
}
