/*
 * Holds the loops of a multi-polygon. A loop is a bulge-vertex collection, and the loop collection
 * is a typed list over CollectionBase's inner list. Its OnValidate rejects any value that is not a
 * loop.
 */
using System;
using System.Collections;
using System.Reflection;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD._internal;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DefaultMember("Item")]
    public sealed class MPolygonLoop : BulgeVertexCollection
    {
        public MPolygonLoop()
        {
        }
    } 

    public class MPolygonLoopCollection : CollectionBase
    {
        public MPolygonLoopCollection() : base() 
        {
        }

        public MPolygonLoop this[int index]
        {
            get
            {
                return (MPolygonLoop)this.InnerList[index];
            }
            set
            {
                // Assigns straight into InnerList, which bypasses CollectionBase's validation
                // hooks, so OnValidate does not run here.
                this.InnerList[index] = value;
            }
        }

        public int Add(MPolygonLoop value)
        {
            // Also writes through InnerList without validation and returns the new item's index.
            return this.InnerList.Add(value);
        }
        public int IndexOf(MPolygonLoop value)
        {
            return this.InnerList.IndexOf(value);
        }
        public void Insert(int index, MPolygonLoop value)
        {
            this.InnerList.Insert(index, value);
        }

        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Contains(MPolygonLoop value)
        {
            return this.InnerList.Contains(value);
        }
        public void Remove(MPolygonLoop value)
        {
            this.InnerList.Remove(value);
        }

        public void CopyTo(MPolygonLoop[] Arr, int index)
        {
            this.InnerList.CopyTo(Arr, index);
        }

        /// <summary>
        /// CollectionBase calls this for changes made through its own IList members. Null or any
        /// non-loop value throws InvalidCastException, since the is test fails for both.
        /// </summary>
        protected override void OnValidate(object value)
        {
            if (!(value is MPolygonLoop))
                throw new System.InvalidCastException();
        }
    }
}
