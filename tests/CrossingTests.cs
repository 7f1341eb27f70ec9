/*
 * Exercises the crossing wrappers and their collection against native memory. The tests check that
 * indices are shared through native objects, that the collection works both as a typed list and as
 * an untyped IList, and how foreach behaves when the collection shrinks.
 */
using System;
using System.Collections;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD._internal;
using Xunit;

public class CrossingTests
{
    // An owning collection over a new native array, holding crossings (i, 10 * i) for i < count.
    private static MPolygonCrossingCollection NewCollection(int count)
    {
        // The array belongs to the collection. Each crossing wrapper passes autoDelete false, so
        // only its native pointer goes into the array.
        var crossings = new MPolygonCrossingCollection(Module1.NewCrossingArray(), true);
        for (int i = 0; i < count; i++)
            crossings.Add(new MPolygonCrossing(Module1.NewCrossing(i, 10 * i), false));
        return crossings;
    }

    [Fact]
    public void IndicesAreReadFromAndWrittenToTheNativeObject()
    {
        var owner = new MPolygonCrossing(Module1.NewCrossing(1, 2), true);
        // A second, non-owning wrapper over the same native crossing, so both wrappers see the
        // same indices.
        var other = new MPolygonCrossing(owner.UnmanagedObject, false);
        Assert.Equal((1, 2), (other.LoopIndex, other.EdgeIndex));

        owner.LoopIndex = 7;
        owner.EdgeIndex = 9;
        Assert.Equal((7, 9), (other.LoopIndex, other.EdgeIndex));

        // A wrapper that does not own the native object leaves it alone.
        other.Dispose();
        Assert.Equal(7, owner.LoopIndex);
        owner.Dispose();
        // The second Dispose runs after the pointer has been cleared. The test passes only if that
        // call does not throw.
        owner.Dispose();
    }

    [Fact]
    public void CollectionWorksAsAList()
    {
        // Holds (0,0), (1,10) and (2,20).
        using var crossings = NewCollection(3);
        Assert.Equal(3, crossings.Count);
        Assert.Equal(20, crossings[2].EdgeIndex);

        // Found by its native object, whichever wrapper holds it.
        var last = new MPolygonCrossing(crossings[2].UnmanagedObject, false);
        Assert.True(crossings.Contains(last));
        Assert.Equal(2, crossings.IndexOf(last));
        crossings.Remove(last);
        Assert.False(crossings.Contains(last));
        Assert.Equal(-1, crossings.IndexOf(last));
        // Removing a crossing that is no longer present leaves the count at 2.
        crossings.Remove(last);
        Assert.Equal(2, crossings.Count);

        crossings.Insert(0, last);
        Assert.Equal(new[] { 2, 0, 1 }, LoopIndices(crossings));
        MPolygonCrossing first = crossings[1];
        // Starting from [2,0,1]: RemoveAt gives [2,1], the set gives [2,0], and Add appends loop 3
        // at index 2. removeAt only shifts pointers, so first stays valid.
        crossings.RemoveAt(1);
        crossings[1] = first;
        Assert.Equal(2, crossings.Add(new MPolygonCrossing(Module1.NewCrossing(3, 30), false)));
        Assert.Equal(new[] { 2, 0, 3 }, LoopIndices(crossings));

        var typed = new MPolygonCrossing[4];
        // Offset 1 fills typed[1..3] with loops 2, 0 and 3, so typed[2] is first.
        crossings.CopyTo(typed, 1);
        Assert.Equal(first.UnmanagedObject, typed[2].UnmanagedObject);
        var untyped = new object[3];
        crossings.CopyTo((Array)untyped, 0);
        Assert.Equal(30, ((MPolygonCrossing)untyped[2]).EdgeIndex);

        IList list = crossings;
        var fourth = new MPolygonCrossing(Module1.NewCrossing(4, 40), false);
        // Replaces loop 3. Remove and Add then restore [2,0,4], and Insert gives [5,2,0,4].
        list[2] = fourth;
        Assert.Equal(4, ((MPolygonCrossing)list[2]).LoopIndex);
        Assert.True(list.Contains(fourth));
        list.Remove(fourth);
        Assert.Equal(-1, list.IndexOf(fourth));
        Assert.Equal(2, list.Add(fourth));
        list.Insert(0, new MPolygonCrossing(Module1.NewCrossing(5, 50), false));
        Assert.Equal(new[] { 5, 2, 0, 4 }, LoopIndices(crossings));
        Assert.Throws<InvalidCastException>(() => list.Add("not a crossing"));
        Assert.Throws<InvalidCastException>(() => list[0] = 1);

        lock (list.SyncRoot)
        {
            // Clear calls removeAll, which sets the length to zero without freeing any crossing.
            list.Clear();
        }
        Assert.Empty(crossings);
    }

    [Fact]
    public void ForeachEndsEarlyWhenTheCollectionShrinks()
    {
        using var crossings = NewCollection(3);
        var seen = new System.Collections.Generic.List<int>();
        foreach (MPolygonCrossing crossing in crossings)
        {
            seen.Add(crossing.LoopIndex);
            // After the first item, removing index 2 leaves loops 0 and 1. The test expects
            // enumeration to stop after index 1 without throwing.
            if (seen.Count == 1)
                crossings.RemoveAt(2);
        }
        Assert.Equal(new[] { 0, 1 }, seen);
    }

    private static int[] LoopIndices(MPolygonCrossingCollection crossings)
    {
        var result = new int[crossings.Count];
        for (int i = 0; i < result.Length; i++)
            result[i] = crossings[i].LoopIndex;
        return result;
    }
}
