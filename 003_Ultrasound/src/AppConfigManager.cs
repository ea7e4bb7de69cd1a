/*
 * Holds the app's DICOM connection settings in one shared, lazily created instance. Init reads the
 * last-used connection values and the history lists from the user settings XML. The last-used
 * values come in two sets, the second read from keys that contain send_dicom. Each history list is
 * stored as a single comma-separated string. Write does the reverse for a list, joining it with
 * commas and storing it under a given tag. Init must run before these fields are read; until then
 * the last-used strings are null and the lists are empty.
 */
using System.Collections.Generic;
using Ultrasound.Tools;

namespace Ultrasound
{
    public class AppConfigManager
    {
        private static AppConfigManager _instance;
        /// <summary>
        /// The instance is created on the first read and has no constructor logic, so nothing is
        /// loaded until a caller runs Init.
        /// </summary>
        public static AppConfigManager Instance
        {
            get
            {
                if(_instance == null)
                    _instance = new AppConfigManager();
                return _instance; 
            }
        }

        /// <summary>
        /// Starts false, and nothing in this class changes it.
        /// </summary>
        public bool IsConected = false;
        /// <summary>
        /// Last-used values, each read by Init from its matching key ending in _last.
        /// </summary>
        public string ServerNameLast;
        public string RemoteAeTitleLast;
        public string LocalAeTitleLast;
        public string IPLast;
        public string PortLast;
        public string StationNameLast;
        public string InstitutionLast;

        /// <summary>
        /// The second set of last-used values, read from the send_dicom keys so that it can differ
        /// from the first set.
        /// </summary>
        public string ServerNameSendDicomLast;
        public string RemoteAeTitleSendDicomLast;
        public string LocalAeTitleSendDicomLast;
        public string IPSendDicomLast;
        public string PortSendDicomLast;
        public string StationNameSendDicomLast;
        public string InstitutionSendDicomLast;

        /// <summary>
        /// History lists, one entry for each comma-separated item under the matching key. Init
        /// appends to them without clearing, so calling it twice duplicates every entry.
        /// </summary>
        public List<string> ServerNameList = new List<string>();
        public List<string> RemoteAeTitleList = new List<string>();
        public List<string> LocalAeTitleList = new List<string>();
        public List<string> IPList = new List<string>();
        public List<string> PortList = new List<string>();
        public List<string> StationNameList = new List<string>();
        public List<string> InstitutionList = new List<string>();

        /// <summary>
        /// Nothing in this class fills this list.
        /// </summary>
        public List<Patient> PatientList = new List<Patient>();

        /// <summary>
        /// Each ReadXML call passes the same user settings path and defaults to an empty string, so
        /// a missing key leaves that field empty.
        /// </summary>
        public void Init()
        {
            ServerNameLast = SharedPreferences.prefs.ReadXML("server_name_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            RemoteAeTitleLast = SharedPreferences.prefs.ReadXML("remote_ae_title_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            LocalAeTitleLast = SharedPreferences.prefs.ReadXML("local_ae_title_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            IPLast = SharedPreferences.prefs.ReadXML("ip_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            PortLast = SharedPreferences.prefs.ReadXML("port_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            StationNameLast = SharedPreferences.prefs.ReadXML("station_name_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            InstitutionLast = SharedPreferences.prefs.ReadXML("institution_name_last", "", SharedPreferences.prefs.GetUserSetXmlPath());

            ServerNameSendDicomLast = SharedPreferences.prefs.ReadXML("server_name_send_dicom_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            RemoteAeTitleSendDicomLast = SharedPreferences.prefs.ReadXML("remote_ae_title_send_dicom_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            LocalAeTitleSendDicomLast = SharedPreferences.prefs.ReadXML("local_ae_title_send_dicom_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            IPSendDicomLast = SharedPreferences.prefs.ReadXML("ip_send_dicom_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            PortSendDicomLast = SharedPreferences.prefs.ReadXML("port_send_dicom_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            StationNameSendDicomLast = SharedPreferences.prefs.ReadXML("station_name_send_dicom_last", "", SharedPreferences.prefs.GetUserSetXmlPath());
            InstitutionSendDicomLast = SharedPreferences.prefs.ReadXML("institution_name_send_dicom_last", "", SharedPreferences.prefs.GetUserSetXmlPath());

            string list = SharedPreferences.prefs.ReadXML("server_name", "", SharedPreferences.prefs.GetUserSetXmlPath());
            // The empty case is skipped because Split on an empty string would yield one empty
            // entry. For example, "PACS1,PACS2" adds two entries, and "a,,b" adds three entries,
            // the middle one empty.
            if (list != "")
            {
                string[] str = list.Split(',');
                for (int i = 0; i < str.Length; i++)
                {
                    ServerNameList.Add(str[i]);
                }
            }

            // Every list below follows the same parse-and-append pattern, each under its own key.
            list = SharedPreferences.prefs.ReadXML("remote_ae_title", "", SharedPreferences.prefs.GetUserSetXmlPath());
            if (list != "")
            {
                string[] str = list.Split(',');
                for (int i = 0; i < str.Length; i++)
                {
                    RemoteAeTitleList.Add(str[i]);
                }
            }

            list = SharedPreferences.prefs.ReadXML("local_ae_title", "", SharedPreferences.prefs.GetUserSetXmlPath());
            if (list != "")
            {
                string[] str = list.Split(',');
                for (int i = 0; i < str.Length; i++)
                {
                    LocalAeTitleList.Add(str[i]);
                }
            }

            list = SharedPreferences.prefs.ReadXML("ip", "", SharedPreferences.prefs.GetUserSetXmlPath());
            if (list != "")
            {
                string[] str = list.Split(',');
                for (int i = 0; i < str.Length; i++)
                {
                    IPList.Add(str[i]);
                }
            }

            list = SharedPreferences.prefs.ReadXML("port", "", SharedPreferences.prefs.GetUserSetXmlPath());
            if (list != "")
            {
                string[] str = list.Split(',');
                for (int i = 0; i < str.Length; i++)
                {
                    PortList.Add(str[i]);
                }
            }

            list = SharedPreferences.prefs.ReadXML("station_name", "", SharedPreferences.prefs.GetUserSetXmlPath());
            if (list != "")
            {
                string[] str = list.Split(',');
                for (int i = 0; i < str.Length; i++)
                {
                    StationNameList.Add(str[i]);
                }
            }

            // The history comes from institution_name, while the last-used value above comes from
            // institution_name_last.
            list = SharedPreferences.prefs.ReadXML("institution_name", "", SharedPreferences.prefs.GetUserSetXmlPath());
            if (list != "")
            {
                string[] str = list.Split(',');
                for (int i = 0; i < str.Length; i++)
                {
                    InstitutionList.Add(str[i]);
                }
            }
        }

        /// <summary>
        /// Builds the string that Init parses. For ["A","B","C"], step 0 gives "A", step 1 gives
        /// "A,B" and step 2 gives "A,B,C". An empty list writes an empty string, which Init reads
        /// back as no entries. An entry that contains a comma is read back by the next Init as
        /// several entries.
        /// </summary>
        public void Write(string tag, List<string> list)
        {
            string str = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0)
                {
                    str = str + ",";
                }

                str = str + list[i];
            }
            SharedPreferences.prefs.WriteXML(tag, str, SharedPreferences.prefs.GetUserSetXmlPath());
        }
    }
}
