// Stand-in for Android's Java.Lang.Annotation, Org.W3c.Dom and Org.Xml.Sax namespaces (Mono.Android): generated bindings
// import them; only the base interfaces exist.
using Android.Runtime;

namespace Java.Lang.Annotation
{
    public interface IAnnotation : IJavaObject
    {
        Java.Lang.Class AnnotationType();
    }
}

namespace Org.W3c.Dom
{
    public interface INode : IJavaObject
    {
        string NodeName { get; }
        string NodeValue { get; set; }
    }
}

namespace Org.Xml.Sax
{
    public interface IContentHandler : IJavaObject
    {
        void StartDocument();
        void EndDocument();
    }
}
