namespace Layout.AgentClient
{
    /// <summary>
    /// 保存先ストレージ種別 (BasicSetting の Arc_Dir_StorageType / CSVOutputStorageType の値)
    /// </summary>
    public enum StorageType : int
    {
        /// <summary>ローカルストレージ</summary>
        Local = 0,

        /// <summary>ネットワークストレージ</summary>
        Network = 1,
    }
}
