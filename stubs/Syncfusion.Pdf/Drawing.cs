// Stand-in for the Syncfusion.Pdf package (not served here): the point, size and rectangle types,
// in points with the origin at the page's top-left.
namespace Syncfusion.Drawing
{
    public struct PointF
    {
        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }

    public struct SizeF
    {
        public SizeF(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }
        public float Height { get; set; }
    }

    public struct RectangleF
    {
        public RectangleF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        public PointF Location
        {
            get { return new PointF(X, Y); }
        }

        public SizeF Size
        {
            get { return new SizeF(Width, Height); }
        }
    }
}
