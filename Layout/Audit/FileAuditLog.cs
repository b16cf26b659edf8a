/*
 * Holds file audit log records and static helpers that turn raw event fields into the display
 * strings stored on them. FileAuditLog adds subject, address, path and access fields to AuditLog,
 * and ShareFileAuditLog adds share fields on top. Each copy constructor chains to its base, so a
 * copy carries the fields of every level. The helpers return an empty string when a required input
 * is null, except MakeOmittedAccessList, which needs a non-null list. SummarizedAuditLogInfo
 * groups logs into two lists, and AuditLogDetail pairs an item name with its content.
 */
using System.Collections.Generic;
using System.Text;
using Common.eventlog;
using Layout.AgentClient;

namespace Layout.Audit
{
	public class FileAuditLog : AuditLog
	{
		public string SubjectUserSid { get; set; }
		public string SubjectUserName { get; set; }
		public string SubjectDomainName { get; set; }
		public string SubjectLogonId { get; set; }
		public string ObjectType { get; set; }

		public string IpAddress { get; set; }
		public string AcountID { get; set; }
		public string AcountIDAndIpAddress { get; set; }
		public string GroupID { get; set; }
		public string TargetPath { get; set; }

		public string AccessList { get; set; }
		public string OmittedAccessList { get; set; }
		public string AccessReason { get; set; }
		public string AccessMask { get; set; }

		public FileAuditLog()
		{}

		/// <summary>
		/// Copies field by field after the base copy; strings are immutable, so these properties
		/// share no changeable state with the original.
		/// </summary>
		public FileAuditLog(FileAuditLog originalFileAuditLog)
			: base(originalFileAuditLog)
		{
			this.SubjectUserSid		= originalFileAuditLog.SubjectUserSid;
			this.SubjectUserName	= originalFileAuditLog.SubjectUserName;
			this.SubjectDomainName	= originalFileAuditLog.SubjectDomainName;
			this.SubjectLogonId		= originalFileAuditLog.SubjectLogonId;
			this.ObjectType			= originalFileAuditLog.ObjectType;
			this.IpAddress			= originalFileAuditLog.IpAddress;
			this.AcountID			= originalFileAuditLog.AcountID;
			this.AcountIDAndIpAddress=originalFileAuditLog.AcountIDAndIpAddress;
			this.GroupID			= originalFileAuditLog.GroupID;
			this.TargetPath			= originalFileAuditLog.TargetPath;
			this.AccessList			= originalFileAuditLog.AccessList;
			this.OmittedAccessList	= originalFileAuditLog.OmittedAccessList;
			this.AccessReason		= originalFileAuditLog.AccessReason;
			this.AccessMask			= originalFileAuditLog.AccessMask;
		}

		/// <summary>
		/// Joins user and domain as user@domain, so "user1" and "DOM" give "user1@DOM"; returns an
		/// empty string if either is null.
		/// </summary>
		public static string MakeAcountID(string subjectUserName, string subjectDomainName)
		{
			string acountID = "";
			if (subjectUserName != null && subjectDomainName != null)
			{
				acountID = string.Format("{0}@{1}", subjectUserName, subjectDomainName);
			}

			return acountID;
		}

		public static string MakeAcountIDAndIpAddress(string subjectUserName, string subjectDomainName, string ipAddress)
		{
			string acountIDAndIpAddress = "";
			if (subjectUserName != null && subjectDomainName != null && ipAddress != null)
			{
				acountIDAndIpAddress = string.Format("{0}({1})", MakeAcountID(subjectUserName, subjectDomainName), ipAddress);
			}

			return acountIDAndIpAddress;
		}

		/// <summary>
		/// Null becomes an empty string. Otherwise Trim strips only leading and trailing commas, so
		/// ",a,b," becomes "a,b" and ",," becomes "", while an inner empty entry as in "a,,b"
		/// stays.
		/// </summary>
		public static string MakeGroupID(string subject_group_names)
		{
			if (subject_group_names == null)
			{
				subject_group_names = "";
			}
			else
			{
				// 設定が無効なグループIDはコンマ(,)区切り文字列が空文字("")となり
				// そのままだとApplicationLogServer側で不正パラメータとして弾かれてしまう可能性があるので
				subject_group_names = subject_group_names.Trim(new char[] { ',' });
			}

			return subject_group_names;
		}

		/// <summary>
		/// Joins share and relative name with a backslash, or returns the share alone when the
		/// relative name is a single backslash. The Replace then drops every
		/// two-backslash-plus-asterisk sequence, so share S with relative name \* gives S\\* and
		/// then S.
		/// </summary>
		public static string MakeTargetPath(string shareName, string relativeTargetName)
		{
			string target_path = "";
			if (shareName != null && relativeTargetName != null)
			{
				if (!relativeTargetName.Equals("\\"))
				{
					target_path = shareName + "\\" + relativeTargetName;
				}
				else
				{
					target_path = shareName;
				}

				//target_pathで「共有フォルダ\*」と表示されているケースを、すべて「共有フォルダ」表示するよう変更
				target_path = target_path.Replace("\\\\*", "");
			}

			return target_path;
		}

		/// <summary>
		/// Collapses an access list into up to four labels in fixed order: read, write (for
		/// WriteData or AppendData), delete, and other for anything left over.
		/// </summary>
		public static string MakeOmittedAccessList(string accessList)
		{
			// 施設向け対応：2018/07/24 機能プロセスからの監査ログネット送信対応のアクセス権限の省略 Start
			string omittedAccessList = "";

			bool isRead = false;
			bool isWrite = false;
			bool isDelete = false;
			bool isOther = false;

			// 施設向け対応：2018/08/20 機能プロセスからの監査ログネット送信対応のアクセス権限の省略ロジック修正 Start

			List<string> accessListElementsList = new List<string>();
			// Entries are split on commas and trimmed; a null input throws here. An empty input
			// yields one empty entry, which ends up counted as other.
			string[] protoAccessListElements = accessList.Split(',');
			foreach (string element in protoAccessListElements)
			{
				accessListElementsList.Add(element.Trim());
			}

			// List.Remove drops only the first match, so a duplicated ReadData leaves one copy
			// behind that counts as other.
			if (accessListElementsList.Remove(FilesystemAccessListString.ReadData))
			{
				isRead = true;
			}

			if (accessListElementsList.Remove(FilesystemAccessListString.WriteData))
			{
				isWrite = true;
			}

			if (accessListElementsList.Remove(FilesystemAccessListString.AppendData))
			{
				isWrite = true;
			}

			if (accessListElementsList.Remove(FilesystemAccessListString.Delete))
			{
				isDelete = true;
			}

			if(accessListElementsList.Count > 0)
			{
				isOther = true;
			}

			List<string> omittedAccessListArray = new List<string>();
			if (isRead)
			{
				omittedAccessListArray.Add("読み取り");
			}
			if (isWrite)
			{
				omittedAccessListArray.Add("書き込み");
			}
			if (isDelete)
			{
				omittedAccessListArray.Add("削除");
			}
			if (isOther)
			{
				omittedAccessListArray.Add("その他");
			}

			// At least one label is always present: Split yields at least one entry, and if every
			// entry was removed, one of the read, write or delete flags was set. That is why
			// removing the trailing comma never runs on an empty builder.
			StringBuilder sb = new StringBuilder();

			foreach (string listElement in omittedAccessListArray)
			{
				sb.Append(listElement).Append(",");
			}
			// Example: ReadData, AppendData and one unrelated entry give 読み取り,書き込み,その他.
			omittedAccessList = sb.Remove(sb.Length-1, 1).ToString();
			// 施設向け対応：2018/08/20 機能プロセスからの監査ログネット送信対応のアクセス権限の省略ロジック修正 End

			return omittedAccessList;
			// 施設向け対応：2018/07/24 機能プロセスからの監査ログネット送信対応のアクセス権限の省略 End
		}
	}


	public class ShareFileAuditLog : FileAuditLog
	{
		public string IpPort { get; set; }
		public string ShareName { get; set; }
		public string ShareLocalPath { get; set; }
		public string RelativeTargetName { get; set; }

		public ShareFileAuditLog()
		{}

		public ShareFileAuditLog(ShareFileAuditLog originalShareFileAuditLog)
			: base(originalShareFileAuditLog)
		{
			this.IpPort = originalShareFileAuditLog.IpPort;
			this.ShareName = originalShareFileAuditLog.ShareName;
			this.ShareLocalPath = originalShareFileAuditLog.ShareLocalPath;
			this.RelativeTargetName = originalShareFileAuditLog.RelativeTargetName;
		}
	}


	/// <summary>
	/// Two independent lists, each starting empty rather than null; the setters replace a list
	/// reference without copying it.
	/// </summary>
	public class SummarizedAuditLogInfo
	{
		private List<AuditLog> summaryOnlyAuditLogList = new List<AuditLog>();
		public List<AuditLog> SummaryOnlyAuditLogList
		{
			get { return summaryOnlyAuditLogList; }
			set { summaryOnlyAuditLogList = value; }
		}

		private List<AuditLog> summarizedAuditLogList = new List<AuditLog>();
		public List<AuditLog> SummarizedAuditLogList
		{
			get { return summarizedAuditLogList; }
			set { summarizedAuditLogList = value; }
		}
	}


	/// <summary>
	/// Pairs an item name with its content, both set by the constructor and still writable
	/// afterwards.
	/// </summary>
	public class AuditLogDetail
	{
		public string ItemName { get; set; }
		public string Content { get; set; }

		public AuditLogDetail(string itemName, string content)
		{
			this.ItemName = itemName;
			this.Content = content;
		}
	}
}
