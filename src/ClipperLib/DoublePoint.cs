/*
 * Holds a point with double coordinates, built from two numbers (both default to zero), copied
 * field by field from another DoublePoint, or converted from an IntPoint's X and Y.
 */
namespace ClipperLib
{
    //------------------------------------------------------------------------------
    // DoublePoint structure
    // used in floatingpoint geometry
    //------------------------------------------------------------------------------

    public struct DoublePoint
    {
        public double X;
        public double Y;

        public DoublePoint(double x = 0, double y = 0)
        {
            this.X = x;
            this.Y = y;
        }

        public DoublePoint(DoublePoint dp)
        {
            this.X = dp.X;
            this.Y = dp.Y;
        }

        public DoublePoint(IntPoint ip)
        {
            this.X = ip.X;
            this.Y = ip.Y;
        }
    }
}
