using System.Runtime.CompilerServices;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses
{
    /// <summary>
    /// Base of the application-wide store: properties keep their values under their own name
    /// through ReadValue/WriteValue, which the derived store implements.
    /// </summary>
    public abstract class PersistentInstances
    {
        protected abstract object ReadValue(string ObjectName);

        protected abstract void WriteValue(string ObjectName, object ObjectValue);

        /// <summary>A value never written reads as default(T).</summary>
        protected T GetValue<T>([CallerMemberName] string ObjectName = null)
        {
            object value = ReadValue(ObjectName);
            return value == null ? default(T) : (T)value;
        }

        protected void SetValue(object ObjectValue, [CallerMemberName] string ObjectName = null)
        {
            WriteValue(ObjectName, ObjectValue);
        }
    }
}
