/*
 * Holds a point in integer geometry as two 64-bit coordinates, X and Y, with no behaviour.
 */
namespace ClipperLib
{
    //------------------------------------------------------------------------------
    // IntPoint structure
    // used in integer geometry
    //------------------------------------------------------------------------------

    public struct IntPoint
    {
        public long X;
        public long Y;
    }
}
