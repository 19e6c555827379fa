// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry: plain value types.
namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
    }

    /// <summary>Nothing reads a scale back here, so it keeps none.</summary>
    public struct Scale3d
    {
        public Scale3d(double x, double y, double z) { }
    }
}
