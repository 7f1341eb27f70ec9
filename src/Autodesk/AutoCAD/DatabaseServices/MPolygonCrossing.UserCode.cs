/*
 * Wraps one native crossing record and exposes its loop and edge indices as properties that read
 * and write the native object directly. Only internal code creates instances, and disposal frees
 * the record's data before deleting the record.
 */
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD._internal;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [Wrapper("AcDbMPolygonCrossing")]
    public sealed class MPolygonCrossing : DisposableWrapper
    {
        internal unsafe AcDbMPolygonCrossing *GetImpObj() 
        {
            return (AcDbMPolygonCrossing *)this.UnmanagedObject.ToPointer(); 
        }
        
        // This constructor is internal, since end users are not allowed to create instances of
        // MPolygonCrossing.
        //
        internal MPolygonCrossing(IntPtr unmanagedObjPtr, bool autoDelete)  
                : base(unmanagedObjPtr, autoDelete) 
        { 
        }

        public unsafe int LoopIndex
        {
            get { return Module1.im_LoopIndex(GetImpObj()); }
            set { Module1.im_SetLoopIndex(GetImpObj(), value); }
        }

        public unsafe int EdgeIndex
        {
            get { return Module1.im_EdgeIndex(GetImpObj()); }
            set { Module1.im_SetEdgeIndex(GetImpObj(), value); }
        }

        protected sealed override unsafe void DeleteUnmanagedObject()
        {
            // A zero pointer makes disposal a no-op. The data is released before the object is
            // deleted, because after deletion there is nothing left to release it through.
            AcDbMPolygonCrossing *pObj = (AcDbMPolygonCrossing *)UnmanagedObject.ToPointer();
            if (pObj != null)
            {
                Module1.im_DeleteData(pObj);
                Module1.delete(pObj);
            }
        }

    } 
} 
