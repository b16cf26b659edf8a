using Layout.AgentClient;

namespace Layout.Operation
{
	/// <summary>
	/// 監査ログの一括検索実行時の検索結果範囲情報を表現したクラス
	/// </summary>
	public class SearchRangeInfo
	{
		/// <summary>
		/// 結果表示処理の際の取得開始位置の情報。
		/// ※同処理実行後は、今回取得処理で始めに表示されたものが設定されている。
		/// </summary>
		public AuditLogTargetInfo StartPointInfo { get; set; }

		/// <summary>
		/// 処理中や中断時の位置等を計算する為に利用する情報。
		/// ※非表示分(取得失敗分など)を含む、最後に取得を行ったものの情報が保持されている。
		/// </summary>
		public AuditLogTargetInfo CurrentPointInfo { get; set; }
	}
}
