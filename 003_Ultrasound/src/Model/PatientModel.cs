/*
 * Holds one patient's exam record and turns it into per-frame rows of 27 text columns. Patient and
 * study details are single strings set through the constructor or the get_/set_ pairs. Per-image
 * values are kept as comma-joined lists that the add methods grow one entry at a time.
 * ConvertToStringArray splits those lists and emits one row per _ssid entry, repeating the
 * single-valued fields in every row. Entry i of each list it reads must therefore belong to the
 * same image.
 */
using System;
using Ultrasound.Tools;

namespace Ultrasound.Model
{
    public class PatientModel
    {
        /// <summary>
        /// Kept only for get_patientId/set_patientId; no ConvertToStringArray column reads it.
        /// </summary>
        private long _patientId;
        private String _MRN = "";
        private String _MRN_QRCode = "";
        private String _firstName = "";
        private String _lastName = "";
        /// <summary>
        /// Not a constructor parameter, so column 21 stays empty unless set_middleName runs; the
        /// same holds for _full_name and column 22.
        /// </summary>
        private String _middleName = "";
        private String _birthday = "";
        private String _performedBy = "";
        private String _date = "";

        /// <summary>
        /// Comma-joined list of per-image times; ConvertToStringArray reads only its first entry
        /// and expects three colon-separated parts in it.
        /// </summary>
        private String _time = "";
        /// <summary>
        /// Like _time, the image path, measurement, spacing, row, column and ssid fields here are
        /// comma-joined lists grown by their add methods; _sex is a single value.
        /// </summary>
        private String _imagePath = "";
        private String _measureData = "";
        private String _ellipseData = "";
        private String _polygonData = "";
        /// <summary>
        /// Each entry must hold two values joined by '_'; ConvertToStringArray rewrites entry i for
        /// column 8 as the two values joined by a backslash, e.g. 0.2_0.3 becomes 0.2\0.3.
        /// </summary>
        private String _pixelSpacing = "";
        private String _sex = "";
        private String _rowsNum = "";
        private String _columnsNum = "";
        /// <summary>
        /// The number of comma-separated entries here sets how many rows ConvertToStringArray
        /// returns; an empty string still counts as one entry, because Split returns one empty
        /// piece.
        /// </summary>
        private String _ssid = "";

        private String _frameTime = "";

        private String _series = "";
        private String _instance = "";
        /// <summary>
        /// Only the last comma-separated entry reaches the rows, in column 12 of every row: A1,A2
        /// gives A2.
        /// </summary>
        private String _accessionNumber = "";
        private String _accessionNumber_QRCode = "";
        private String _stationName = "";
        private String _institutionName = "";
        /// <summary>
        /// Also outside the constructor; it feeds column 18.
        /// </summary>
        private String _scheduledStationName = "";
		private String _referring_physician_name = "";
        private String _referring_record = "";
        private String _indication = "";
        private String _study_description = "";
        private String _full_name = "";
        /// <summary>
        /// These three study fields are set only through their setters and feed columns 23 to 25.
        /// </summary>
        private String _study_instance_uid = "";
        private String _study_id = "";
        private String _specific_character_set = "";

        /// <summary>
        /// _startTime is formatted into columns 4 and 5 by AndroidSystem.currentTimeMillisFormat;
        /// _duration is only stored and returned.
        /// </summary>
        private long _startTime;
        private long _duration;
        /// <summary>
        /// The bladder, vertical-measure and PW-info fields are comma-joined lists like
        /// _measureData; none of them lands in a ConvertToStringArray column.
        /// </summary>
        private String _bladderLeftData = "";
        private String _bladderRightData = "";
        private String _bladderVolumeData = "";
		private String _MVerticalMeasureData = "";
        private String _pwInfoPath = "";

        /// <summary>
        /// Two more comma-joined lists, grown by addReviewReEditImage and addReviewReEditInfo.
        /// </summary>
        private string _reviewReEditImagePath = "";
        private string _reviewReEditInfoPath = "";

		public PatientModel() { }
        /// <summary>
        /// Sets thirteen fields; every other string keeps its empty default and the longs stay 0
        /// until their setters or add methods run. The parameters share the field names, so this.
        /// is what selects the field.
        /// </summary>
        public PatientModel(String _MRN, String _firstName, String _lastName, String _birthday, String _performedBy, String _sex, String _instance, String _stationName, String _referring_physician_name, String _referring_record, String _indication, String _study_description, String _institutionName)
        {
            this._MRN = _MRN;
            this._firstName = _firstName;
            this._lastName = _lastName;
            this._birthday = _birthday;
            this._performedBy = _performedBy;
            this._sex = _sex;
            this._instance = _instance;
            this._stationName = _stationName;

            this._referring_physician_name = _referring_physician_name;
            this._referring_record = _referring_record;
            this._indication = _indication;
            this._study_description = _study_description;
            this._institutionName = _institutionName;
        }
        /// <summary>
        /// The get_/set_ pairs read or replace a field whole; for a list field the setter replaces
        /// the entire comma-joined list, discarding entries built by the add methods.
        /// </summary>
        public long get_patientId()
        {
            return _patientId;
        }
        public void set_patientId(long _patientId)
        {
            this._patientId = _patientId;
        }

        public String get_MRN()
        {
            return _MRN;
        }
        public void set_MRN(String _MRN)
        {
            this._MRN = _MRN;
        }

        /// <summary>
        /// _MRN_QRCode and _accessionNumber_QRCode are only stored and returned; no
        /// ConvertToStringArray column uses them.
        /// </summary>
        public String get_MRNQRCode()
        {
            return _MRN_QRCode;
        }
        public void set_MRNQRCode(String _MRN_QRCode)
        {
            this._MRN_QRCode = _MRN_QRCode;
        }

        public String get_firstName()
        {
            return _firstName;
        }
        public void set_firstName(String _firstName)
        {
            this._firstName = _firstName;
        }

        public String get_lastName()
        {
            return _lastName;
        }
        public void set_lastName(String _lastName)
        {
            this._lastName = _lastName;
        }

        public String get_middleName()
        {
            return _middleName;
        }
        public void set_middleName(String _middleName)
        {
            this._middleName = _middleName;
        }

        public String get_birthday()
        {
            return _birthday;
        }
        public void set_birthday(String _birthday)
        {
            this._birthday = _birthday;
        }

        public String get_performedBy()
        {
            return _performedBy;
        }
        public void set_performedBy(String _performedBy)
        {
            this._performedBy = _performedBy;
        }

        public String get_sex()
        {
            return _sex;
        }
        public void set_sex(String _sex)
        {
            this._sex = _sex;
        }

        public String get_instance()
        {
            return _instance;
        }
        public void set_instance(String _instance)
        {
            this._instance = _instance;
        }

        public String get_stationName()
        {
            return _stationName;
        }
        public void set_stationName(String _stationName)
        {
            this._stationName = _stationName;
        }

        public String get_institutionName()
        {
            return _institutionName;
        }
        public void set_institutionName(String _institutionName)
        {
            this._institutionName = _institutionName;
        }

        public String get_scheduledStationName()
        {
            return _scheduledStationName;
        }
        public void set_scheduledStationName(String _scheduledStationName)
        {
            this._scheduledStationName = _scheduledStationName;
        }

		public String get_referring_physician_name()
        {
            return _referring_physician_name;
        }
        public void set_referring_physician_name(String _referring_physician_name)
        {
            this._referring_physician_name = _referring_physician_name;
        }

		public String get_referring_record()
        {
            return _referring_record;
        }
        public void set_referring_record(String _referring_record)
        {
            this._referring_record = _referring_record;
        }

		public String get_indication()
        {
            return _indication;
        }
        public void set_indication(String _indication)
        {
            this._indication = _indication;
        }
        
		public String get_study_description()
        {
            return _study_description;
        }
        public void set_study_description(String _study_description)
        {
            this._study_description = _study_description;
        }

		public String get_full_name()
        {
            return _full_name;
        }
        public void set_full_name(String _full_name)
        {
            this._full_name = _full_name;
        }

		public String get_study_instance_uid()
        {
            return _study_instance_uid;
        }
        public void set_study_instance_uid(String _study_instance_uid)
        {
            this._study_instance_uid = _study_instance_uid;
        }

		public String get_study_id()
        {
            return _study_id;
        }
        public void set_study_id(String _study_id)
        {
            this._study_id = _study_id;
        }

		public String get_specific_character_set()
        {
            return _specific_character_set;
        }
        public void set_specific_character_set(String _specific_character_set)
        {
            this._specific_character_set = _specific_character_set;
        }

        /// <summary>
        /// Returns the raw comma-joined list, not a single entry; the other list getters behave the
        /// same way.
        /// </summary>
        public String get_time()
        {
            return _time;
        }
        public void set_time(String _time)
        {
            this._time = _time;
        }

        public String get_date()
        {
            return _date;
        }
        public void set_date(String _date)
        {
            this._date = _date;
        }

        public String get_imagePath()
        {
            return _imagePath;
        }
        public void set_imagePath(String _imagePath)
        {
            this._imagePath = _imagePath;
        }

        public String get_measureData()
        {
            return _measureData;
        }
        public void set_measureData(String _measureData)
        {
            this._measureData = _measureData;
        }

        public String get_ellipseData()
        {
            return _ellipseData;
        }
        public void set_ellipseData(String _ellipseData)
        {
            this._ellipseData = _ellipseData;
        }

        public String get_polygonData()
        {
            return _polygonData;
        }
        public void set_polygonData(String _polygonData)
        {
            this._polygonData = _polygonData;
        }

        public String get_pixelSpacing()
        {
            return _pixelSpacing;
        }
        public void set_pixelSpacing(String _pixelSpacing)
        {
            this._pixelSpacing = _pixelSpacing;
        }

        public String get_rowsNum()
        {
            return _rowsNum;
        }
        public void set_rowsNum(String _rowsNum)
        {
            this._rowsNum = _rowsNum;
        }

        public String get_columnsNum()
        {
            return _columnsNum;
        }
        public void set_columnsNum(String _columnsNum)
        {
            this._columnsNum = _columnsNum;
        }

        public String get_ssid()
        {
            return _ssid;
        }
        public void set_ssid(String _ssid)
        {
            this._ssid = _ssid;
        }

        public String get_frameTime()
        {
            return _frameTime;
        }
        public void set_frameTime(String _frameTime)
        {
            this._frameTime = _frameTime;
        }

        public String get_series()
        {
            return _series;
        }
        public void set_series(String _series)
        {
            this._series = _series;
        }

        public String get_accessionNumber()
        {
            return _accessionNumber;
        }
        public void set_accessionNumber(String _accessionNumber)
        {
            this._accessionNumber = _accessionNumber;
        }

        public String get_accessionNumberQRCode()
        {
            return _accessionNumber_QRCode;
        }
        public void set_accessionNumberQRCode(String _accessionNumber_QRCode)
        {
            this._accessionNumber_QRCode = _accessionNumber_QRCode;
        }

        public long get_startTime()
        {
            return _startTime;
        }
        public void set_startTime(long _startTime)
        {
            this._startTime = _startTime;
        }

        public long get_duration()
        {
            return _duration;
        }
        public void set_duration(long _duration)
        {
            this._duration = _duration;
        }

        public String get_bladderLeftData()
        {
            return _bladderLeftData;
        }
        public void set_bladderLeftData(String _bladderLeftData)
        {
            this._bladderLeftData = _bladderLeftData;
        }

        public String get_bladderRightData()
        {
            return _bladderRightData;
        }
        public void set_bladderRightData(String _bladderRightData)
        {
            this._bladderRightData = _bladderRightData;
        }

        public String get_bladderVolumeData()
        {
            return _bladderVolumeData;
        }
        public void set_bladderVolumeData(String _bladderVolumeData)
        {
            this._bladderVolumeData = _bladderVolumeData;
        }

		public String get_MVerticalMeasureData()
        {
            return _MVerticalMeasureData;
        }
        public void set_MVerticalMeasureData(String _MVerticalMeasureData)
        {
            this._MVerticalMeasureData = _MVerticalMeasureData;
        }

        public String get_pwInfoPath()
        {
            return _pwInfoPath;
        }
        public void set_pwInfoPath(String _pwInfoPath)
        {
            this._pwInfoPath = _pwInfoPath;
        }

        public string get_reviewReEditImagePath()
        {
            return _reviewReEditImagePath;
        }
        public void set_reviewReEditImagePath(string _reviewReEditImagePath)
        {
            this._reviewReEditImagePath = _reviewReEditImagePath;
        }

        public string get_reviewReEditInfoPath()
        {
            return _reviewReEditInfoPath;
        }
        public void set_reviewReEditInfoPath(string _reviewReEditInfoPath)
        {
            this._reviewReEditInfoPath = _reviewReEditInfoPath;
        }

        /// <summary>
        /// Each add method appends one entry: on an empty list the value becomes the whole string,
        /// otherwise it follows a comma, so adding a.bmp then b.bmp gives a.bmp,b.bmp. A value that
        /// contains a comma becomes two entries when split back. Adding an empty string to an empty
        /// list leaves it empty, so the next value becomes entry 0.
        /// </summary>
        public void addImage(String path)
        {
            this._imagePath = this._imagePath.Length > 0 ? this._imagePath + "," + path : path;
        }

        /// <summary>
        /// Only the first entry added here is read by ConvertToStringArray.
        /// </summary>
        public void addImageTime(String time)
        {
            this._time = this._time.Length > 0 ? this._time + "," + time : time;
        }

        public void addImageDate(String date)
        {
            this._date = this._date.Length > 0 ? this._date + "," + date : date;
        }

        public void addMeasureData(String measureData)
        {
            this._measureData = this._measureData.Length > 0 ? this._measureData + "," + measureData : measureData;
        }

        public void addEllipseData(String ellipseData)
        {
            this._ellipseData = this._ellipseData.Length > 0 ? this._ellipseData + "," + ellipseData : ellipseData;
        }

        public void addPolygonData(String polygonData)
        {
            this._polygonData = this._polygonData.Length > 0 ? this._polygonData + "," + polygonData : polygonData;
        }

        /// <summary>
        /// Pass values in the a_b form that ConvertToStringArray splits on '_'.
        /// </summary>
        public void addPixelSpacing(String pixelSpacing)
        {
            this._pixelSpacing = this._pixelSpacing.Length > 0 ? this._pixelSpacing + "," + pixelSpacing : pixelSpacing;
        }

        public void addRowsNum(String rowsNum)
        {
            this._rowsNum = this._rowsNum.Length > 0 ? this._rowsNum + "," + rowsNum : rowsNum;
        }

        public void addColumnsNum(String columnsNum)
        {
            this._columnsNum = this._columnsNum.Length > 0 ? this._columnsNum + "," + columnsNum : columnsNum;
        }

        /// <summary>
        /// Each call here adds one row to ConvertToStringArray's result.
        /// </summary>
        public void addSSID(String ssid)
        {
            this._ssid = this._ssid.Length > 0 ? this._ssid + "," + ssid : ssid;
        }

        /// <summary>
        /// Entry i lands in column 9 of row i.
        /// </summary>
        public void addFrameTime(String frameTime)
        {
            this._frameTime = this._frameTime.Length > 0 ? this._frameTime + "," + frameTime : frameTime;
        }

        /// <summary>
        /// Entry i lands in column 10 of row i.
        /// </summary>
        public void addSeries(String series)
        {
            this._series = this._series.Length > 0 ? this._series + "," + series : series;
        }

        /// <summary>
        /// The list keeps growing, yet only its last entry ends up in the rows.
        /// </summary>
        public void addAccessionNumber(String accessionNumber)
        {
            this._accessionNumber = this._accessionNumber.Length > 0 ? this._accessionNumber + "," + accessionNumber : accessionNumber;
        }

        public void addBladderLeftData(String bladderLeftData)
        {
            this._bladderLeftData = this._bladderLeftData.Length > 0 ? this._bladderLeftData + "," + bladderLeftData : bladderLeftData;
        }

        public void addBladderRightData(String bladderRightData)
        {
            this._bladderRightData = this._bladderRightData.Length > 0 ? this._bladderRightData + "," + bladderRightData : bladderRightData;
        }

        public void addBladderVolumeData(String bladderVolumeData)
        {
            this._bladderVolumeData = this._bladderVolumeData.Length > 0 ? this._bladderVolumeData + "," + bladderVolumeData : bladderVolumeData;
        }

		public void addMVerticalMeasureData(String MVerticalMeasureData)
        {
            this._MVerticalMeasureData = this._MVerticalMeasureData.Length > 0 ? this._MVerticalMeasureData + "," + MVerticalMeasureData : MVerticalMeasureData;
        }

        public void addPWInfo(String path)
        {
            this._pwInfoPath = this._pwInfoPath.Length > 0 ? this._pwInfoPath + "," + path : path;
        }

        public void addReviewReEditImage(String path)
        {
            this._reviewReEditImagePath = this._reviewReEditImagePath.Length > 0 ? this._reviewReEditImagePath + "," + path : path;
        }

        public void addReviewReEditInfo(String path)
        {
            this._reviewReEditInfoPath = this._reviewReEditInfoPath.Length > 0 ? this._reviewReEditInfoPath + "," + path : path;
        }

        /// <summary>
        /// Builds a jagged array of frameCount rows by 27 columns. Columns 7 to 10 take entry i of
        /// _ssid, _pixelSpacing, _frameTime and _series, so the last three lists need at least as
        /// many entries as _ssid or the indexing throws. Column 11 is the one-based row number, and
        /// every other column holds the same value in every row.
        /// </summary>
        public String[][] ConvertToStringArray()
        {
            // Split(',') on an empty field yields one empty entry rather than none, so each of
            // these arrays has length at least 1.
            String[] temp1 = _pixelSpacing.Split(',');
            String[] temp2 = _time.Split(',');
            String[] temp3 = _date.Split(',');
            String[] temp4 = _ssid.Split(',');
            String[] temp5 = _frameTime.Split(',');
            String[] temp6 = _series.Split(',');
            String[] temp7 = _accessionNumber.Split(',');
            String[] temp8 = _pwInfoPath.Split(',');


            // The row count comes from the ssid list alone: _ssid 7,8,9 gives three rows.
            int frameCount = temp4.Length;
            // Column count; the assignments below fill indices 0 through 26, leaving none null.
            int patientInfoCount = 27;
            String[][] file = new String[frameCount][];

            for (int i = 0; i < frameCount; i++)
            {
                // A fresh array per row, so the rows share string values but not arrays.
                String[] info = new String[patientInfoCount];
                info[0] = _MRN;
                info[1] = _firstName;
                info[2] = _lastName;
                info[3] = _birthday;
                // Columns 4 and 5 come from _startTime, not from the per-image time and date
                // lists, so they are equal in every row.
                info[4] = AndroidSystem.currentTimeMillisFormat(_startTime, "HHmmss");
                info[5] = AndroidSystem.currentTimeMillisFormat(_startTime, "yyyyMMdd");
                // Only the first character of sex is kept; an empty _sex gives an empty column.
                info[6] = _sex.Length > 0 ? _sex.Substring(0, 1) : "";
                info[7] = temp4[i];
                // Needs at least two '_'-separated parts; anything after the second is dropped.
                String[] pixelTemp = temp1[i].Split('_');
                info[8] = pixelTemp[0] + "\\" + pixelTemp[1];
                info[9] = temp5[i];
                info[10] = temp6[i];
                // One-based: row 0 gets 1, row 2 gets 3.
                info[11] = (i + 1).ToString();

                // With an empty accession list this is the empty string.
                info[12] = temp7[temp7.Length - 1];
                info[13] = _stationName;
                // Only the first time entry is used: 10:05:30,10:06:00 gives 100530 in every row.
                // Fewer than three colon parts throws; extra parts are dropped.
                String[] hh_mm_ss = temp2[0].Split(':');
                info[14] = hh_mm_ss[0] + hh_mm_ss[1] + hh_mm_ss[2];
                info[15] = _referring_physician_name;
                info[16] = _referring_record;
                info[17] = _indication;
                info[18] = _scheduledStationName;
                info[19] = _study_description;
                info[20] = _performedBy;
                info[21] = _middleName;
                info[22] = _full_name;
                info[23] = _study_instance_uid;
                info[24] = _study_id;
                info[25] = _specific_character_set;
                info[26] = _institutionName;
                file[i] = info;
            }
            return file;
        }
    }
}
