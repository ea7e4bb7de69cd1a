/*
 * One setting record built by PreSettings.Init from a six-column text row, with five mode flags
 * and a parent index linking it to a child list.
 */
namespace Ultrasound.Model
{
    public class SetInfo
    {
        public int settingId;
        public int partId;
        public int groupId;
        public string Name_title = "", Name_icon_file = "";
        public int probeId = 47;
        public int parentIdIndex = -1;

        /// <summary>
        /// All five flags start true; Init clears flags 1 to 4 for four part IDs.
        /// </summary>
        public bool[] modeAllow = { true, true, true, true, true };

        public SetInfo() { }

        public SetInfo(string title, string file)
        {
            this.Name_title = title;
            this.Name_icon_file = file;
        }
    }
}
