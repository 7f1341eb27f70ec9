/*
 * Wraps a native multi-polygon entity: the managed object holds an unmanaged pointer, and
 * GetImpObj reinterprets it as the native type for direct calls.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD._internal;
using Autodesk.AutoCAD.Geometry;
using System.Runtime.CompilerServices;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [Wrapper("AcDbMPolygon")]
    public class MPolygon : Entity
    {
        internal unsafe AcDbMPolygon* GetImpObj() 
        {
            return (AcDbMPolygon *) this.UnmanagedObject.ToPointer(); 
        }
        protected internal MPolygon(IntPtr unmanagedObjPtr, bool autoDelete)
            : base(unmanagedObjPtr, autoDelete) { }

    }

}
