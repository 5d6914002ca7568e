/*
 * A process-wide name-to-object registry, reached through the single static Instance.
 */
using System.Collections.Generic;

namespace Garretor.Dispenser
{
    /// <summary>
    /// 全局管理器注册表
    /// </summary>
    public class GlobalManager
    {
        public static GlobalManager Instance { get; } = new GlobalManager();

        private readonly Dictionary<string, object> _managers = new Dictionary<string, object>();

        /// <summary>
        /// 按名称注册管理器
        /// </summary>
        public void RegisterManager(string name, object manager)
        {
            // Registering an existing name replaces the earlier object.
            _managers[name] = manager;
        }

        /// <summary>
        /// 按名称获取管理器，未注册时为默认值
        /// </summary>
        public T GetManager<T>(string name)
        {
            // The cast throws InvalidCastException when the stored object is not a T. An unknown
            // name yields null for reference types.
            return _managers.TryGetValue(name, out object manager) ? (T)manager : default(T);
        }
    }
}
