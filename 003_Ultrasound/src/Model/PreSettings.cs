/*
 * Loads setting records from a flat text table and scan values from a float table. Init reads the
 * text table six columns per record and sorts the records by their sixth column. Status 2 records
 * and records of other statuses go to a top-level list, while each status 1 record goes into the
 * child list of the nearest status 2 record before it. DB_SettingsParas fills the shared
 * SettingParas instance from a float array in a fixed order, and the getters expose both lists and
 * that instance.
 */
using System.Collections.Generic;
using Ultrasound.Tools;

namespace Ultrasound.Model
{
    public class PreSettings
    {
        private const int COLUMN_COUMT_PART = 6;
        /// <summary>
        /// Top-level records in data order; after Init its length equals settingInfoCount.
        /// </summary>
        private SetInfo[] infolist = null;
        /// <summary>
        /// One child array per status 2 record, indexed by that record's parentIdIndex.
        /// </summary>
        private SetInfo[][] childInfoList = null;
        public SettingParas paras;

		private int settingInfoCount;
        private int[] childSettingInfoCount;

        public PreSettings()
        {
            paras = new SettingParas();
        }

        /// <summary>
        /// Makes three passes over the same rows: it counts status 2 records, counts the children
        /// under each, then creates and places each SetInfo. Every status 1 record must follow some
        /// status 2 record, or its parent index would be -1. Trace for statuses 0,2,1,1,2,1: two
        /// parents with child counts 2 and 1 give an infolist of 6-3=3 holding rows 0, 1 and 4,
        /// where row 1 is parent 0 and row 4 is parent 1. Rows 2 and 3 fill child list 0 and row 5
        /// fills child list 1.
        /// </summary>
        public void Init(int probeId, string[] data, SharedPreferences preferences, int[] groupID)
        {
            // Integer division, so trailing entries that do not make a full six-column record are
            // ignored.
            int nSetInfoNum = data.Length / COLUMN_COUMT_PART;

            settingInfoCount = 0;

            // 统计 depth status 为 2 的记录
            int nDepthNum = 0;
            for (int i = 0; i < nSetInfoNum; i++)
            {
                if (int.Parse(data[COLUMN_COUMT_PART * i + 5]) == 2)
                {
                    nDepthNum++;
                }
            }

            // 根据 depth status 为 2 的记录 创建父类info
            childSettingInfoCount = new int[nDepthNum];

            // 统计子类 info
            int DepthStatusSoFar = -1;
            for (int i = 0; i < nSetInfoNum; i++)
            {
                if (int.Parse(data[COLUMN_COUMT_PART * i + 5]) == 2)
                {
                    DepthStatusSoFar++;
                }
                else if (int.Parse(data[COLUMN_COUMT_PART * i + 5]) == 1)
                {
                    childSettingInfoCount[DepthStatusSoFar]++;
                }
            }

            // 根据统计子类array的具体内容 分配heap内容用于接收
            childInfoList = new SetInfo[nDepthNum][];
            int newCountAll = nSetInfoNum;
            for (int i = 0; i < nDepthNum; i++)
            {
                newCountAll -= childSettingInfoCount[i];
                childInfoList[i] = new SetInfo[childSettingInfoCount[i]];
            }

            // 把array放到infolist中
            DepthStatusSoFar = -1;
            int[] childSettingSoFar = new int[nDepthNum];
            infolist = new SetInfo[newCountAll];

            for (int i = 0; i < nSetInfoNum; i++)
            {
                SetInfo info = new SetInfo();

                info.partId = int.Parse(data[COLUMN_COUMT_PART * i]);
                info.probeId = int.Parse(data[COLUMN_COUMT_PART * i + 1]);
                info.settingId = int.Parse(data[COLUMN_COUMT_PART * i + 2]);
                info.Name_title = data[COLUMN_COUMT_PART * i + 3];
                info.Name_icon_file = data[COLUMN_COUMT_PART * i + 4];
                // groupID is read at the record's first-column offset, so it must follow the same
                // six-per-record layout as data and be at least 6*(n-1)+1 long.
                info.groupId = groupID[COLUMN_COUMT_PART * i];

                // 根据每条记录 储存 childInfoList
                if (int.Parse(data[COLUMN_COUMT_PART * i + 5]) == 2)
                {
                    DepthStatusSoFar++;
                    // Links the record to its child array, so getChildCount(info.parentIdIndex)
                    // finds its children; other records keep -1 and get 0.
                    info.parentIdIndex = DepthStatusSoFar;
                }
                if (int.Parse(data[COLUMN_COUMT_PART * i + 5]) == 1)
                {
                    childInfoList[DepthStatusSoFar][childSettingSoFar[DepthStatusSoFar]] = info;
                    childSettingSoFar[DepthStatusSoFar]++;
                }
                // 根据每条记录 储存 infolist
                else
                {
                    infolist[settingInfoCount] = info;
                    settingInfoCount++;
                }

                // 内测版禁用Echo TVI 与 HarF
                if (info.partId == 4213 || info.partId == 4313 || info.partId == 4413 || info.partId == 4713)
                {
                    // The same SetInfo object is already stored in infolist or childInfoList, so
                    // this change is seen through those lists; only flag 0 stays true.
                    info.modeAllow[0] = true;
                    info.modeAllow[1] = false;
                    info.modeAllow[2] = false;
                    info.modeAllow[3] = false;
                    info.modeAllow[4] = false;
                }
            }
        }

        /// <summary>
        /// Reads 63 values in a fixed order into paras, so data needs at least 63 entries; extra
        /// entries are ignored. Integer fields are cast, which truncates toward zero: 3.7 gives 3,
        /// -2.5 gives -2. Entries 13 to 24 fill tgcArray.
        /// </summary>
        public void DB_SettingsParas(float[] data)
        {
            int idx = 0;
			
			// Cleared on every load; comment is not read from data.
			paras.comment = "";
            paras.depth = (float)data[idx]; idx++;
            paras.freq = (float)data[idx]; idx++;
            paras.freq_Harmonic = (float)data[idx]; idx++;

            paras.gainBC = (int)data[idx]; idx++;
            paras.gainPW = (int)data[idx]; idx++;
            paras.enhancement = (int)data[idx]; idx++;

            paras.dr = (int)data[idx]; idx++;
            paras.grayMap = (int)data[idx]; idx++;
            paras.compound = (int)data[idx]; idx++;

            paras.frameRateB = (float)data[idx]; idx++;
            paras.cycleNumB = (float)data[idx]; idx++;
            paras.cycleNumB_THI = (float)data[idx]; idx++;

            paras.tgcB = (int)data[idx]; idx++;

            for (int i = 0; i < 12; i++)
            {
                paras.tgcArray[i] = (int)data[idx]; idx++;
            }

            paras.scanline = (int)data[idx]; idx++;
            paras.beamformMethod = (int)data[idx]; idx++;
            paras.voltage = (int)data[idx]; idx++;
            paras.rx = (float)data[idx]; idx++;

            paras.frameRateC = (float)data[idx]; idx++;
            paras.cycleNumC = (float)data[idx]; idx++;
            paras.noiseC = (int)data[idx]; idx++;
            paras.prf = (float)data[idx]; idx++;
            paras.sensitivity = (int)data[idx]; idx++;
            paras.angleC = (float)data[idx]; idx++;

            paras.persistence = (int)data[idx]; idx++;
            paras.tgcC = (int)data[idx]; idx++;
            paras.gainCtrl = (int)data[idx]; idx++;
            paras.ByPwr = (int)data[idx]; idx++;
            paras.VelocityRejH = (int)data[idx]; idx++;
            paras.colorWall = (int)data[idx]; idx++;
            paras.TXFreqC = (float)data[idx]; idx++;

            paras.TXFreqPW = (float)data[idx]; idx++;
            paras.logdPW = (int)data[idx]; idx++;
            paras.loggPW = (int)data[idx]; idx++;
            paras.prfPW = (float)data[idx]; idx++;
            paras.cyclePW = (float)data[idx]; idx++;
            paras.deciPW = (int)data[idx]; idx++;

            paras.gatePW = (int)data[idx]; idx++;
            paras.anglePW = (int)data[idx]; idx++;
            paras.ensemblePW = (int)data[idx]; idx++;

            paras.LogGama = (float)data[idx]; idx++;
            paras.LogMin = (float)data[idx]; idx++;
            paras.LogMax = (float)data[idx]; idx++;

            paras.pseudoColorB = (int)data[idx]; idx++;
            paras.gainMMode = (float)data[idx]; idx++;
            paras.logdMMode = (float)data[idx]; idx++;
            paras.logdOffset = (float)data[idx]; idx++;
            paras.prfMMode = (float)data[idx]; idx++;

            paras.pseudoColorM = (int)data[idx]; idx++;
            paras.pseudoColorPW = (int)data[idx]; idx++;

            paras.dalvovikEnableSpatialCompd = (int)data[idx]; idx++;
            paras.dalvovikPersistenceSpatialCompd = (int)data[idx]; idx++;
        }

        /// <summary>
        /// Number of top-level records; valid getSetInfo indices run from 0 to this minus 1.
        /// </summary>
        public int getInfoCount()
        {
            return settingInfoCount;
        }

        public SetInfo getSetInfo(int idx)
        {
            return infolist[idx];
        }

        public int getChildCount(int parentIdIndex)
        {
            // Out-of-range indices, including the -1 of records without children, and a call
            // before Init all give 0.
            if (childInfoList == null || parentIdIndex < 0 || parentIdIndex >= childInfoList.Length)
            {
                return 0;
            }
            return childInfoList[parentIdIndex].Length;
        }

        public SetInfo getChildSetInfo(int parentIdIndex, int childIdx)
        {
            // No bounds check here: parentIdIndex must be below the parent count, and childIdx
            // below getChildCount(parentIdIndex).
            return childInfoList[parentIdIndex][childIdx];
        }

        /// <summary>
        /// 获取所有SetInfo（包括infolist与childInfoList）
        /// </summary>
        public List<SetInfo> getAllSetInfo()
        {
            // Top-level records come first, then the children grouped by parent, so the order
            // differs from data: the trace under Init gives rows 0, 1, 4, 2, 3, 5.
            List<SetInfo> allInfo = new List<SetInfo>();
            // 添加 infolist 中的所有项
            for (int i = 0; i < settingInfoCount; i++)
            {
                allInfo.Add(infolist[i]);
            }
            // 添加 childInfoList 中的所有项
            if (childInfoList != null)
            {
                foreach (SetInfo[] childGroup in childInfoList)
                {
                    if (childGroup != null)
                    {
                        foreach (SetInfo childInfo in childGroup)
                        {
                            if (childInfo != null)
                            {
                                allInfo.Add(childInfo);
                            }
                        }
                    }
                }
            }
            return allInfo;
        }

        public SettingParas getParams()
        {
            // Returns the shared instance, so a later DB_SettingsParas call changes values a
            // caller already holds.
            return paras;
        }
    }
}
