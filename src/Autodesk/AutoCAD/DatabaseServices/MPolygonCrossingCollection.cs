using System;
using Autodesk.AutoCAD._internal;

internal partial class MPolygonCrossingEnumerator
{
    public virtual object Current
    {
        get
        {
            return m_col[m_i];
        }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class MPolygonCrossingCollection
    {
        /// <summary>
        /// Get wraps the native element without taking ownership; set stores the crossing's native
        /// object.
        /// </summary>
        public unsafe MPolygonCrossing this[int index]
        {
            get
            {
                return new MPolygonCrossing((IntPtr)GetImpObj()->at(index), false);
            }
            set
            {
                GetImpObj()->setAt(index, value.GetImpObj());
            }
        }

        /// <summary>
        /// These members work on the native array, so a crossing is found by its native object,
        /// not by which wrapper holds it.
        /// </summary>
        public unsafe int Add(MPolygonCrossing value)
        {
            return GetImpObj()->append(value.GetImpObj());
        }

        public bool Contains(MPolygonCrossing value)
        {
            return IndexOf(value) >= 0;
        }

        public unsafe int IndexOf(MPolygonCrossing value)
        {
            return GetImpObj()->find(value.GetImpObj());
        }

        public unsafe void Insert(int index, MPolygonCrossing value)
        {
            GetImpObj()->insertAt(index, value.GetImpObj());
        }

        /// <summary>
        /// Takes the crossing out of the array without deleting it; a crossing that is not there
        /// is left alone.
        /// </summary>
        public void Remove(MPolygonCrossing value)
        {
            int index = IndexOf(value);
            if (index >= 0)
            {
                RemoveAt(index);
            }
        }

        public unsafe void RemoveAt(int index)
        {
            GetImpObj()->removeAt(index);
        }

        public unsafe void Clear()
        {
            GetImpObj()->removeAll();
        }
    }
}
