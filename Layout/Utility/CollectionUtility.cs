/*
 * Helpers that copy List elements into an ObservableCollection one at a time, so each element
 * raises its own CollectionChanged notification.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Layout.Utility
{
    /// <summary>
    /// コレクション作成ユーティリティークラス
    /// </summary>
    public static class CollectionUtility
    {
        /// <summary>
        /// 指定したコレクションの末尾に既存のリストからの要素追加
        /// </summary>
        /// <typeparam name="T">値型</typeparam>
        /// <param name="targetCollection">要素追加先</param>
        /// <param name="sourceList">要素を保持した既存のリスト</param>
        public static void AddRange<T>(this ObservableCollection<T> targetCollection, List<T> sourceList)
        {
            // Appends in list order; an empty sourceList adds nothing and raises no event.
            sourceList.ForEach((item) =>
            {
                targetCollection.Add(item);
            });
        }


        /// <summary>
        /// 指定したコレクションの指定したインデックスの位置に値を挿入
        /// </summary>
        /// <remarks>
        /// 挿入前の順番に挿入する
        /// </remarks>
        /// <typeparam name="T">値型</typeparam>
        /// <param name="index">挿入位置</param>
        /// <param name="targetCollection">挿入先のコレクション</param>
        /// <param name="sourceList">挿入するコレクション</param>
        public static void InsertRange<T>(int index, ObservableCollection<T> targetCollection, List<T> sourceList)
        {
            //末尾から追加した順番にすることで元の順番に追加できる
            ObservableCollection<T> tmpCollection = new ObservableCollection<T>();
            sourceList.ForEach((item) =>
            {
                // Builds the list reversed: a, b, c becomes c, b, a.
                tmpCollection.Insert(0, item);
            });

            //挿入コレクション作成した値を指定位置に挿入
            foreach (T data in tmpCollection)
            {
                // Each insert at the same index pushes the previous one right, so c, b, a inserted
                // at 2 into x, y, z give x, y, a, b, c, z; index must lie between 0 and Count or
                // Insert throws ArgumentOutOfRangeException.
                targetCollection.Insert(index, data);
            }
        }
    }
}
