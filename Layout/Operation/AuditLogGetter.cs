/*
 * Defines how the paged search fetches raw audit records from a server and cancels a fetch in
 * progress, with separate methods for audit-log and access-monitoring conditions.
 * ShareFileAuditLogGetter implements both through agent client calls. It turns each returned
 * ShareContentAccess into a ShareFileAuditLog tagged with the table of the requested position. It
 * also raises IsAuditLogGetting around each fetch, so a cancel notice is sent only while a fetch
 * is running. AccessMonitoringDetectGetter keeps that behaviour and changes only the caption.
 */
using System.Collections.Generic;

using Layout.AgentClient;
using Layout.Audit;
using Layout.Utility.Message;

namespace Layout.Operation
{
	/// <summary>
	/// 監査ログ検索結果取得の抽象クラス
	/// </summary>
	public abstract class AuditLogGetter
	{
		/// <summary>
		/// 取得データ種別的視点でのパターンを表現するキャプション文字列。
		/// 返却結果は変わらないキャプション用の文字列であり、
		/// 複数回に渡って呼ばれても内容は変化しないものである。
		/// </summary>
		public abstract string DataTypeCaption
		{
			get;
		}
		
		/// <summary>
		/// 監査ログ検索結果取得メソッド
		/// </summary>
		/// <param name="targetServerID">検索結果を取得する対象となる監査ログを保持したサーバのクライアント終端のID</param>
		/// <param name="searchConditions">検索条件</param>
		/// <param name="currentPointInfo">取得したい監査ログ検索結果の末尾の情報</param>
		/// <returns>監査ログ検索結果</returns>
		public abstract List<AuditLog> GetAuditLog(string targetServerID, AuditLogSearchConditions searchConditions, AuditLogTargetInfo currentPointInfo);

		/// <summary>
		/// 監査ログ検索結果取得中止メソッド
		/// </summary>
		/// <param name="targetServerID">検索中である検索結果を取得する対象となる監査ログを保持したサーバのクライアント終端のID</param>
		/// <param name="searchID">取消通知を行いたい監査ログ取得処理を一意に識別する為のID</param>
		public abstract void CancelGetAuditLog(string targetServerID, string searchID);

		/// <summary>
		/// アクセス監視の監査ログ検索結果取得メソッド
		/// </summary>
		/// <param name="targetServerID">検索結果を取得する対象となる監査ログを保持したサーバのクライアント終端のID</param>
		/// <param name="searchConditions">検索条件</param>
		/// <param name="currentPointInfo">取得したい監査ログ検索結果の末尾の情報</param>
		/// <returns>アクセス監視の監査ログ検索結果</returns>
		public abstract List<AuditLog> GetAuditLogAtAccessMonitoring(string targetServerID, AccessMonitoringSearchConditions searchConditions, AuditLogTargetInfo currentPointInfo);

		/// <summary>
		/// アクセス監視の監査ログ検索結果取得中止メソッド
		/// </summary>
		/// <param name="targetServerID">検索中であるアクセス監視の検索結果を取得する対象となる監査ログを保持したサーバのクライアント終端のID</param>
		/// <param name="searchID">取消通知を行いたいアクセス監視の監査ログ取得処理を一意に識別する為のID</param>
		public abstract void CancelGetAuditLogAtAccessMonitoring(string targetServerID, string searchID);

		/// <summary>
		/// 監査ログ取得の取得中である旨のフラグ
		/// </summary>
		protected bool IsAuditLogGetting { get; set; }
	}

	/// <summary>
	/// 共有ファイル監査ログの監査ログ検索結果取得クラス
	/// </summary>
	public class ShareFileAuditLogGetter : AuditLogGetter
	{
		/// <summary>
		/// 取得データ種別的視点でのパターンを表現するキャプション文字列。
		/// 返却結果は変わらないキャプション用の文字列であり、
		/// 複数回に渡って呼ばれても内容は変化しないものである。
		/// </summary>
		public override string DataTypeCaption
		{
			get
			{
				// This caption is a fixed value; AccessMonitoringDetectGetter overrides it with
				// its own.
				return "ログデータ";
			}
		}

		/// <summary>
		/// 監査ログ検索結果取得メソッド
		/// </summary>
		/// <param name="targetServerID">検索結果を取得する対象となる監査ログを保持したサーバのクライアント終端のID</param>
		/// <param name="searchConditions">検索条件</param>
		/// <param name="currentPointInfo">取得したい監査ログ検索結果の末尾の情報</param>
		/// <returns>監査ログ検索結果</returns>
		public override List<AuditLog> GetAuditLog(string targetServerID, AuditLogSearchConditions searchConditions, AuditLogTargetInfo currentPointInfo)
		{
			// When the server returns no records, the result is null rather than an empty list, so
			// callers must check for null.
			List<AuditLog> results = null;

			// 検索結果(ShareContentAccess)を取得して、AuditLogへ変換
			List<ShareContentAccess> shareContentAccessSearchResult = GetShareContentAccessSearchResult(targetServerID, searchConditions, currentPointInfo);
			if (shareContentAccessSearchResult.Count > 0)
			{
				results = new List<AuditLog>();

				// AuditLogへ変換
				foreach (ShareContentAccess shareContentAccess in shareContentAccessSearchResult)
				{
					// Every converted record takes its table type and number from
					// currentPointInfo, so the records from one call all belong to that table.
					results.Add(ConvertShareFileAuditLog(currentPointInfo, shareContentAccess));
				}
			}

			return results;
		}

		/// <summary>
		/// 監査ログ検索結果取得中止メソッド
		/// </summary>
		/// <param name="targetServerID">検索中である検索結果を取得する対象となる監査ログを保持したサーバのクライアント終端のID</param>
		/// <param name="searchID">取消通知を行いたい監査ログ取得処理を一意に識別する為のID</param>
		public override void CancelGetAuditLog(string targetServerID, string searchID)
		{
			// A cancel notice is sent only while GetShareContentAccessSearchResult has the flag
			// raised; otherwise the call does nothing.
			if (IsAuditLogGetting == true)
			{
				// A new share audit client is created just for this notice and disposed when the
				// using block ends.
				using (ShareAuditCtrlClient shareAuditClient = AgentClientManager.getInstance().CreateShareAuditCtrlClient())
				{
					// 取消通知(AgentClient終端)を通知
					shareAuditClient.cancelGetShareList(targetServerID, searchID);
				}
			}
		}

		/// <summary>
		/// アクセス監視の監査ログ検索結果取得メソッド
		/// </summary>
		/// <param name="targetServerID">検索結果を取得する対象となる監査ログを保持したサーバのクライアント終端のID</param>
		/// <param name="searchConditions">検索条件</param>
		/// <param name="currentPointInfo">取得したい監査ログ検索結果の末尾の情報</param>
		/// <returns>監査ログ検索結果</returns>
		public override List<AuditLog> GetAuditLogAtAccessMonitoring(string targetServerID, AccessMonitoringSearchConditions searchConditions, AuditLogTargetInfo currentPointInfo)
		{
			// As in GetAuditLog, null is returned when the server returns no records.
			List<AuditLog> results = null;

			// 検索結果(ShareContentAccess)を取得して、AuditLogへ変換
			List<ShareContentAccess> shareContentAccessSearchResult = GetShareContentAccessSearchResultAtAccessMonitoring(targetServerID, searchConditions, currentPointInfo);
			if (shareContentAccessSearchResult.Count > 0)
			{
				results = new List<AuditLog>();

				// AuditLogへ変換
				foreach (ShareContentAccess shareContentAccess in shareContentAccessSearchResult)
				{
					results.Add(ConvertShareFileAuditLog(currentPointInfo, shareContentAccess));
				}
			}

			return results;
		}

		/// <summary>
		/// アクセス監視の監査ログ検索結果取得中止メソッド
		/// </summary>
		/// <param name="targetServerID">検索中であるアクセス監視の検索結果を取得する対象となる監査ログを保持したサーバのクライアント終端のID</param>
		/// <param name="searchID">取消通知を行いたいアクセス監視の監査ログ取得処理を一意に識別する為のID</param>
		public override void CancelGetAuditLogAtAccessMonitoring(string targetServerID, string searchID)
		{
			if (IsAuditLogGetting == true)
			{
				// Access monitoring gets its client from the manager rather than creating one, and
				// this method does not dispose it.
				AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient();
				// 取消通知(AgentClient終端)を通知
				accessMonitoringCtrlClient.cancelGetShareListAtAccessMonitoring(targetServerID, searchID);
			}
		}

		/// <summary>
		/// 監査ログ検索結果取得(共有ファイル部分)
		/// </summary>
		/// <param name="targetServerID">検索結果を取得する対象となる監査ログを保持したサーバのクライアント終端のID</param>
		/// <param name="searchConditions">検索条件</param>
		/// <param name="currentPointInfo">取得したい共有ファイル監査ログ検索結果の末尾の情報</param>
		/// <returns>共有ファイル監査ログ検索結果</returns>
		private List<ShareContentAccess> GetShareContentAccessSearchResult(string targetServerID, AuditLogSearchConditions searchConditions, AuditLogTargetInfo currentPointInfo)
		{
			List<ShareContentAccess> result = new List<ShareContentAccess>();

			using (ShareAuditCtrlClient shareAuditClient = AgentClientManager.getInstance().CreateShareAuditCtrlClient())
			{
				// The flag is raised just before the agent call and lowered after it, so a cancel
				// issued during the call sees the flag set.
				IsAuditLogGetting = true;

				// Records are appended to a fresh list, so the returned list belongs to the
				// caller.
				result.AddRange(shareAuditClient.getSareList(targetServerID, searchConditions, currentPointInfo));

				IsAuditLogGetting = false;
			}

			return result;
		}

		/// <summary>
		/// アクセス監視の監査ログ検索結果取得(共有ファイル部分)
		/// </summary>
		/// <param name="targetServerID">検索結果を取得する対象となる監査ログを保持したサーバのクライアント終端のID</param>
		/// <param name="searchConditions">検索条件</param>
		/// <param name="currentPointInfo">取得したい共有ファイル監査ログ検索結果の末尾の情報</param>
		/// <returns>共有ファイル監査ログ検索結果</returns>
		private List<ShareContentAccess> GetShareContentAccessSearchResultAtAccessMonitoring(string targetServerID, AccessMonitoringSearchConditions searchConditions, AuditLogTargetInfo currentPointInfo)
		{
			List<ShareContentAccess> result = new List<ShareContentAccess>();

			AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient();
			// The same flag brackets the access-monitoring fetch that
			// CancelGetAuditLogAtAccessMonitoring checks.
			IsAuditLogGetting = true;
			result.AddRange(accessMonitoringCtrlClient.getShareListAtAccessMonitoring(targetServerID, searchConditions, currentPointInfo));
			IsAuditLogGetting = false;

			return result;
		}

		/// <summary>
		/// 共有ファイル監査ログ変換(ShareContentAccess⇒ShareFileAuditLog)
		/// </summary>
		/// <param name="targetPointInfo">共有ファイル監査ログ変換対象情報</param>
		/// <param name="targetAuditLog">共有ファイル監査ログ(変換前)</param>
		/// <returns>共有ファイル監査ログ(変換後)</returns>
		private ShareFileAuditLog ConvertShareFileAuditLog(AuditLogTargetInfo targetPointInfo, ShareContentAccess targetAuditLog)
		{
			ShareFileAuditLog shareContentAccessAuditLog = new ShareFileAuditLog();

			// The table identity comes from the requested position, not from the record itself.
			shareContentAccessAuditLog.EventLogTableType = targetPointInfo.EventLogTableType;
			shareContentAccessAuditLog.EventLogTableNumber = targetPointInfo.EventLogTableNumber;

			shareContentAccessAuditLog.ID = targetAuditLog.id;

			// Numeric source fields such as event_record_id, level and access_mask are stored as
			// strings via ToString.
			shareContentAccessAuditLog.EventRecordID = targetAuditLog.event_record_id.ToString();
			shareContentAccessAuditLog.TimeCreated = targetAuditLog.time_created;
			shareContentAccessAuditLog.Level = targetAuditLog.level.ToString();
			shareContentAccessAuditLog.Keywords = targetAuditLog.converted_keywords;
			shareContentAccessAuditLog.ConvertedKeywords = targetAuditLog.converted_keywords;
			// These subject fields must be assigned first, because the account ID helpers below
			// read them back from this object.
			shareContentAccessAuditLog.SubjectUserSid = targetAuditLog.subject_user_sid;
			shareContentAccessAuditLog.SubjectUserName = targetAuditLog.subject_user_name;
			shareContentAccessAuditLog.SubjectDomainName = targetAuditLog.subject_domain_name;
			shareContentAccessAuditLog.SubjectLogonId = targetAuditLog.subject_logon_id;
			shareContentAccessAuditLog.ObjectType = targetAuditLog.object_type;
			shareContentAccessAuditLog.IpAddress = targetAuditLog.ip_address;

			// アカウントIDを作成
			shareContentAccessAuditLog.AcountID = FileAuditLog.MakeAcountID(shareContentAccessAuditLog.SubjectUserName,
				shareContentAccessAuditLog.SubjectDomainName);

			// アカウントID+IPアドレスを作成
			shareContentAccessAuditLog.AcountIDAndIpAddress = FileAuditLog.MakeAcountIDAndIpAddress(shareContentAccessAuditLog.SubjectUserName,
				shareContentAccessAuditLog.SubjectDomainName, shareContentAccessAuditLog.IpAddress);

			// グループIDを作成
			shareContentAccessAuditLog.GroupID = FileAuditLog.MakeGroupID(targetAuditLog.subject_group_names);

			shareContentAccessAuditLog.IpPort = targetAuditLog.ip_port;
			// ShareName and RelativeTargetName are read back below to build TargetPath, so they
			// must be set first.
			shareContentAccessAuditLog.ShareName = targetAuditLog.share_name;
			shareContentAccessAuditLog.ShareLocalPath = targetAuditLog.share_local_path;
			shareContentAccessAuditLog.RelativeTargetName = targetAuditLog.relative_target_name;

			// 対象パスを作成
			shareContentAccessAuditLog.TargetPath = FileAuditLog.MakeTargetPath(shareContentAccessAuditLog.ShareName,
																				shareContentAccessAuditLog.RelativeTargetName);

			// AccessList must be assigned before OmittedAccessList, which is derived from it.
			shareContentAccessAuditLog.AccessList = targetAuditLog.converted_access_list;

			// 省略アクセス有無を作成
			shareContentAccessAuditLog.OmittedAccessList = FileAuditLog.MakeOmittedAccessList(shareContentAccessAuditLog.AccessList);

			shareContentAccessAuditLog.AccessReason = targetAuditLog.converted_access_reason;
			shareContentAccessAuditLog.AccessMask = targetAuditLog.access_mask.ToString();

			return shareContentAccessAuditLog;
		}
	}

	/// <summary>
	/// アクセス検知データの監査ログ検索結果取得クラス
	/// </summary>
	public class AccessMonitoringDetectGetter : ShareFileAuditLogGetter
	{
		/// <summary>
		/// 取得データ種別的視点でのパターンを表現するキャプション文字列。
		/// 返却結果は変わらないキャプション用の文字列であり、
		/// 複数回に渡って呼ばれても内容は変化しないものである。
		/// </summary>
		public override string DataTypeCaption
		{
			get
			{
				// Only the caption differs; fetching and cancelling are inherited unchanged from
				// ShareFileAuditLogGetter.
				return "アクセス検知データ";
			}
		}
	}
}
