// Stand-in for the host program's Runtime types that the wrappers use; not the host's code.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// Names the native class that a managed type wraps.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
    public sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string nativeClassName)
        {
        }
    }

    /// <summary>
    /// Holds a pointer to a native object; Dispose deletes it only when the wrapper owns it.
    /// </summary>
    public abstract class DisposableWrapper : IDisposable
    {
        private IntPtr m_imp;
        private readonly bool m_autoDelete;

        protected DisposableWrapper(IntPtr unmanagedPointer, bool autoDelete)
        {
            m_imp = unmanagedPointer;
            m_autoDelete = autoDelete;
        }

        public IntPtr UnmanagedObject
        {
            get { return m_imp; }
        }

        public void Dispose()
        {
            if (m_autoDelete)
                DeleteUnmanagedObject();
            m_imp = IntPtr.Zero;
        }

        protected virtual void DeleteUnmanagedObject()
        {
        }
    }
}
