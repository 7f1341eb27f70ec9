/*
 * Checks that loops hold bulge vertices, and that the loop collection works as a typed list.
 * Through IList, the loop collection rejects anything that is not a loop.
 */
using System;
using System.Collections;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Xunit;

public class LoopTests
{
    [Fact]
    public void LoopsHoldBulgeVerticesAndTheCollectionOnlyLoops()
    {
        var square = new MPolygonLoop { new BulgeVertex(new Point2d(0, 0), 0), new BulgeVertex(new Point2d(1, 0), 0.5) };
        var other = new MPolygonLoop();
        Assert.Equal(0.5, square[1].Bulge);

        var loops = new MPolygonLoopCollection();
        Assert.Equal(0, loops.Add(square));
        // Gives [other, square]. The set that follows gives [square, square], and Remove takes out
        // only the first match, leaving one loop.
        loops.Insert(0, other);
        Assert.Equal(1, loops.IndexOf(square));
        Assert.Same(other, loops[0]);
        loops[0] = square;
        loops.Remove(square);
        Assert.False(loops.Contains(other));
        var copy = new MPolygonLoop[2];
        loops.CopyTo(copy, 1);
        Assert.Same(square, copy[1]);

        IList list = loops;
        // A bulge vertex is not a loop, so the untyped add throws.
        Assert.Throws<InvalidCastException>(() => list.Add(new BulgeVertex(new Point2d(2, 2), 0)));
        Assert.Throws<InvalidCastException>(() => list.Insert(0, "not a loop"));
        Assert.Throws<InvalidCastException>(() => list[0] = 1);
        Assert.Single(list);
    }
}
