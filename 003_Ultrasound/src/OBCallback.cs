/*
 * Names the OB measurement views, and each member's value is the AppConstant code of its
 * measurement, so code that switches on those integer codes can cast them to and from Type. The
 * enum is nested in OBCallback, which holds nothing else.
 */
using Ultrasound.Constant;

namespace Ultrasound
{
    /// <summary>
    /// The OB view types reported with the fetal age; each is the AppConstant code of its
    /// measurement, the value the OB views and MainActivity2 switch on.
    /// </summary>
    public class OBCallback
    {
        /// <summary>
        /// The values are constants from AppConstant, so an int code converts to Type by a plain
        /// cast. A code with no member still converts but matches no named value, and two constants
        /// with the same number would make their members equal.
        /// </summary>
        public enum Type
        {
            FETAL_AGE_VIEW = AppConstant.OB_AC,
            Head_Circumfence_VIew = AppConstant.OB_HC,
            Femur_Length_VIew = AppConstant.OB_FL,
            Biparietal_Diameter_VIew = AppConstant.OB_BPD,
            Crown_Lump_Length_View = AppConstant.OB_CRL,
            Gestation_Sac_View = AppConstant.OB_GS,
            OB_Q1_View = AppConstant.OB_Q1,
            OB_Q2_View = AppConstant.OB_Q2,
            OB_Q3_View = AppConstant.OB_Q3,
            OB_Q4_View = AppConstant.OB_Q4,
            /// <summary>
            /// The members ending in 2 to 5 are the same measurement tied to a different species
            /// constant; for example, CRL_View3 carries the bovine CRL code and CRL_View4 the ovine
            /// one.
            /// </summary>
            GS_View2 = AppConstant.OB_CANINE_GS,
            CRL_View2 = AppConstant.OB_CANINE_CRL,
            HD_View2 = AppConstant.OB_CANINE_HD,
            BD_View2 = AppConstant.OB_CANINE_BD,
            HD_BD_View2 = AppConstant.OB_CANINE_HD_BD,
            Feline_HD_View = AppConstant.OB_FELINE_HD,
            Feline_BD_View = AppConstant.OB_FELINE_BD,
            Transcerebellar_Diameter_View = AppConstant.OB_TCD,
            IOD_VIew = AppConstant.OB_IOD,
            BATD_VIew = AppConstant.OB_OOD,
            Cervical_Measurement_View = AppConstant.OB_CM,
            Transthalamic_Length_View = AppConstant.OB_TL,
            Fetal_Inner_Brain_View = AppConstant.OB_FIB,
            Humerus_Length_View = AppConstant.OB_HL,
            Radius_and_Ulna_Length_View_RAD = AppConstant.OB_RAD,
            Radius_and_Ulna_Length_View_UL = AppConstant.OB_UL,
            Lateral_Ventricle_Diameter_VIew = AppConstant.OB_LVD,
            NF_View = AppConstant.OB_NF,
            AFSDP_View = AppConstant.OB_AF_SDP,
            CxL_View = AppConstant.OB_CxL,
            Nuchal_Translucency_View = AppConstant.OB_NT,
            Intracranial_Translucency_View = AppConstant.OB_IT,
            BPD_View2 = AppConstant.OB_BOVINE_BPD,
            CRL_View3 = AppConstant.OB_BOVINE_CRL,
            BPD_View3 = AppConstant.OB_OVINE_BPD,
            CRL_View4 = AppConstant.OB_OVINE_CRL,
            BPD_View4 = AppConstant.OB_PORCINE_BPD,
            CRL_View5 = AppConstant.OB_PORCINE_CRL,
            CD_View = AppConstant.OB_EQUINE_CD,
            EOD_View = AppConstant.OB_EQUINE_EOD,
        }
    }
}
