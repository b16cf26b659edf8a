/*
 * Tells whether an agent version, given as an int array, is at or above one of several fixed
 * thresholds. Every method follows the same pattern. A null version gives false; otherwise the
 * version is compared with a three-element threshold by Common.Utility.Compare and counts as
 * reaching it when the result is zero or positive. The methods differ only in their threshold
 * array.
 */
namespace Layout.Utility
{
    /// <summary>
    /// エージェントに格納されているバージョン情報を比較する
    /// </summary>
    /// <example>
    /// 使い方 
    /// * if (VersionOfAgentCompare.IsThanVersion1_1_0(System.VersionOfAgent))...1.1.0以上
    /// * if (VersionOfAgentCompare.IsThanVersion1_2_0(System.VersionOfAgent))...1.2.0以上
    /// </example>
    public class VersionOfAgentCompare
    {
        /// <summary>
        /// バージョン1.1.0以上かどうか
        /// </summary>
        /// <param name="versionOfAgent">Int配列バージョン</param>
        /// <returns>True:バージョン以上/False:未満</returns>
        public static bool IsThanVersion1_1_0(int[] versionOfAgent)
        {
            bool isThanVersion = false;
            // The threshold is built anew on each call, so no array is shared between calls or
            // methods.
            int[] version = new int[3] { 1, 1, 0 };

            // A null version is treated as below every threshold, so callers need not check for
            // null first.
            if (null != versionOfAgent)
            {
                // The agent version is the first argument and the threshold the second; only a
                // negative result leaves the answer false.
                if (Common.Utility.Compare(versionOfAgent, version) >= 0)
                {
                    isThanVersion = true;
                }
            }

            return isThanVersion;
        }

        /// <summary>
        /// バージョン1.2.0以上かどうか
        /// </summary>
        /// <param name="versionOfAgent">Int配列バージョン</param>
        /// <returns>True:バージョン以上/False:未満</returns>
        public static bool IsThanVersion1_2_0(int[] versionOfAgent)
        {
            bool isThanVersion = false;
            // Only this array differs from IsThanVersion1_1_0; the null check and the
            // zero-or-positive rule are the same.
            int[] version = new int[3] { 1, 2, 0 };

            if (null != versionOfAgent)
            {
                if (Common.Utility.Compare(versionOfAgent, version) >= 0)
                {
                    isThanVersion = true;
                }
            }

            return isThanVersion;
        }

        /// <summary>
        /// バージョン2.0.1以上かどうか
        /// </summary>
        /// <param name="versionOfAgent">Int配列バージョン</param>
        /// <returns>True:バージョン以上/False:未満</returns>
        public static bool IsThanVersion2_0_1(int[] versionOfAgent)
        {
            bool isThanVersion = false;
            // Threshold 2.0.1 is the only one here whose last element is not zero.
            int[] version = new int[3] { 2, 0, 1 };

            if (null != versionOfAgent)
            {
                if (Common.Utility.Compare(versionOfAgent, version) >= 0)
                {
                    isThanVersion = true;
                }
            }

            return isThanVersion;
        }

        /// <summary>
        /// バージョン2.1.0以上かどうか
        /// </summary>
        /// <param name="versionOfAgent">Int配列バージョン</param>
        /// <returns>True:バージョン以上/False:未満</returns>
        public static bool IsThanVersion2_1_0(int[] versionOfAgent)
        {
            bool isThanVersion = false;
            // Threshold 2.1.0. A null input still returns false without calling Compare.
            int[] version = new int[3] { 2, 1, 0 };

            if (null != versionOfAgent)
            {
                if (Common.Utility.Compare(versionOfAgent, version) >= 0)
                {
                    isThanVersion = true;
                }
            }

            return isThanVersion;
        }

        /// <summary>
        /// バージョン2.1.1以上かどうか
        /// </summary>
        /// <param name="versionOfAgent">Int配列バージョン</param>
        /// <returns>True:バージョン以上/False:未満</returns>
        public static bool IsThanVersion2_1_1(int[] versionOfAgent)
        {
            bool isThanVersion = false;
            // Threshold 2.1.1. As in the other methods, a result of exactly zero also returns
            // true.
            int[] version = new int[3] { 2, 1, 1 };

            if (null != versionOfAgent)
            {
                if (Common.Utility.Compare(versionOfAgent, version) >= 0)
                {
                    isThanVersion = true;
                }
            }

            return isThanVersion;
        }

        /// <summary>
        /// バージョン2.2.0以上かどうか
        /// </summary>
        /// <param name="versionOfAgent">Int配列バージョン</param>
        /// <returns>True:バージョン以上/False:未満</returns>
        public static bool IsThanVersion2_2_0(int[] versionOfAgent)
        {
            bool isThanVersion = false;
            // Threshold 2.2.0. The flag starts false and is set only inside the comparison branch.
            int[] version = new int[3] { 2, 2, 0 };

            if (null != versionOfAgent)
            {
                if (Common.Utility.Compare(versionOfAgent, version) >= 0)
                {
                    isThanVersion = true;
                }
            }

            return isThanVersion;
        }

        /// <summary>
        /// バージョン3.0.0以上かどうか
        /// </summary>
        /// <param name="versionOfAgent">Int配列バージョン</param>
        /// <returns>True:バージョン以上/False:未満</returns>
        public static bool IsThanVersion3_0_0(int[] versionOfAgent)
        {
            bool isThanVersion = false;
            // Threshold 3.0.0, the highest one checked here.
            int[] version = new int[3] { 3, 0, 0 };

            if (null != versionOfAgent)
            {
                if (Common.Utility.Compare(versionOfAgent, version) >= 0)
                {
                    isThanVersion = true;
                }
            }

            return isThanVersion;
        }
    }
}
