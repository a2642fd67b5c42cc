// Stand-in for the Microsoft.ProjectOxford.Face package (not served here): the detection results.
using System;

namespace Microsoft.ProjectOxford.Face.Contract
{
    public class Face
    {
        /// <summary>A new id per detection when ids were asked for, else empty.</summary>
        public Guid FaceId { get; set; }

        public FaceRectangle FaceRectangle { get; set; }
    }

    /// <summary>Where the face is, in pixels of the decoded image.</summary>
    public class FaceRectangle
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    /// <summary>Attributes a caller may ask for; none is computed by this stand-in.</summary>
    public enum FaceAttributeType
    {
        Age,
        Gender,
        HeadPose,
        Smile
    }
}
