/*
 * Attached boolean properties that make a TextBox accept digits only: IsNumericInput for plain
 * integers, IsHourInput for 0–23 and IsTimeInput for 0–59. Setting any of them to true wires
 * shared key and paste filters that block non-digits, plus a TextChanged handler that normalizes
 * or clamps the text; the hour and time modes also zero-pad a single digit when focus leaves. Each
 * change callback first removes its handlers and adds them back only when the new value is true,
 * so repeated true values do not stack handlers and false detaches them. The callbacks ignore any
 * target that is not a TextBox.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Layout.Utility.Behavior
{
    /// <summary>
    /// 数値入力関連ビヘイビアクラス
    /// </summary>
    public static class NumericInputBehavior
    {
        #region ビヘイビア変更監視プロパティ
        /// <summary>数値入力用ビヘイビアプロパティ</summary>
        public static readonly DependencyProperty IsNumericInputProperty =
            DependencyProperty.RegisterAttached("IsNumericInput",
                                                typeof(bool),
                                                typeof(NumericInputBehavior),
                                                new PropertyMetadata(false, OnIsNumericInputPropertyChanged));
        /// <summary>時間入力用ビヘイビアプロパティ</summary>
        public static readonly DependencyProperty IsHourInputProperty =
            DependencyProperty.RegisterAttached("IsHourInput",
                                                typeof(bool),
                                                typeof(NumericInputBehavior),
                                                new PropertyMetadata(false, OnIsHourInputPropertyChanged));
        /// <summary>時間単位（時、分、秒）入力用ビヘイビアプロパティ</summary>
        public static readonly DependencyProperty IsTimeInputProperty =
            DependencyProperty.RegisterAttached("IsTimeInput",
                                                typeof(bool),
                                                typeof(NumericInputBehavior),
                                                new PropertyMetadata(false, OnIsTimeInputPropertyChanged));
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// ビヘイビアプロパティ「IsNumericInput」のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="dependencyPropertyChangedEvent">DependencyProperty 変更イベント</param>
        private static void OnIsNumericInputPropertyChanged(DependencyObject sender,
                                                            DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            // Targets that are not TextBoxes get nothing attached.
            TextBox target = sender as TextBox;
            if (target != null)
            {
                // いったんイベントハンドラを削除し、その後必要であればイベントハンドラを登録
                target.KeyDown -= CheckWhetherNumericInput;
                target.TextChanged -= AdjustNumericInput;
                DataObject.RemovePastingHandler(target, CheckWhetherNumericPast);
                // The callback runs after the new value is stored, so the getter already returns
                // it here.
                if (GetIsNumericInput(target))
                {
                    target.KeyDown += CheckWhetherNumericInput;
                    target.TextChanged += AdjustNumericInput;
                    DataObject.AddPastingHandler(target, CheckWhetherNumericPast);
                }
            }
        }

        /// <summary>
        /// ビヘイビアプロパティ「IsHourInput」のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="dependencyPropertyChangedEvent">DependencyProperty 変更イベント</param>
        private static void OnIsHourInputPropertyChanged(DependencyObject sender,
                                                         DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            TextBox target = sender as TextBox;
            if (target != null)
            {
                // いったんイベントハンドラを削除し、その後必要であればイベントハンドラを登録
                target.KeyDown -= CheckWhetherNumericInput;
                // Hour mode clamps through AdjustHourInput and pads through
                // AdjustTimeWhenLostFocus, which is attached to both LostFocus and
                // LostKeyboardFocus, so padding can run on either event.
                target.TextChanged -= AdjustHourInput;
                target.LostFocus -= AdjustTimeWhenLostFocus;
                target.LostKeyboardFocus -= AdjustTimeWhenLostFocus;
                DataObject.RemovePastingHandler(target, CheckWhetherNumericPast);
                if (GetIsHourInput(target))
                {
                    target.KeyDown += CheckWhetherNumericInput;
                    target.TextChanged += AdjustHourInput;
                    target.LostFocus += AdjustTimeWhenLostFocus;
                    target.LostKeyboardFocus += AdjustTimeWhenLostFocus;
                    DataObject.AddPastingHandler(target, CheckWhetherNumericPast);
                }
            }
        }

        /// <summary>
        /// ビヘイビアプロパティ「IsTimeInput」のイベントハンドラ
        /// 時間単位（時、分、秒）で入力するようにする
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="dependencyPropertyChangedEvent">DependencyProperty 変更イベント</param>
        private static void OnIsTimeInputPropertyChanged(DependencyObject sender,
                                                         DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            TextBox target = sender as TextBox;
            if (target != null)
            {
                // いったんイベントハンドラを削除し、その後必要であればイベントハンドラを登録
                target.KeyDown -= CheckWhetherNumericInput;
                // Time mode shares the key, paste and padding handlers with hour mode, but clamps
                // at 59 and hooks only LostFocus for padding.
                target.TextChanged -= AdjustTimeInput;
                target.LostFocus -= AdjustTimeWhenLostFocus;
                DataObject.RemovePastingHandler(target, CheckWhetherNumericPast);
                if (GetIsTimeInput(target))
                {
                    target.KeyDown += CheckWhetherNumericInput;
                    target.TextChanged += AdjustTimeInput;
                    target.LostFocus += AdjustTimeWhenLostFocus;
                    DataObject.AddPastingHandler(target, CheckWhetherNumericPast);
                }
            }
        }
        #endregion

        #region ゲッター・セッター
        /// <summary>
        /// IsNumericInputプロパティゲッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <returns>true:数値入力用処理、false:処理しない</returns>
        public static bool GetIsNumericInput(DependencyObject dependencyObject)
        {
            // Unboxes the stored bool; the registration metadata makes the default false.
            return (bool)dependencyObject.GetValue(IsNumericInputProperty);
        }
        /// <summary>
        /// IsNumericInputプロパティセッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <param name="isNumericInput">true:数値入力用処理、false:処理しない</param>
        public static void SetIsNumericInput(DependencyObject dependencyObject,
                                             bool isNumericInput)
        {
            // Going through SetValue triggers the matching change callback above whenever the
            // value differs.
            dependencyObject.SetValue(IsNumericInputProperty, isNumericInput);
        }

        /// <summary>
        /// IsHourInputプロパティゲッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <returns>true:数値入力用処理、false:処理しない</returns>
        public static bool GetIsHourInput(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(IsHourInputProperty);
        }
        /// <summary>
        /// IsHourInputプロパティセッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <param name="isHourInput">true:数値入力用処理、false:処理しない</param>
        public static void SetIsHourInput(DependencyObject dependencyObject,
                                          bool isHourInput)
        {
            dependencyObject.SetValue(IsHourInputProperty, isHourInput);
        }

        /// <summary>
        /// IsTimeInputプロパティゲッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <returns>true:数値入力用処理、false:処理しない</returns>
        public static bool GetIsTimeInput(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(IsTimeInputProperty);
        }
        /// <summary>
        /// IsTimeInputプロパティセッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <param name="isTimeInput">true:数値入力用処理、false:処理しない</param>
        public static void SetIsTimeInput(DependencyObject dependencyObject,
                                          bool isTimeInput)
        {
            dependencyObject.SetValue(IsTimeInputProperty, isTimeInput);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 入力した値が数値かどうか判定する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="keyEvent">キーイベント発生引数のクラス</param>
        private static void CheckWhetherNumericInput(object sender,
                                                     KeyEventArgs keyEvent)
        {
            // 0～9のキーにも数字テンキーにもない、「BackSpace、Delete、Tab、Enter」以外だったらイベントを飛ばす
            if (((Key.D0 > keyEvent.Key) || (keyEvent.Key > Key.D9)) &&
                ((Key.NumPad0 > keyEvent.Key) || (keyEvent.Key > Key.NumPad9)) &&
                (keyEvent.Key != Key.Back) &&
                (keyEvent.Key != Key.Delete) &&
                (keyEvent.Key != Key.Tab) &&
                (keyEvent.Key != Key.Enter))
            {
                // Allowed keys are D0–D9, NumPad0–NumPad9, Back, Delete, Tab and Enter, tested as
                // enum ranges; a key such as Key.A falls outside both ranges, is marked handled,
                // and the TextBox does not process it.
                keyEvent.Handled = true;
            }
        }

        /// <summary>
        /// ペーストを取り消して良いか判定する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="dataObjectPastingEvent">DataObjectPastingEventArgsクラス</param>
        private static void CheckWhetherNumericPast(object sender,
                                                    DataObjectPastingEventArgs dataObjectPastingEvent)
        {
            TextBox target = sender as TextBox;
            if (target != null)
            {
                // テキストボックスにペーストする際の入力チェック
                bool isNumeric = false;
                // Only the string form of the pasted data is examined.
                string pastText = dataObjectPastingEvent.DataObject.GetData(typeof(string)) as string;
                // Equal byte and character counts mean every character is single-byte in
                // Shift_JIS; full-width digits such as '１２' count 4 bytes for 2 characters and are
                // rejected here.
                if (Encoding.GetEncoding("Shift_JIS").GetByteCount(pastText) == pastText.Length)
                {
                    // Zero digits also match because of the *, so an empty paste passes; '12a'
                    // passes the byte test but fails this pattern.
                    string numericPattern = "^[0-9]*$";
                    bool isMatchedArg = Regex.IsMatch(pastText, numericPattern);
                    if (isMatchedArg)
                    {
                        isNumeric = true;
                    }
                }
                if (!isNumeric)
                {
                    // 数値入力用処理で、かつ入力値が数字以外の場合、ペーストを取り消し、イベントを飛ばす
                    dataObjectPastingEvent.CancelCommand();
                    // Cancelling the command stops the paste, and Handled keeps later handlers
                    // from acting on it.
                    dataObjectPastingEvent.Handled = true;
                }
            }
        }

        /// <summary>
        /// 入力した数値の調整を行う
        /// 数字以外の場合、空文字に変換する＋１行テキストなので、先頭の0は切り落とす
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="textChangedEvent">文字変更イベント発生引数のクラス</param>
        private static void AdjustNumericInput(object sender,
                                               TextChangedEventArgs textChangedEvent)
        {
            TextBox target = sender as TextBox;
            if (target != null)
            {
                // Empty text is left alone so the user can clear the field.
                if (!string.IsNullOrEmpty(target.Text))
                {
                    // 入力文字から左に0がいくつかついている場合、0を全部切り落とす
                    int num = 0;
                    // Parsing and reprinting drop leading zeros, so '007' becomes '7'; text too
                    // large for int, such as '99999999999', fails to parse and the box is cleared.
                    if (int.TryParse(target.Text, out num))
                    {
                        // Writing Text raises TextChanged again, and on that pass the text is
                        // already in normalized form, so reprinting gives the same string.
                        target.Text = num.ToString();
                    }
                    else
                    {
                        target.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// 入力した時間の調整を行う
        /// 時間以外の場合、空文字に変換する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="textChangedEvent">文字変更イベント発生引数のクラス</param>
        private static void AdjustHourInput(object sender,
                                            TextChangedEventArgs textChangedEvent)
        {
            TextBox target = sender as TextBox;
            if (target != null)
            {
                if (!string.IsNullOrEmpty(target.Text))
                {
                    int num = 0;
                    if (int.TryParse(target.Text, out num))
                    {
                        // Negative values become '00' and values over 23 become '23' ('25' gives
                        // '23'); values from 0 to 23 keep their text as typed, so '07' is not
                        // reduced to '7'.
                        if (num < 0)
                        {
                            target.Text = "00";
                        }
                        else if (num > 23)
                        {
                            target.Text = "23";
                        }
                    }
                    else
                    {
                        // Text that is not numeric or does not fit in an int is cleared.
                        target.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// 入力した時間（時・分・秒）の調整を行う
        /// 時間以外の場合、空文字に変換する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="textChangedEvent">文字変更イベント発生引数のクラス</param>
        private static void AdjustTimeInput(object sender,
                                            TextChangedEventArgs textChangedEvent)
        {
            TextBox target = sender as TextBox;
            if (target != null)
            {
                if (!string.IsNullOrEmpty(target.Text))
                {
                    int num = 0;
                    if (int.TryParse(target.Text, out num))
                    {
                        // Same rules as the hour clamp with an upper limit of 59, so '75' becomes
                        // '59'.
                        if (num < 0)
                        {
                            target.Text = "00";
                        }
                        else if (num > 59)
                        {
                            target.Text = "59";
                        }
                    }
                    else
                    {
                        target.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// 入力した時間（時・分・秒）の調整を行う
        /// フォーカスが外れるとき
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">ルーティングイベント引数のクラス</param>
        private static void AdjustTimeWhenLostFocus(object sender,
                                                    RoutedEventArgs routedEvent)
        {
            TextBox target = sender as TextBox;
            if (target != null)
            {
                if (!string.IsNullOrEmpty(target.Text))
                {
                    int num = 0;
                    if (int.TryParse(target.Text, out num))
                    {
                        // Pads a value from 0 to 9 to two digits: '7' becomes '07' and '0' becomes
                        // '00'; '07' parses to 7 and is rewritten as the same '07'; values of 10
                        // and above keep their text.
                        if ((0 <= num) && (num <= 9))
                        {
                            target.Text = "0" + num.ToString();
                        }
                    }
                    else
                    {
                        // Text that does not parse as int is cleared when focus leaves.
                        target.Text = "";
                    }
                }
            }
        }
        #endregion
    }
}
