/*
 * Presents a native array of crossing records as a non-generic IList. Count comes straight from
 * the native array's length. Each object-typed IList member casts its argument and forwards to the
 * typed overload. Enumeration walks indices from zero up to Count. The enumerator holds the
 * collection and a position that starts at -1, so the first MoveNext lands on index 0. Count is
 * re-read on every step, so it reflects the native length at that moment. Disposal frees the
 * array's contents, then the array.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD._internal;
using Autodesk.AutoCAD.Geometry;

internal partial class MPolygonCrossingEnumerator : System.Collections.IEnumerator
{
    Autodesk.AutoCAD.DatabaseServices.MPolygonCrossingCollection m_col;
    int m_i;
    
    public MPolygonCrossingEnumerator(Autodesk.AutoCAD.DatabaseServices.MPolygonCrossingCollection col) 
    {        
        m_col = col;
        // -1 means before the first element, so MoveNext must be called once before any element is
        // read.
        m_i = -1;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool MoveNext()
    {
        // The position is incremented before the comparison. With Count 2, successive calls return
        // true (position 0), true (position 1), then false (position 2), and every later call also
        // returns false as the position keeps growing.
        m_i++;
        return m_i < m_col.Count;
    }
    
    public virtual void Reset()
    {
        m_i = -1;
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    [Wrapper("AcDbMPolygonCrossingArray")]
    public sealed partial class MPolygonCrossingCollection : DisposableWrapper, IList
    {
        internal unsafe AcDbMPolygonCrossingArray* GetImpObj() 
        {
            return (AcDbMPolygonCrossingArray*)this.UnmanagedObject.ToPointer();
        }
        
        internal MPolygonCrossingCollection(IntPtr unmanagedObjPtr, bool autoDelete)
               : base(unmanagedObjPtr, autoDelete) 
        { 
        }
        
        protected sealed override unsafe void DeleteUnmanagedObject()
        {
            // A zero pointer is skipped. The array's contents are released before the array object
            // itself is deleted.
            AcDbMPolygonCrossingArray *pObj = (AcDbMPolygonCrossingArray *)UnmanagedObject.ToPointer();
            if (pObj != null)
            {
               Module1.im_DeleteArray(pObj);
               Module1.delete(pObj);
            }
        }

        /// <summary>
        /// Copies all elements of the collection to an array.
        /// </summary>
        /// <param name="myarray">The array to copy to.</param>
        /// <param name="index">The starting index.</param>
        public void CopyTo(MPolygonCrossing[] myarray, int index)
        {
            // Element i goes to slot i + index. For example, index 3 with Count 2 fills slots 3
            // and 4. The target must have room, or the array indexer throws
            // IndexOutOfRangeException.
            for (int i = 0; i < Count; i++)
            {
                myarray[i + index] = this[i];
            }
        }

        /// <summary>
        /// Copies all elements of the collection to an array.
        /// </summary>
        /// <param name="array">The array to copy to.</param>
        /// <param name="index">The starting index.</param>
        public void CopyTo(System.Array array, int index)
        {
            // Uses the same slot mapping as the typed overload but goes through Array.SetValue, so
            // the target's element type must accept MPolygonCrossing.
            for (int i = 0; i < Count; i++)
            {
                array.SetValue(this[i], i + index);
            }
        }

        #region IList Members

        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                // The cast throws InvalidCastException for a value of any other type, while null
                // passes through the cast.
                this[index] = (MPolygonCrossing) value;
            }
        }

        #endregion

        #region ICollection Members

        public int Count
        {
            get
            {
                // Reads the native array's length on every call rather than caching it.
                unsafe{  return ((AcDbMPolygonCrossingArray*)this.UnmanagedObject)->length();}
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return new MPolygonCrossingEnumerator(this);
        }

        /// <summary>
        /// Returns the collection itself, so callers can lock on it through ICollection.SyncRoot.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        public bool IsSynchronized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Provides no built-in locking, so callers that share the collection must lock
                // SyncRoot themselves.
                return false;
            }
        }

        #endregion

        #region IList Members

        public bool IsFixedSize
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public int Add(object value)
        {
             // Here and in the members below, the cast runs before the typed overload is called,
             // so a value that is not a crossing throws InvalidCastException first.
             return Add((MPolygonCrossing)value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Contains(object value)
        {
            return Contains((MPolygonCrossing)value);
        }

        public int IndexOf(object value)
        {
            return IndexOf((MPolygonCrossing)value);
        }

        public void Insert(int index, object value)
        {
            Insert(index, (MPolygonCrossing)value);
        }

        public bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public void Remove(object value)
        {
            Remove((MPolygonCrossing)value);
        }
        #endregion

    }
}
