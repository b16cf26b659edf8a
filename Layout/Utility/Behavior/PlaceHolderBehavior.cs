/*
 * Attached properties that show a hint text inside an empty TextBox or PasswordBox by painting the
 * control's Background with a VisualBrush built from a Label. A change to PlaceHolderText,
 * Foreground or Background leads to one routine that subscribes Loaded plus TextChanged or
 * PasswordChanged exactly once and applies the current state at once. While the control is empty
 * the hint brush is rebuilt from the three attached values; otherwise Background is set to the
 * attached Background brush, white by default, not to any background the control had before.
 * Controls of other types are ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Layout.Utility.Behavior
{
    /// <summary>
    /// プレースホルダービヘイビアクラス
    /// </summary>
    public static class PlaceHolderBehavior
    {
        #region ビヘイビア変更監視プロパティ
        /// <summary>プレースホルダー用テキストプロパティ</summary>
        public static readonly DependencyProperty PlaceHolderTextProperty =
            DependencyProperty.RegisterAttached("PlaceHolderText",
                                                typeof(string),
                                                typeof(PlaceHolderBehavior),
                                                new PropertyMetadata(null, OnPlaceHolderTextPropertyChanged));
        /// <summary>前景色用プロパティ</summary>
        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.RegisterAttached("Foreground",
                                                typeof(Brush),
                                                typeof(PlaceHolderBehavior),
                                                new PropertyMetadata(new SolidColorBrush(Color.FromRgb(0x99, 0x99, 0x99)), OnForegroundPropertyChanged));
        /// <summary>背景色用プロパティ</summary>
        public static readonly DependencyProperty BackgroundProperty =
            DependencyProperty.RegisterAttached("Background",
                                                typeof(Brush),
                                                typeof(PlaceHolderBehavior),
                                                new PropertyMetadata(new SolidColorBrush(Colors.White), OnBackgroundPropertyChanged));
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// ビヘイビアプロパティ「PlaceHolderText」のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="dependencyPropertyChangedEvent">DependencyProperty 変更イベント</param>
        private static void OnPlaceHolderTextPropertyChanged(DependencyObject sender,
                                                             DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            // All three callbacks do the same work because the hint brush depends on the text and
            // on both colours together.
            OnPlaceHolderBehaviorPropertyChanged(sender);
        }

        /// <summary>
        /// ビヘイビアプロパティ「Foreground」のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="dependencyPropertyChangedEvent">DependencyProperty 変更イベント</param>
        private static void OnForegroundPropertyChanged(DependencyObject sender,
                                                        DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            OnPlaceHolderBehaviorPropertyChanged(sender);
        }

        /// <summary>
        /// ビヘイビアプロパティ「Background」のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="dependencyPropertyChangedEvent">DependencyProperty 変更イベント</param>
        private static void OnBackgroundPropertyChanged(DependencyObject sender,
                                                        DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            OnPlaceHolderBehaviorPropertyChanged(sender);
        }

        /// <summary>
        /// ビヘイビアプロパティ（文字列と色）が変更されたときのイベントハンドラ
        /// 背景色をプレースホルダーにする
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        private static void OnPlaceHolderTextPropertyChangedWithTextBox(DependencyObject sender)
        {
            // Only TextBox targets pass; for a PasswordBox this returns without effect and the
            // PasswordBox variant handles it.
            TextBox target = sender as TextBox;
            if (target != null)
            {
                // Loaded と TextChanged イベントハンドラがプロパティ変更のたびにネストで登録されていくのを防ぐ
                target.Loaded -= OperatePlaceHolderOfTextBoxWithLoaded;
                // Removing before adding leaves exactly one subscription however many times the
                // properties change, and removing a handler that was never added does nothing.
                target.TextChanged -= OperatePlaceHolderOfTextBoxWithTextChanged;
                target.Loaded += OperatePlaceHolderOfTextBoxWithLoaded;
                target.TextChanged += OperatePlaceHolderOfTextBoxWithTextChanged;
            }
        }

        /// <summary>
        /// ビヘイビアプロパティ（文字列と色）が変更されたときのイベントハンドラ
        /// 背景色をプレースホルダーにする
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        private static void OnPlaceHolderTextPropertyChangedWithPasswordBox(DependencyObject sender)
        {
            PasswordBox target = sender as PasswordBox;
            if (target != null)
            {
                // Loaded と PasswordChanged イベントハンドラがプロパティ変更のたびにネストで登録されていくのを防ぐ
                target.Loaded -= OperatePlaceHolderOfPasswordBox;
                // One handler serves both events because Loaded and PasswordChanged both pass
                // RoutedEventArgs.
                target.PasswordChanged -= OperatePlaceHolderOfPasswordBox;
                target.Loaded += OperatePlaceHolderOfPasswordBox;
                target.PasswordChanged += OperatePlaceHolderOfPasswordBox;
            }
        }

        /// <summary>
        /// ロードされたときのイベントハンドラ
        /// 背景色をプレースホルダーにするために必要
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">ルーティングイベント引数のクラス</param>
        private static void OperatePlaceHolderOfTextBoxWithLoaded(object sender,
                                                                  RoutedEventArgs routedEvent)
        {
            // Loaded applies the hint again once the control is laid out; before layout
            // ActualHeight, which sets the Label's height, is 0.
            OperatePlaceHolderOfTextBox(sender);
        }

        /// <summary>
        /// 文字変更されたときのイベントハンドラ
        /// 背景色をプレースホルダーにするために必要
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="textChangedEvent">文字変更イベント発生引数のクラス</param>
        private static void OperatePlaceHolderOfTextBoxWithTextChanged(object sender,
                                                                       TextChangedEventArgs textChangedEvent)
        {
            // Typing the first character switches to the plain background, and deleting the last
            // one brings back a newly built hint brush.
            OperatePlaceHolderOfTextBox(sender);
        }

        /// <summary>
        /// ロード・パスワード変更されたときのイベントハンドラ
        /// 背景色をプレースホルダーにするために必要
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">ルーティングイベント引数のクラス</param>
        private static void OperatePlaceHolderOfPasswordBox(object sender,
                                                            RoutedEventArgs routedEvent)
        {
            // Passing a single argument selects the one-parameter overload of the same name.
            OperatePlaceHolderOfPasswordBox(sender);
        }
        #endregion

        #region ゲッター・セッター
        /// <summary>
        /// PlaceHolderTextプロパティゲッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <returns>プロパティ「PlaceHolderText」のstring値</returns>
        public static string GetPlaceHolderText(DependencyObject dependencyObject)
        {
            // The as-cast gives null when no text is set, and the Label then shows empty content.
            return dependencyObject.GetValue(PlaceHolderTextProperty) as string;
        }
        /// <summary>
        /// PlaceHolderTextプロパティのstring値セッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <param name="placeHolderText">プロパティ「PlaceHolderText」のstring値</param>
        public static void SetPlaceHolderText(DependencyObject dependencyObject,
                                              string placeHolderText)
        {
            dependencyObject.SetValue(PlaceHolderTextProperty, placeHolderText);
        }

        /// <summary>
        /// Foregroundプロパティゲッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <returns>プロパティ「Foreground」のBrush値</returns>
        public static Brush GetForeground(DependencyObject dependencyObject)
        {
            // Returns the registered grey brush, 0x99 on each RGB channel, unless another Brush is
            // set.
            return dependencyObject.GetValue(ForegroundProperty) as Brush;
        }
        /// <summary>
        /// ForegroundプロパティのBrush値セッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <param name="foreground">プロパティ「Foreground」のBrush値</param>
        public static void SetForeground(DependencyObject dependencyObject,
                                         Brush foreground)
        {
            dependencyObject.SetValue(ForegroundProperty, foreground);
        }

        /// <summary>
        /// Backgroundプロパティゲッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <returns>プロパティ「Background」のBrush値</returns>
        public static Brush GetBackground(DependencyObject dependencyObject)
        {
            // Defaults to a white SolidColorBrush; this is also the brush a non-empty control
            // receives as its Background.
            return dependencyObject.GetValue(BackgroundProperty) as Brush;
        }
        /// <summary>
        /// BackgroundプロパティのBrush値セッター
        /// </summary>
        /// <param name="dependencyObject">DependencyObject</param>
        /// <param name="background">プロパティ「Background」のBrush値</param>
        public static void SetBackground(DependencyObject dependencyObject,
                                         Brush background)
        {
            dependencyObject.SetValue(BackgroundProperty, background);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 対象のコントロールにプレースホルダーを作成する
        /// </summary>
        /// <param name="targetControl">作成対象のコントロール</param>
        /// <returns>プレースホルダー状態のコントロール</returns>
        private static VisualBrush MakePlaceHolder(Control targetControl)
        {
            VisualBrush placeHolder;

            // Width is the desktop work area width, not the control's, and height copies the
            // control's current ActualHeight; the 8-unit left padding moves the hint away from the
            // edge.
            Label placeHolderLab = new Label()
            {
                Content = GetPlaceHolderText(targetControl),
                Foreground = GetForeground(targetControl),
                Background = GetBackground(targetControl),
                VerticalContentAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Left,
                // Layoutから呼ばれた場合、対象のコントロールの幅は大きいままなので、例外的に
                // 横幅はデスクトップ横幅とする
                Width = SystemParameters.WorkArea.Width,
                Height = targetControl.ActualHeight,
                Padding = new Thickness(8, 0, 0, 0)
            };
            // Stretch.None keeps the Label at its own size instead of scaling it to the control,
            // aligned left and centred vertically; TileMode.None draws it once.
            placeHolder = new VisualBrush(placeHolderLab)
            {
                Stretch = Stretch.None,
                TileMode = TileMode.None,
                AlignmentX = AlignmentX.Left,
                AlignmentY = AlignmentY.Center
            };
            return placeHolder;
        }

        /// <summary>
        /// TextBoxのプレースホルダー操作
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        private static void OperatePlaceHolderOfTextBox(object sender)
        {
            TextBox target = sender as TextBox;
            if (target != null)
            {
                // Null or empty text shows the hint; any text restores the attached Background.
                if (string.IsNullOrEmpty(target.Text))
                {
                    target.Background = MakePlaceHolder(target);
                }
                else
                {
                    target.Background = GetBackground(target);
                }
            }
        }

        /// <summary>
        /// PasswordBoxのプレースホルダー操作
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        private static void OperatePlaceHolderOfPasswordBox(object sender)
        {
            PasswordBox target = sender as PasswordBox;
            if (target != null)
            {
                // Tests Password instead of Text; a PasswordBox holding any characters gets the
                // attached Background.
                if (string.IsNullOrEmpty(target.Password))
                {
                    target.Background = MakePlaceHolder(target);
                }
                else
                {
                    target.Background = GetBackground(target);
                }
            }
        }

        /// <summary>
        /// ビヘイビアプロパティ（文字列と色）が変更されたときのイベントハンドラ
        /// 背景色をプレースホルダーにする
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        private static void OnPlaceHolderBehaviorPropertyChanged(DependencyObject sender)
        {
            // TextBox への操作
            OnPlaceHolderTextPropertyChangedWithTextBox(sender);
            // PasswordBox への操作
            OnPlaceHolderTextPropertyChangedWithPasswordBox(sender);
            // 現在の状態でプレースホルダーを反映する
            OperatePlaceHolderOfTextBox(sender);
            // Both calls run, but each casts sender and does nothing for the other control type,
            // so only the matching one applies the current state.
            OperatePlaceHolderOfPasswordBox(sender);
        }
        #endregion
    }
}
