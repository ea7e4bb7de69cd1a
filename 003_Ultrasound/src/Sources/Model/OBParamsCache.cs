using System.Collections.Generic;

namespace Ultrasound.Sources.Model {
    /// <summary>
    /// OB 計算の計測結果をセッション単位で保持するキャッシュ。
    /// ローカル計算結果と Union から受信した外部計算結果の両方を扱う。
    /// </summary>
    public class OBParamsCache {

        /// <summary>
        /// 計算中・未有効時のデフォルト表示値
        /// </summary>
        public const string DEFAULT_VALUE = "---";

        /// <summary>
        /// OB タイプごとのエントリマップ
        /// </summary>
        private readonly Dictionary<int, Entry> entryMap = new Dictionary<int, Entry>();

        /// <summary>
        /// 犬の HD/BD エントリ（両方が 10 要素配列のまま保持するため特殊扱い）
        /// </summary>
        private CanineHDBDEntry canineHDBDEntry;

        /// <summary>
        /// OB 計算結果を保存する（ローカル計算時）
        /// </summary>
        public void Put(int obType, Entry entry) {
            // A null entry is ignored rather than stored, so Has() never reports a type whose
            // entry is null.
            if (entry != null) {
                entryMap[obType] = entry;
            }
        }

        /// <summary>
        /// Union から受信した fetalAge 値配列を保存する
        /// </summary>
        public void Put(string[] fetalAge) {
            Entry entry = Entry.FromFetalAgeArray(fetalAge);
            if (entry != null) {
                entryMap[entry.ObType] = entry;
            }
        }

        /// <summary>
        /// 犬の HD/BD 値配列（10 要素）を保存する
        /// </summary>
        public void PutCanineHDBD(string[] fetalAge) {
            // Same guard as FromFetalAgeArray. A placeholder array leaves the previous canine
            // result and key 61 unchanged.
            if (fetalAge == null || fetalAge.Length == 0 || fetalAge[0] == DEFAULT_VALUE) {
                return;
            }
            canineHDBDEntry = new CanineHDBDEntry(fetalAge);
            // HD 系列を entryMap にも保存
            entryMap[61] = new Entry(
                61,
                canineHDBDEntry.HdAgeWD, canineHDBDEntry.HdAge, canineHDBDEntry.HdValue, canineHDBDEntry.HdEdd
            );
        }

        /// <summary>
        /// OB 計算結果を取得する（存在しない場合は null）
        /// </summary>
        public Entry Get(int obType) {
            entryMap.TryGetValue(obType, out Entry entry);
            return entry;
        }

        /// <summary>
        /// 犬の HD/BD エントリを取得する
        /// </summary>
        public CanineHDBDEntry GetCanineHDBD() {
            return canineHDBDEntry;
        }

        /// <summary>
        /// 指定の OB タイプが保存済みかどうか
        /// </summary>
        public bool Has(int obType) {
            return entryMap.ContainsKey(obType);
        }

        /// <summary>
        /// OB タイプのエントリを削除する
        /// </summary>
        public void Remove(int obType) {
            entryMap.Remove(obType);
            // Key 61 is also backed by canineHDBDEntry, so both are dropped together. Otherwise
            // GetCanineHDBD() would still return data after Remove(61).
            if (obType == 61) {
                canineHDBDEntry = null;
            }
        }

        /// <summary>
        /// 全エントリを削除する
        /// </summary>
        public void Clear() {
            entryMap.Clear();
            canineHDBDEntry = null;
        }

        /// <summary>
        /// 指定 OB タイプの計測値を double で返す（なければ -1）
        /// </summary>
        public double GetMidLateValue(int obType) {
            // Both the "---" placeholder and any text that fails to parse, such as a value
            // carrying a unit, give -1, so callers cannot tell these cases apart from a missing
            // type.
            if (!entryMap.TryGetValue(obType, out Entry entry) || entry.Value == DEFAULT_VALUE) {
                return -1;
            }
            if (!double.TryParse(entry.Value, out double d)) {
                return -1;
            }
            return d;
        }

        /// <summary>
        /// 指定 OB タイプの週齢（AgeW）を返す（なければデフォルト値）
        /// </summary>
        public string GetAge(int obType) {
            if (!entryMap.TryGetValue(obType, out Entry entry)) {
                return DEFAULT_VALUE;
            }
            return entry.AgeW;
        }

        /// <summary>
        /// OB 計算結果の 1 件分を表すエントリ
        /// </summary>
        public class Entry {
            public int ObType { get; }
            /// <summary>週齢 (日数)</summary>
            public string AgeWD { get; }
            /// <summary>週齢(例: 24w1d)</summary>
            public string AgeW { get; }
            /// <summary>計測値 (例: 25mm)</summary>
            public string Value { get; }
            /// <summary>推定分娩日 yyyy/MM/dd</summary>
            public string Edd { get; }

            public Entry(int obType, string ageWD, string ageW, string value, string edd) {
                ObType = obType;
                // A null field is stored as "---", so properties are never null and readers can
                // compare against DEFAULT_VALUE.
                AgeWD = ageWD ?? DEFAULT_VALUE;
                AgeW = ageW ?? DEFAULT_VALUE;
                Value = value ?? DEFAULT_VALUE;
                Edd = edd ?? DEFAULT_VALUE;
            }

            /// <summary>
            /// Union から受信した 5 要素 fetalAge 配列から Entry を生成する
            /// or null（データ不足）
            /// </summary>
            public static Entry FromFetalAgeArray(string[] fetalAge) {
                // A first element of "---" marks a result that is still being calculated or is not
                // valid, so no entry is created and Put(string[]) leaves any earlier entry for
                // that type in place.
                if (fetalAge == null || fetalAge.Length == 0 || fetalAge[0] == DEFAULT_VALUE) {
                    return null;
                }
                // Elements missing from a short array become "---" through the constructor; for
                // example { "12", "170" } gives AgeW, Value and Edd as "---". A non-numeric first
                // element makes int.Parse throw.
                return new Entry(
                    int.Parse(fetalAge[0]),
                    fetalAge.Length > 1 ? fetalAge[1] : null,
                    fetalAge.Length > 2 ? fetalAge[2] : null,
                    fetalAge.Length > 3 ? fetalAge[3] : null,
                    fetalAge.Length > 4 ? fetalAge[4] : null
                );
            }

            /// <summary>
            /// Union 送信用の 5 要素 fetalAge 配列に変換する
            /// </summary>
            public string[] ToFetalAgeArray() {
                // Uses the same element order that FromFetalAgeArray reads: type, AgeWD, AgeW,
                // Value, Edd.
                return new[] { ObType.ToString(), AgeWD, AgeW, Value, Edd };
            }
        }

        /// <summary>
        /// 犬の HD/BD 計算結果（10 要素配列に対応）
        /// fetalAge[0] = OB タイプ、fetalAge[1]～[4] = HD 系列、fetalAge[6]～[9] = BD 系列
        /// </summary>
        public class CanineHDBDEntry {
            public int ObType { get; }
            /// <summary>HD 週齢(日数)</summary>
            public string HdAgeWD { get; }
            /// <summary>HD 週齢</summary>
            public string HdAge { get; }
            /// <summary>HD 計測値</summary>
            public string HdValue { get; }
            /// <summary>HD 分娩推定日 yyyy/MM/dd</summary>
            public string HdEdd { get; }
            /// <summary>BD 週齢(日数)</summary>
            public string BdAgeWD { get; }
            /// <summary>BD 週齢</summary>
            public string BdAge { get; }
            /// <summary>BD 計測値</summary>
            public string BdValue { get; }
            /// <summary>BD 分娩推定日 yyyy/MM/dd</summary>
            public string BdEdd { get; }

            /// <summary>
            /// Reads indexes 0 to 4 and 6 to 9, so the array needs at least 10 elements or this
            /// throws; index 5 is never read. A non-numeric fetalAge[0] makes int.Parse throw.
            /// </summary>
            public CanineHDBDEntry(string[] fetalAge) {
                ObType = int.Parse(fetalAge[0]);
                HdAgeWD = fetalAge[1] ?? DEFAULT_VALUE;
                HdAge = fetalAge[2] ?? DEFAULT_VALUE;
                HdValue = fetalAge[3] ?? DEFAULT_VALUE;
                HdEdd = fetalAge[4] ?? DEFAULT_VALUE;
                BdAgeWD = fetalAge[6] ?? DEFAULT_VALUE;
                BdAge = fetalAge[7] ?? DEFAULT_VALUE;
                BdValue = fetalAge[8] ?? DEFAULT_VALUE;
                BdEdd = fetalAge[9] ?? DEFAULT_VALUE;
            }
        }
    }
}
