using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD._internal;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [Wrapper("AcDbMPolygonNode")]
    public sealed class MPolygonNode : DisposableWrapper
    {
        /// <summary>
        /// Raw pointer to the owning polygon, kept alongside the node's own native pointer; this
        /// wrapper never frees it.
        /// </summary>
        private unsafe AcDbMPolygon *m_parent;

        internal unsafe AcDbMPolygonNode *GetImpObj() 
        {
            return (AcDbMPolygonNode *)this.UnmanagedObject.ToPointer(); 
        }
        
        // This constructor is internal, since end users are not allowed to create instances of
        // MPolygonNode.
        // 
        internal unsafe MPolygonNode(IntPtr parentUnmanagedObj, IntPtr unmanagedObj, bool autoDelete)
            : base(unmanagedObj, autoDelete) 
        {
            m_parent = (AcDbMPolygon *)parentUnmanagedObj.ToPointer();
        }
    } 

    /// <summary>
    /// Values mirror the native loopDir enumeration, so Exterior must stay 0, Interior 1 and
    /// Annotation 2.
    /// </summary>
    [Wrapper("AcDbMPolygon::loopDir")]
    public enum LoopDirection
    {
        /// <summary>
        /// LoopDirection Interior
        /// </summary>
        Interior = 1,
        /// <summary>
        /// LoopDirection Exterior
        /// </summary>
        Exterior = 0,
        /// <summary>
        /// LoopDirection Annotation
        /// </summary>
        Annotation = 2,
    }

}
