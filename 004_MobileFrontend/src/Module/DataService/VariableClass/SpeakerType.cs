namespace MobileFrontend.Module.DataService.VariableClass
{
    /// <summary>
    /// Zero is None, so a speaker field left unset reads as the muted value.
    /// </summary>
    public enum SpeakerType: byte
    {
        /// <summary>
        /// 禁言
        /// </summary>
        None = 0x00,
        /// <summary>
        /// 其他人
        /// </summary>
        Other = 0x01,
        /// <summary>
        /// 管理员
        /// </summary>
        Manager = 0x02,
        /// <summary>
        /// 自己
        /// </summary>
        Self = 0x03,
        /// <summary>
        /// 离开
        /// </summary>
        Leave = 0x04,
    }
}
