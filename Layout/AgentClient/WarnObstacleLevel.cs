/*
 * Severity of a warning or failure as a WCF enum with values 1 and 2; under a data contract only
 * members marked EnumMember can be serialized, so both are marked.
 */
namespace Layout.AgentClient
{
    /// <summary>
    /// 警告・障害の重要度
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "WarnObstacleLevel", Namespace = "wcf")]
    public enum WarnObstacleLevel : int
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Warning = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
    }
}
