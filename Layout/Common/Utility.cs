/*
 * Small shared helpers: the running assembly's four-part version, a version comparison that treats
 * missing parts as zero, and a byte-count formatter with 1024-based units.
 */
using System;
using System.Reflection;

namespace Common
{
    /// <summary>
    /// バージョン比較・サイズ表記などの共通処理
    /// </summary>
    public static class Utility
    {
        private static readonly string[] SIZE_UNITS = { "B", "KB", "MB", "GB", "TB", "PB" };

        /// <summary>
        /// 実行中のビューワーのバージョン(メジャー, マイナー, ビルド, リビジョン)
        /// </summary>
        public static int[] getCurrentVersion()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            // Four parts in order, the same shape Compare expects.
            return new int[] { version.Major, version.Minor, version.Build, version.Revision };
        }

        /// <summary>
        /// バージョンを先頭から比較する。足りない桁は0とみなす。
        /// </summary>
        /// <returns>v1が大きければ正、同じなら0、小さければ負</returns>
        public static int Compare(int[] v1, int[] v2)
        {
            // Walks to the longer length; e.g. {1,2} against {1,2,0,1} differ only at index 3
            // where 0 < 1, giving -1, while {1,2} against {1,2,0} gives 0.
            int length = Math.Max(v1.Length, v2.Length);
            for (int i = 0; i < length; i++)
            {
                int n1 = i < v1.Length ? v1[i] : 0;
                int n2 = i < v2.Length ? v2[i] : 0;
                if (n1 != n2)
                {
                    // Returns only 1 or -1, never the difference between parts.
                    return n1 > n2 ? 1 : -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// バイト数を単位付きの表記にする(例: 1.5 GB)
        /// </summary>
        public static string ConvertUniSizetFromFileSize(long size)
        {
            double value = size;
            int unit = 0;
            // Divides by 1024 until the value is below 1024 or PB is reached; e.g. 1610612736
            // becomes 1.5 GB, and 1023 stays "1023 B". Negative sizes scale by their magnitude.
            while (Math.Abs(value) >= 1024 && unit < SIZE_UNITS.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            // Below 1024 the original integer is printed; otherwise up to two decimals in the
            // current culture's format.
            return unit == 0 ? size + " " + SIZE_UNITS[0] : value.ToString("0.##") + " " + SIZE_UNITS[unit];
        }
    }
}
