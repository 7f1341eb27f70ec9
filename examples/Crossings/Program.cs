/*
 * Builds a native crossing array, wraps it in a collection that owns it, and walks through the
 * collection's list operations. It also builds a pair of bulge-vertex loops and prints the loop
 * direction names. Every read and write on a crossing goes through to native memory, so a change
 * made through one wrapper shows up in any later listing.
 */
using System;
using System.Collections;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD._internal;

unsafe
{
    // The host's part: a native array of crossings, handed to the library as an owning wrapper.
    IntPtr array = Module1.NewCrossingArray();
    // Appends four native crossings as (loop, edge) = (0,1), (1,2), (2,3), (3,4).
    for (int i = 0; i < 4; i++)
        ((AcDbMPolygonCrossingArray*)array)->append((AcDbMPolygonCrossing*)Module1.NewCrossing(i, i + 1));
    // Looks up a non-public instance constructor. The second argument, true, makes the collection
    // own the native array.
    var crossings = (MPolygonCrossingCollection)Activator.CreateInstance(typeof(MPolygonCrossingCollection),
        BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { array, true }, null);

    // Each foreach item comes from the enumerator's Current, which reads the collection's indexer,
    // so it is a fresh non-owning wrapper over the native crossing.
    void List(string title)
    {
        Console.WriteLine(title);
        foreach (MPolygonCrossing crossing in crossings)
            Console.WriteLine($"  loop {crossing.LoopIndex}, edge {crossing.EdgeIndex}");
    }

    List("Crossings:");
    // The indexer's wrapper writes to the native crossing itself, so the next listing shows loop
    // 7, edge 8 at position 1.
    crossings[1].LoopIndex = 7;
    crossings[1].EdgeIndex = 8;
    List("After changing the second crossing to loop 7, edge 8:");

    MPolygonCrossing third = crossings[2];
    // third wraps (2,3) at position 2, so this prints IndexOf 2 and Contains True. After Remove it
    // prints -1 and False; after Insert it prints 0.
    Console.WriteLine($"Third crossing: IndexOf {crossings.IndexOf(third)}, Contains {crossings.Contains(third)}");
    crossings.Remove(third);
    Console.WriteLine($"Removed: IndexOf {crossings.IndexOf(third)}, Contains {crossings.Contains(third)}");
    crossings.Insert(0, third);
    Console.WriteLine($"Inserted at the front: IndexOf {crossings.IndexOf(third)}, Contains {crossings.Contains(third)}");
    var copy = new MPolygonCrossing[crossings.Count];
    crossings.CopyTo(copy, 0);
    // Prints (2, 3), (0, 1), (7, 8), (3, 4).
    Console.WriteLine("Copied to an array: " + string.Join(", ", Array.ConvertAll(copy, c => $"({c.LoopIndex}, {c.EdgeIndex})")));

    // Adding a value that is not a crossing through the untyped IList is expected to throw
    // InvalidCastException.
    try
    {
        ((IList)crossings).Add("not a crossing");
    }
    catch (InvalidCastException e)
    {
        Console.WriteLine("Adding a string through IList: " + e.GetType().Name + ": " + e.Message);
    }

    var loops = new MPolygonLoopCollection();
    loops.Add(new MPolygonLoop { new BulgeVertex(new Point2d(0, 0), 0), new BulgeVertex(new Point2d(4, 0), 0), new BulgeVertex(new Point2d(4, 4), 0), new BulgeVertex(new Point2d(0, 4), 0) });
    // Both vertices have bulge 1, so the edges leaving them are arcs rather than straight
    // segments.
    loops.Add(new MPolygonLoop { new BulgeVertex(new Point2d(1, 1), 1), new BulgeVertex(new Point2d(3, 1), 1) });
    for (int i = 0; i < loops.Count; i++)
        Console.WriteLine($"Loop {i}: {loops[i].Count} vertices");
    // Enum.GetNames returns the names ordered by their underlying values.
    Console.WriteLine("Loop directions: " + string.Join(", ", Enum.GetNames(typeof(LoopDirection))));

    // The collection was built with autoDelete true, so Dispose calls DeleteUnmanagedObject before
    // clearing the pointer.
    crossings.Dispose();
    Console.WriteLine("Collection disposed.");
}
