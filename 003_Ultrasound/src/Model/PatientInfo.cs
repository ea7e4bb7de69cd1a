/*
 * Converts patient records between a PatientModel object and a fixed 41-slot string array, and
 * moves that array to and from native code through LibManager. Reads ask the native side for a
 * string array, decode each entry as UTF-8 and map it to a PatientModel by slot number; writes run
 * the mapping the other way and pass the array down. createCurrentPatient builds a placeholder
 * patient from an id and the clock, stores it and makes it the current patient. Both mapping
 * methods must agree on slot order, since the array carries no field names.
 */
using System;
using System.Text;
using Ultrasound.Tools;

namespace Ultrasound.Model
{
    public class PatientInfo
    {
        public PatientInfo()
        {

        }

        #region 【Constant to declare the field】

        /// <summary>
        /// Text values stored in the sex slot; createCurrentPatient uses SEX_MALE as its default.
        /// </summary>
        public const string SEX_MALE = "Male";
        public const string SEX_FEMALE = "Female";
        public const string SEX_OTHER = "Other";

        #endregion

        #region 【Variable】

        /// <summary>
        /// Set to null at the start of each read; the mapping, write and create methods work on
        /// their own local or parameter pm, which hides this field inside them.
        /// </summary>
        PatientModel pm = null;

        #endregion

        #region 【function】

        /// <summary>
        /// Reads slots by fixed position, so the array needs at least 41 entries or an
        /// IndexOutOfRangeException is thrown. Slots 0, 7 and 8 go through long.Parse and throw on
        /// null, empty or non-numeric text; for example "123" in slot 0 gives patient id 123. All
        /// other slots are passed through as strings.
        /// </summary>
        public PatientModel gen_pm_by_StringArray(string[] str_ptinifo)
        {
            PatientModel pm = new PatientModel();
            pm.set_patientId(long.Parse(str_ptinifo[0]));
            pm.set_MRN(str_ptinifo[1]);
            pm.set_firstName(str_ptinifo[2]);
            pm.set_lastName(str_ptinifo[3]);
            pm.set_birthday(str_ptinifo[4]);
            pm.set_date(str_ptinifo[5]);
            pm.set_time(str_ptinifo[6]);
            pm.set_duration(long.Parse(str_ptinifo[7]));
            pm.set_startTime(long.Parse(str_ptinifo[8]));
            pm.set_imagePath(str_ptinifo[9]);
            pm.set_performedBy(str_ptinifo[10]);
            pm.set_measureData(str_ptinifo[11]);
            pm.set_ellipseData(str_ptinifo[12]);
            pm.set_polygonData(str_ptinifo[13]);
            pm.set_pixelSpacing(str_ptinifo[14]);
            pm.set_sex(str_ptinifo[15]);
            pm.set_rowsNum(str_ptinifo[16]);
            pm.set_columnsNum(str_ptinifo[17]);
            pm.set_ssid(str_ptinifo[18]);
            pm.set_frameTime(str_ptinifo[19]);
            pm.set_series(str_ptinifo[20]);
            pm.set_instance(str_ptinifo[21]);
            pm.set_accessionNumber(str_ptinifo[22]);
            pm.set_stationName(str_ptinifo[23]);
            pm.set_referring_physician_name(str_ptinifo[24]);
            pm.set_referring_record(str_ptinifo[25]);
            pm.set_indication(str_ptinifo[26]);
            pm.set_scheduledStationName(str_ptinifo[27]);
            pm.set_study_description(str_ptinifo[28]);
            pm.set_bladderLeftData(str_ptinifo[29]);
            pm.set_bladderRightData(str_ptinifo[30]);
            pm.set_bladderVolumeData(str_ptinifo[31]);
            pm.set_middleName(str_ptinifo[32]);
            pm.set_full_name(str_ptinifo[33]);
            pm.set_study_instance_uid(str_ptinifo[34]);
            pm.set_study_id(str_ptinifo[35]);
            pm.set_specific_character_set(str_ptinifo[36]);
            pm.set_pwInfoPath(str_ptinifo[37]);
            pm.set_MVerticalMeasureData(str_ptinifo[38]);
            pm.set_reviewReEditImagePath(str_ptinifo[39]);
            pm.set_reviewReEditInfoPath(str_ptinifo[40]);

            return pm;
        }

        /// <summary>
        /// Inverse of gen_pm_by_StringArray with the same slot numbers; the three numeric fields
        /// are written with ToString, so a start time of -1 becomes "-1" and parses back to -1.
        /// Adding a field means extending both methods and the array size together.
        /// </summary>
        private string[] gen_StringArray_by_pm(PatientModel pm)
        {
            string[] str_ptinifo = new string[41];
            str_ptinifo[0] = pm.get_patientId().ToString();
            str_ptinifo[1] = pm.get_MRN();
            str_ptinifo[2] = pm.get_firstName();
            str_ptinifo[3] = pm.get_lastName();
            str_ptinifo[4] = pm.get_birthday();
            str_ptinifo[5] = pm.get_date();
            str_ptinifo[6] = pm.get_time();
            str_ptinifo[7] = pm.get_duration().ToString();
            str_ptinifo[8] = pm.get_startTime().ToString();
            str_ptinifo[9] = pm.get_imagePath();
            str_ptinifo[10] = pm.get_performedBy();
            str_ptinifo[11] = pm.get_measureData();
            str_ptinifo[12] = pm.get_ellipseData();
            str_ptinifo[13] = pm.get_polygonData();
            str_ptinifo[14] = pm.get_pixelSpacing();
            str_ptinifo[15] = pm.get_sex();
            str_ptinifo[16] = pm.get_rowsNum();
            str_ptinifo[17] = pm.get_columnsNum();
            str_ptinifo[18] = pm.get_ssid();
            str_ptinifo[19] = pm.get_frameTime();
            str_ptinifo[20] = pm.get_series();
            str_ptinifo[21] = pm.get_instance();
            str_ptinifo[22] = pm.get_accessionNumber();
            str_ptinifo[23] = pm.get_stationName();
            str_ptinifo[24] = pm.get_referring_physician_name();
            str_ptinifo[25] = pm.get_referring_record();
            str_ptinifo[26] = pm.get_indication();
            str_ptinifo[27] = pm.get_scheduledStationName();
            str_ptinifo[28] = pm.get_study_description();
            str_ptinifo[29] = pm.get_bladderLeftData();
            str_ptinifo[30] = pm.get_bladderRightData();
            str_ptinifo[31] = pm.get_bladderVolumeData();
            str_ptinifo[32] = pm.get_middleName();
            str_ptinifo[33] = pm.get_full_name();
            str_ptinifo[34] = pm.get_study_instance_uid();
            str_ptinifo[35] = pm.get_study_id();
            str_ptinifo[36] = pm.get_specific_character_set();
            str_ptinifo[37] = pm.get_pwInfoPath();
            str_ptinifo[38] = pm.get_MVerticalMeasureData();
            str_ptinifo[39] = pm.get_reviewReEditImagePath();
            str_ptinifo[40] = pm.get_reviewReEditInfoPath();
            return str_ptinifo;
        }

        /// <summary>
        /// Same decoding as getPatientInfo, but asks the native side with request code 609 and an
        /// offset instead of an id; returns null when the native call reports no entries.
        /// </summary>
        public unsafe PatientModel getPatientInfoByOffset(int offset)
        {

            pm = null;
            int pos = 0;
            int len = 0;
            string[] patientInfo = null;
            
            // The native call fills pos with the entry count; the loop below reads pointers from
            // stringArr[pos] up to stringArr[2*pos-1], so with pos = 41 it reads slots 41 to 81 of
            // the returned pointer array.
            char** stringArr = LibManager.libDalvovikGetStrArray(
                    609, offset,
                    ref pos, ref len);

            // A zero or negative count leaves patientInfo null, which leads to the null return
            // below.
            if (pos > 0)
            {
                patientInfo = new string[pos];
                for (int i = 0; i < pos; i++)
                {
                    // Decodes each entry as UTF-8, the same as getPatientInfo.
                    byte* ptr = (byte*)stringArr[pos + i];
                    var length = 0;
                    // Walks to the first zero byte: for the bytes 'A','B',0 the length ends at 2
                    // and ptr - length points back at 'A', so the entry decodes to "AB".
                    while (*ptr != '\0') { ptr++; length++; }
                    patientInfo[i] = System.Text.Encoding.UTF8.GetString(ptr - length, length);
                }
            }

            if (patientInfo == null)
            {
                return null;
            }
            else
            {
                return gen_pm_by_StringArray(patientInfo);
            }


        }

        /// <summary>
        /// Looks up one patient by id with request code 604; returns null when the native side
        /// reports no entries, otherwise maps the decoded strings by slot number into a new
        /// PatientModel.
        /// </summary>
        public unsafe PatientModel getPatientInfo(long id)
        {

            pm = null;
            int pos = 0;
            int len = 0;
            string[] patientInfo = null;

            // The id is narrowed to int here, so an id outside the int range is not passed
            // unchanged.
            char** stringArr = LibManager.libDalvovikGetStrArray(
                    604, (int)(id),
                    ref pos, ref len);

            if (pos > 0)
            {
                patientInfo = new string[pos];
                for (int i = 0; i < pos; i++)
                {
                    
                    byte* ptr = (byte*)stringArr[pos + i];
                    var length = 0;
                    while(*ptr != '\0') { ptr++; length++; } //get length of C char *

                   patientInfo[i] = System.Text.Encoding.UTF8.GetString(ptr - length, length);
                }
            }

            if (patientInfo == null)
            {
                return null;
            }
            else
            {
                return gen_pm_by_StringArray(patientInfo);
            }


        }

        /// <summary>
        /// Copies up to 2048 UTF-16 code units (4096 bytes) in machine byte order, rescanning from
        /// the start after each unit and stopping once a zero byte turns up past position 0; the
        /// bytes before it are decoded as UTF-8. Example: units holding 'H','i' then 0,0 give a
        /// length of 2 and the string "Hi". A zero first byte, or no zero within 4096 bytes, gives
        /// an empty string.
        /// </summary>
        private unsafe string GetStringFromDll(char* ptrChar)
        {
            int maxCharLength = 1024 * 2;
            int byteStringLength = maxCharLength * 2;

            byte[] byteStringSrc = new byte[byteStringLength];
            int sourceValidByteLength = 0;
            for (int i = 0; i < maxCharLength; i++)
            {
                byte[] bytemidvalue = System.BitConverter.GetBytes(ptrChar[i]);
                byteStringSrc[i * 2] = bytemidvalue[0];
                byteStringSrc[i * 2 + 1] = bytemidvalue[1];

                for (int j = 1; j <= i * 2 + 1; j++)
                {
                    if (byteStringSrc[j - 1] == 0)
                    {
                        sourceValidByteLength = j - 1;
                        break;
                    }
                    if (byteStringSrc[j] == 0)
                    {
                        sourceValidByteLength = j;
                        break;
                    }
                }
                if (sourceValidByteLength > 0)
                {
                    break;
                }
            }


            byte[] newbyteString = new byte[sourceValidByteLength];
            Array.Copy(byteStringSrc, newbyteString, sourceValidByteLength);
            return Encoding.UTF8.GetString(newbyteString);
        }

        /// <summary>
        /// Serializes the model into the 41-slot array and hands it to the native side with request
        /// code 606.
        /// </summary>
        public void addPatientInfo(PatientModel pm)
        {
            string[] str_ptinifo = gen_StringArray_by_pm(pm);
            bool dalvovikCheck = false;

            LibManager.libDalvovikSetStrArray(
                    606, str_ptinifo,
                    str_ptinifo.Length, ref dalvovikCheck);
        }

        /// <summary>
        /// Sends the serialized model with request code 605 and returns the flag the native call
        /// writes through ref; that flag stays false if the call does not set it.
        /// </summary>
        public bool updatePatientInfo(long id, PatientModel pm)
        {
            bool dalvovikCheck = false;
            string[] str_ptinifo = gen_StringArray_by_pm(pm);

            LibManager.libDalvovikSetStrArray(
                    605, str_ptinifo,
                    str_ptinifo.Length, ref dalvovikCheck);
            return dalvovikCheck;
        }

        /// <summary>
        /// Builds a placeholder patient from an id: the MRN is the id padded to seven digits, the
        /// last name comes from the quick_id resource, sex is SEX_MALE, instance is "1" and start
        /// time is -1. The patient is stored through addPatientInfo and then becomes
        /// DeviceConnActivity.curPM.
        /// </summary>
        public void createCurrentPatient(long patientId)
        {

            PatientModel pm = new PatientModel();
            pm.set_patientId(patientId);

            // Zero-pads to at least seven digits under a fixed en-US culture: id 42 gives
            // "0000042", while 12345678 stays "12345678".
            string MRN = String.Format(new System.Globalization.CultureInfo("en-US"), "{0:0000000}", patientId);
            pm.set_MRN(MRN);

            pm.set_lastName(Ultrasound.Properties.Resources.quick_id);

            pm.set_sex(PatientInfo.SEX_MALE);
            pm.set_instance("1");

            // One clock read feeds both the date and the time, so the two describe the same
            // instant.
            long currentMillis = Ultrasound.Tools.AndroidSystem.currentTimeMillis();
            string date = Ultrasound.Tools.AndroidSystem.currentTimeMillisToMMddyyyy(currentMillis);
            string time = Ultrasound.Tools.AndroidSystem.currentTimeMillisToHHmmss(currentMillis);

            pm.set_date(date);
            pm.set_time(time);
            pm.set_startTime(-1);

            //Inserts the new patient info into the database
            addPatientInfo(pm);

            // curPM refers to the same object that was just serialized; later changes to it are
            // not in the array that addPatientInfo already sent.
            DeviceConnActivity.curPM = pm;
        }

        #endregion

    }
}
