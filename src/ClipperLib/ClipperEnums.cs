/*
 * Option enums for the Clipper polygon library: whether a path is subject or clip, the fill rule,
 * the boolean operation, and how offset paths join at corners and end.
 */
namespace ClipperLib {
    public enum PolyType
    {
        ptSubject,
        ptClip
    };
    /// <summary>
    /// Fill rules decide from a region's winding number whether it is inside: even-odd uses its
    /// parity, nonzero any nonzero count, and positive or negative only that sign.
    /// </summary>
    public enum PolyFillType
    {
        pftEvenOdd,
        pftNonZero,
        pftPositive,
        pftNegative
    };
    public enum ClipType
    {
        ctIntersection,
        ctUnion,
        ctDifference,
        ctXor
    };
    public enum JoinType
    {
        jtSquare,
        jtRound,
        jtMiter
    };
    public enum EndType
    {
        etClosedPolygon,
        etClosedLine,
        etOpenButt,
        etOpenSquare,
        etOpenRound
    };

    //used internally ...
    internal enum EdgeSide { esLeft, esRight };
    internal enum Direction { dRightToLeft, dLeftToRight };
}
