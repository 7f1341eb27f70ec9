// Stand-in for the host program's native objects and the functions that reach them; not the host's
// code. The objects live in unmanaged memory, as the real ones do.
using System;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD._internal
{
    public struct AcDbMPolygon
    {
    }

    public struct AcDbMPolygonNode
    {
    }

    public unsafe struct AcDbMPolygonCrossing
    {
        // Separately allocated: [0] is the loop index, [1] the edge index.
        internal int* m_data;
    }

    /// <summary>
    /// A growable array of crossing pointers; removing an element does not delete the crossing.
    /// </summary>
    public unsafe struct AcDbMPolygonCrossingArray
    {
        internal AcDbMPolygonCrossing** m_items;
        private int m_length;

        public int length()
        {
            return m_length;
        }

        public AcDbMPolygonCrossing* at(int index)
        {
            CheckIndex(index, m_length - 1);
            return m_items[index];
        }

        public void setAt(int index, AcDbMPolygonCrossing* crossing)
        {
            CheckIndex(index, m_length - 1);
            m_items[index] = crossing;
        }

        public int find(AcDbMPolygonCrossing* crossing)
        {
            for (int i = 0; i < m_length; i++)
            {
                if (m_items[i] == crossing)
                    return i;
            }
            return -1;
        }

        public int append(AcDbMPolygonCrossing* crossing)
        {
            insertAt(m_length, crossing);
            return m_length - 1;
        }

        public void insertAt(int index, AcDbMPolygonCrossing* crossing)
        {
            CheckIndex(index, m_length);
            m_items = (AcDbMPolygonCrossing**)NativeMemory.Realloc(m_items, (nuint)((m_length + 1) * sizeof(AcDbMPolygonCrossing*)));
            for (int i = m_length; i > index; i--)
                m_items[i] = m_items[i - 1];
            m_items[index] = crossing;
            m_length++;
        }

        public void removeAt(int index)
        {
            CheckIndex(index, m_length - 1);
            m_length--;
            for (int i = index; i < m_length; i++)
                m_items[i] = m_items[i + 1];
        }

        public void removeAll()
        {
            m_length = 0;
        }

        // Unmanaged memory has no bounds of its own; a bad index must not reach it.
        private static void CheckIndex(int index, int last)
        {
            if (index < 0 || index > last)
                throw new IndexOutOfRangeException();
        }
    }

    public static unsafe class Module1
    {
        public static int im_LoopIndex(AcDbMPolygonCrossing* crossing)
        {
            return crossing->m_data[0];
        }

        public static void im_SetLoopIndex(AcDbMPolygonCrossing* crossing, int value)
        {
            crossing->m_data[0] = value;
        }

        public static int im_EdgeIndex(AcDbMPolygonCrossing* crossing)
        {
            return crossing->m_data[1];
        }

        public static void im_SetEdgeIndex(AcDbMPolygonCrossing* crossing, int value)
        {
            crossing->m_data[1] = value;
        }

        public static void im_DeleteData(AcDbMPolygonCrossing* crossing)
        {
            NativeMemory.Free(crossing->m_data);
            crossing->m_data = null;
        }

        /// <summary>
        /// Releases every crossing in the array, leaving the array empty.
        /// </summary>
        public static void im_DeleteArray(AcDbMPolygonCrossingArray* array)
        {
            for (int i = 0; i < array->length(); i++)
            {
                AcDbMPolygonCrossing* crossing = array->at(i);
                im_DeleteData(crossing);
                delete(crossing);
            }
            array->removeAll();
        }

        public static void delete(AcDbMPolygonCrossing* crossing)
        {
            NativeMemory.Free(crossing);
        }

        public static void delete(AcDbMPolygonCrossingArray* array)
        {
            NativeMemory.Free(array->m_items);
            NativeMemory.Free(array);
        }

        /// <summary>
        /// For the host's part: a native crossing with the given indices.
        /// </summary>
        public static IntPtr NewCrossing(int loopIndex, int edgeIndex)
        {
            AcDbMPolygonCrossing* crossing = (AcDbMPolygonCrossing*)NativeMemory.Alloc((nuint)sizeof(AcDbMPolygonCrossing));
            crossing->m_data = (int*)NativeMemory.Alloc(2 * sizeof(int));
            crossing->m_data[0] = loopIndex;
            crossing->m_data[1] = edgeIndex;
            return (IntPtr)crossing;
        }

        /// <summary>
        /// For the host's part: an empty native crossing array.
        /// </summary>
        public static IntPtr NewCrossingArray()
        {
            return (IntPtr)NativeMemory.AllocZeroed((nuint)sizeof(AcDbMPolygonCrossingArray));
        }
    }
}
