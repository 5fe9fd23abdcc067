namespace Balance
{
    /// <summary>
    /// 运行时数据基类
    /// </summary>
    public abstract class RuntimeBalanceObjectBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        protected RuntimeBalanceObjectBase()
        {
        }

        /// <summary>
        /// 数据名字
        /// </summary>
        [FullSerializer.fsIgnore] // written by BalanceObjectNameSetter as "!name"/"!id"
        public string name { get; set; }

        /// <summary>
        /// 唯一标识
        /// </summary>
        [FullSerializer.fsIgnore]
        public int uniqueId { get; set; }

        /// <summary>
        /// 用于判断数据是否存在
        /// </summary>
        public static implicit operator bool(RuntimeBalanceObjectBase exists)
        {
            // Plain reference check, so a null record gives false and any instance gives true,
            // whatever its name or uniqueId holds.
            return exists != null;
        }
    }
}
