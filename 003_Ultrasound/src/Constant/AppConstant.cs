/*
 * Defines shared constants and enums: request and callback codes, measurement-tool identifiers
 * numbered 1 to 87, obstetric aliases, gender labels, help-page codes and settings keys. The class
 * holds no state. Values must stay unique only within their own group, because separate groups
 * reuse the same numbers, such as several constants equal to 1.
 */
namespace Ultrasound.Constant
{
    /// <summary>
    /// All members are const, so their values are built into calling code when it compiles, and a
    /// changed value takes effect only once those callers are rebuilt.
    /// </summary>
    public class AppConstant
    {
        /// <summary>
        /// The value 1 is also used by PERMISSION_SAVE_IMAGE, CLEAR_ALL and HP_Tutorial, so a
        /// switch that mixes codes from two groups could not tell them apart.
        /// </summary>
        public const int CHECK_STORAGE = 1;
        public const string IS_PERMISSION_GRANTED = "permission";
        public const int PERMISSION_SAVE_IMAGE = 1;
        public const int RESULT_CALLBACK = 1000;
        public const int Tab_General = 100;
        public const int Tab_PresetName = 101;
        /// <summary>
        /// Members get implicit values from 0 in declaration order, so Close_Table is 0 and Default
        /// is 2; inserting or reordering members changes the integers they stand for.
        /// </summary>
        public enum EquivalentClearAllId
        {
            Close_Table,
            Restore_Dual_Button,
            Default
        }

        /// <summary>
        /// Implicit numbering applies here too: ANNOTATE is 0 and OBEQUINEMEASURE is 19, so members
        /// added at the end leave existing values unchanged.
        /// </summary>
        public enum MeasureType
        {
            ANNOTATE,
            TEST_ONE,
            MEASURE,
            PWMEASURE,
            MMEASURE,
            BLADDERMEASURE,
            BLADDERANNOTATE,
            SCREENSPLITEXPORT,
            OBMIDLATEMEASURE,
            OBEARLYMEASURE,
            MSKMEASURE,
            CARDIAC,
            PELVISGYNFOL,
            CCASTENOSISMEASURE,
            OBCANINEMEASURE,
            OBFELINEMEASURE,
            OBBOVINEMEASURE,
            OBOVINEMEASURE,
            OBPORCINEMEASURE,
            OBEQUINEMEASURE,
        }

        /// <summary>
        /// Down, Move and Up take the values 0, 1 and 2.
        /// </summary>
        public enum MotionEvent
        {
            Down,
            Move,
            Up,
        }

        /// <summary>
        /// The tool identifiers from here on form one numbering from 1 to 87, and each must stay
        /// unique. The values 47 and 50 to 55 are unused, so a new tool needs one of those or a
        /// value from 88 on.
        /// </summary>
        public const int CLEAR_ALL = 1;
        public const int ELLIPSE = 2;
        public const int DISTANCE = 3;
        public const int MARK = 4;
        public const int ARROW = 5;
        public const int ANNOTATE_UP = 6;
        public const int ANNOTATE_DOWN = 7;

        public const int PWMeasureSTHR = 8;
        public const int PWMeasureRPE = 9;
        public const int PWMeasurePI = 10;
        public const int PWMeasureVTI = 11;
        public const int MMeasure = 12;
        public const int AngleMeasure = 13;
        
        public const int IMT = 14;
        public const int Polygon = 15;
        public const int VolumeL = 16;
        public const int VolumeR = 17;
        public const int ANNOTATE_LEFT = 18;
        public const int ANNOTATE_RIGHT = 19;

        //Obstertic measure
        public const int OB_AC = 20;
        public const int OB_HC = 21;
        public const int OB_FL = 22;
        public const int OB_BPD = 23;
        public const int OB_CRL = 24;
        public const int OB_GS = 25;

        public const int MVentricleMeasure = 26;
        public const int HipJoint = 27;
        public const int EDArea = 28;
        public const int EDLength = 29;
        public const int ESArea = 30;
        public const int ESLength = 31;
        public const int PWDiam = 32;

        public const int PWMeasureEARatio = 33;

        public const int OB_Q1 = 34;
        public const int OB_Q2 = 35;
        public const int OB_Q3 = 36;
        public const int OB_Q4 = 37;
        public const int CCAStenosis = 38;

        public const int FatAI = 39;
        public const int IMTAI = 40;
        public const int BladderAI = 41;
        public const int EFAI = 42;
        public const int MMeasureTHR = 43;
        public const int LVOT = 44;
        public const int LAAORatio = 45;
        public const int PWVmax = 46;

        public const int IMTLineOne = 48;
        public const int IMTLineTwo = 49;

        public const int AdjPolygon = 56;

        public const int OB_CANINE_GS = 57;
        public const int OB_CANINE_CRL = 58;
        public const int OB_CANINE_HD = 59;
        public const int OB_CANINE_BD = 60;
        public const int OB_CANINE_HD_BD = 61;

        public const int OB_FELINE_HD = 62;
        public const int OB_FELINE_BD = 63;

        public const int FOL = 64;
        public const int OB_TCD = 65;

        //OB Bovine + Ovine
        public const int OB_IOD = 66;
        public const int OB_OOD = 67;
        public const int OB_CM = 68;
        public const int OB_TL = 69;
        public const int OB_FIB = 70;
        public const int OB_HL = 71;
        public const int OB_RAD = 72;
        public const int OB_UL = 73;
        public const int OB_LVD = 74;
        public const int OB_NF = 75;
        public const int OB_AF_SDP = 76;
        public const int OB_CxL = 77;
        public const int OB_NT = 78;
        public const int OB_IT = 79;

        //OB Bovine
        public const int OB_BOVINE_BPD = 80;
        public const int OB_BOVINE_CRL = 81;
        //OB Ovine
        public const int OB_OVINE_BPD = 82;
        public const int OB_OVINE_CRL = 83;
        //OB Porcine
        public const int OB_PORCINE_BPD = 84;
        public const int OB_PORCINE_CRL = 85;

        //Equine
        public const int OB_EQUINE_CD = 86;
        public const int OB_EQUINE_EOD = 87;

        //OB distance types under the names OBDistanceView uses
        public const int OBType_TCD = OB_TCD;
        public const int OBType_IOD = OB_IOD;
        public const int OBType_OOD = OB_OOD;
        public const int OBType_CM = OB_CM;
        public const int OBType_FL = OB_TL;
        public const int OBType_FIB = OB_FIB;
        public const int OBType_HL = OB_HL;
        public const int OBType_RAD = OB_RAD;
        public const int OBType_ULNA = OB_UL;
        public const int OBType_LVD = OB_LVD;
        public const int OBType_NF = OB_NF;
        public const int OBType_SDP = OB_AF_SDP;
        public const int OBType_CxL = OB_CxL;
        public const int OBType_NT = OB_NT;
        public const int OBType_IT = OB_IT;
        
        public const string EMPTY_STRING = "";
        /// <summary>
        /// Equals 1 &lt;&lt; 30, half of the positive int range, so adding it to itself overflows
        /// int.
        /// </summary>
        public const int MAX_LENGTH = 1073741824;

        public const string FEMALE = "Female";
        public const string MALE = "Male";
        public const string OTHER = "Other";

        //Create exam
        public const string CREATE_EXAM_START_DATE_TIMR = "CREATE_EXAM_START_DATE_TIMR";

        //Help page
        public const int HP_Tutorial = 1;
        public const int HP_Settings = 2;

        //Settings
        public const string SETTINGS_DEFAULT_PRESET = "SETTINGS_DEFAULT_PRESET";
        public const string SETTINGS_LANGUAGE = "SETTINGS_LANGUAGE";
        public const string SETTINGS_FREEZE_TIME = "SETTINGS_FREEZE_TIME";
        public const string FAST_DICOM = "FAST_DICOM";
        public const string FAST_DICOM_DOWNLOAD = "FAST_DICOM_DOWNLOAD";
        public const string SETTINGS_EXPORT = "SETTINGS_EXPORT";

        public const string SETTINGS_NEEDLE_ENHANCEMENT = "SETTINGS_NEEDLE_ENHANCEMENT";
    }
}
