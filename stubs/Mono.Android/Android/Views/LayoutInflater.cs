// Stand-in for Android's Android.Views.LayoutInflater (Mono.Android): inflates the app's real layout XML.
// Inflate(id) finds the layout's name through the app's Resource class (ActivityThread.ResourceClass.Layout), reads
// ActivityThread.ResourceDir/layout/NAME.xml and creates each element's view: short names from Android.Widget /
// Android.Views / Android.Webkit, dotted Java names ("android.support.v7.widget.Toolbar") as the C# type of the same
// namespace path, app views by C# full name through ActivityThread.ResolveClass; constructor (Context, IAttributeSet)
// if present, else (Context). <include>, <merge>, <requestFocus>, <tag> and <view class=...> work; children are nested
// with layout params from parent.GenerateLayoutParams(attrs). A few framework layouts (simple_list_item_1 ...) are built in.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    [Register("android/view/InflateException", DoNotGenerateAcw = true)]
    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException() { }
        public InflateException(string message) : base(message) { }
        public InflateException(string message, Java.Lang.Throwable cause) : base(message, cause) { }
        public InflateException(string message, System.Exception cause) : base(message + ": " + cause.GetType().Name + ": " + cause.Message) { InflateCause = cause; }
        public System.Exception InflateCause { get; }
    }

    [Register("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public class LayoutInflater : Java.Lang.Object
    {
        public interface IFactory : IJavaObject
        {
            View OnCreateView(string name, Context context, IAttributeSet attrs);
        }

        public interface IFactory2 : IFactory
        {
            View OnCreateView(View parent, string name, Context context, IAttributeSet attrs);
        }

        public interface IFilter : IJavaObject
        {
            bool OnLoadClass(Java.Lang.Class clazz);
        }

        readonly Context mContext;
        IFactory mFactory;
        IFactory2 mFactory2;

        protected LayoutInflater(Context context) { mContext = context; }
        protected LayoutInflater(LayoutInflater original, Context newContext) { mContext = newContext; mFactory = original.mFactory; mFactory2 = original.mFactory2; }
        protected LayoutInflater(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Creates a new inflater on every call; Android returns the context's own inflater
        /// service, so a factory set on one From result carries over to later calls there but not
        /// here.
        /// </summary>
        public static LayoutInflater From(Context context)
        {
            if (context == null) throw new Java.Lang.IllegalStateException("LayoutInflater not found.");
            return new LayoutInflater(context);
        }

        public static LayoutInflater FromContext(Context context) => From(context);

        public virtual Context Context => mContext;
        public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(this, newContext);
        public IFactory Factory
        {
            get => mFactory;
            set
            {
                if (mFactory != null) throw new Java.Lang.IllegalStateException("A factory has already been set on this LayoutInflater");
                mFactory = value;
            }
        }
        public IFactory2 Factory2
        {
            get => mFactory2;
            set
            {
                if (mFactory2 != null) throw new Java.Lang.IllegalStateException("A factory has already been set on this LayoutInflater");
                mFactory2 = value;
                // Setting Factory first and then Factory2 is allowed here and leaves the first
                // factory in mFactory; Android throws IllegalStateException once any factory has
                // been set.
                mFactory ??= value;
            }
        }
        /// <summary>
        /// Stored but never consulted during inflation; Android checks each view class against the
        /// filter and fails inflation for a class it rejects.
        /// </summary>
        public IFilter Filter { get; set; }

        // ---- inflate ----
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = ResourceTable.NameOf(resource, "Layout");
            if (name == null)
                throw new InflateException("Resource ID #0x" + resource.ToString("x") + " is not a layout");
            if (ResourceTable.IsFramework(resource))
                return InflateFramework(name, root, attachToRoot);
            var path = ResourceTable.FindLayoutFile(name);
            if (path == null)
                throw new InflateException("Binary XML file layout/" + name + ".xml not found (resource ID #0x" + resource.ToString("x") + ")");
            XDocument doc;
            try { doc = XDocument.Load(path, LoadOptions.SetLineInfo); }
            catch (XmlException e) { throw new InflateException("Binary XML file layout/" + name + ".xml: " + e.Message); }
            return Inflate(doc.Root, root, attachToRoot, "layout/" + name);
        }

        public View Inflate(XmlReader parser, ViewGroup root) => Inflate(parser, root, root != null);

        public View Inflate(XmlReader parser, ViewGroup root, bool attachToRoot)
        {
            var doc = XDocument.Load(parser, LoadOptions.SetLineInfo);
            return Inflate(doc.Root, root, attachToRoot, "xml");
        }

        View Inflate(XElement element, ViewGroup root, bool attachToRoot, string source)
        {
            if (element == null) throw new InflateException(source + ": no start tag found");
            var tag = element.Name.LocalName;
            try
            {
                if (tag == "merge")
                {
                    if (root == null || !attachToRoot)
                        throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                    InflateChildren(element, root, source, true);
                    return root;
                }
                var attrs = new XmlAttributeSet(element, source);
                var temp = CreateViewFromTag(root, tag, attrs);
                ViewGroup.LayoutParams p = null;
                if (root != null)
                {
                    p = root.GenerateLayoutParams(attrs);
                    if (!attachToRoot) temp.SetLayoutParamsSilently(p);
                }
                InflateChildren(element, temp, source, true);
                if (root != null && attachToRoot)
                {
                    root.AddView(temp, p);
                    return root;
                }
                return temp;
            }
            catch (InflateException) { throw; }
            catch (System.Exception e)
            {
                throw new InflateException(source + ": Binary XML file line #" + Line(element) + ": Error inflating class " + tag, e);
            }
        }

        static int Line(XElement e) => (e as IXmlLineInfo)?.LineNumber ?? -1;

        void InflateChildren(XElement parentElement, View parent, string source, bool finishInflate)
        {
            bool requestFocus = false;
            foreach (var child in parentElement.Elements())
            {
                var tag = child.Name.LocalName;
                switch (tag)
                {
                    case "requestFocus":
                        requestFocus = true;
                        continue;
                    case "tag":
                        {
                            var a = new XmlAttributeSet(child, source);
                            var id = ResourceTable.ResolveId(a.GetAttributeValue(ResourceTable.AndroidNs, "id"));
                            parent.SetTag(id, new Java.Lang.String(ResourceTable.ResolveText(a.GetAttributeValue(ResourceTable.AndroidNs, "value"))));
                            continue;
                        }
                    case "include":
                        if (!(parent is ViewGroup pg0)) throw new InflateException("<include /> can only be used inside of a ViewGroup");
                        Include(child, pg0, source);
                        continue;
                    case "merge":
                        throw new InflateException("<merge /> must be the root element");
                }
                if (!(parent is ViewGroup pg))
                    throw new InflateException(source + ": line #" + Line(child) + ": " + parent.GetType().Name + " cannot have children");
                var attrs = new XmlAttributeSet(child, source);
                View view;
                try { view = CreateViewFromTag(pg, tag, attrs); }
                catch (InflateException) { throw; }
                catch (System.Exception e)
                {
                    throw new InflateException(source + ": Binary XML file line #" + Line(child) + ": Error inflating class " + tag, e);
                }
                var p = pg.GenerateLayoutParams(attrs);
                InflateChildren(child, view, source, true);
                pg.AddView(view, p);
            }
            if (requestFocus) parent.RequestFocus();
            if (finishInflate) parent.FinishInflate();
        }

        void Include(XElement include, ViewGroup parent, string source)
        {
            var layoutRef = (string)include.Attribute("layout");
            if (layoutRef == null) throw new InflateException("You must specify a layout in the include tag: <include layout=\"@layout/layoutID\" />");
            var (type, name, fw) = ResourceTable.ParseReference(layoutRef);
            var path = name == null ? null : ResourceTable.FindLayoutFile(name);
            if (path == null) throw new InflateException("You must specify a valid layout reference. The layout ID " + layoutRef + " is not valid.");
            var doc = XDocument.Load(path, LoadOptions.SetLineInfo);
            var src = "layout/" + name;
            var root = doc.Root;
            if (root.Name.LocalName == "merge")
            {
                InflateChildren(root, parent, src, false);
                return;
            }
            var includeAttrs = new XmlAttributeSet(include, source);
            var attrs = new XmlAttributeSet(root, src);
            var view = CreateViewFromTag(parent, root.Name.LocalName, attrs);
            ViewGroup.LayoutParams p;
            if (includeAttrs.GetAttributeValue(ResourceTable.AndroidNs, "layout_width") != null
                && includeAttrs.GetAttributeValue(ResourceTable.AndroidNs, "layout_height") != null)
                p = parent.GenerateLayoutParams(includeAttrs);
            else
                p = parent.GenerateLayoutParams(attrs);
            InflateChildren(root, view, src, true);
            var id = includeAttrs.GetAttributeValue(ResourceTable.AndroidNs, "id");
            if (id != null) view.Id = ResourceTable.ResolveId(id);
            switch (includeAttrs.GetAttributeValue(ResourceTable.AndroidNs, "visibility"))
            {
                case "visible": view.Visibility = ViewStates.Visible; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
                case "gone": view.Visibility = ViewStates.Gone; break;
            }
            parent.AddView(view, p);
        }

        // ---- view creation ----
        View CreateViewFromTag(View parent, string name, XmlAttributeSet attrs)
        {
            if (name == "view")
                name = attrs.GetAttributeValue(null, "class") ?? throw new InflateException("<view> tag without class attribute");
            View view = null;
            if (mFactory2 != null) view = mFactory2.OnCreateView(parent, name, mContext, attrs);
            else if (mFactory != null) view = mFactory.OnCreateView(name, mContext, attrs);
            if (view == null)
                view = name.IndexOf('.') < 0 ? OnCreateView(parent, name, attrs) : CreateView(name, null, attrs);
            return view;
        }

        protected virtual View OnCreateView(View parent, string name, IAttributeSet attrs) => OnCreateView(name, attrs);

        protected virtual View OnCreateView(string name, IAttributeSet attrs)
        {
            foreach (var prefix in new[] { "android.widget.", "android.view.", "android.webkit." })
            {
                var t = ResolveViewType(prefix + name);
                if (t != null) return Instantiate(t, name, attrs);
            }
            throw new InflateException("Binary XML file: Error inflating class " + name + ": no such view class in Android.Widget, Android.Views or Android.Webkit");
        }

        public View CreateView(string name, string prefix, IAttributeSet attrs)
        {
            var full = (prefix ?? "") + name;
            var t = ResolveViewType(full);
            if (t == null)
                throw new InflateException("Binary XML file: Error inflating class " + full + ": class not found");
            return Instantiate(t, full, attrs);
        }

        View Instantiate(Type t, string name, IAttributeSet attrs)
        {
            if (!typeof(View).IsAssignableFrom(t))
                throw new InflateException("Class " + name + " (" + t.FullName + ") is not a View");
            if (t.IsAbstract)
                throw new InflateException("Class " + name + " (" + t.FullName + ") is abstract");
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // Falls back to a (Context) constructor plus ApplyAttributes when there is no
            // (Context, IAttributeSet) constructor; Android requires the two-argument constructor
            // and fails inflation without it.
            var ctor2 = t.GetConstructor(flags, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            try
            {
                if (ctor2 != null)
                    return (View)ctor2.Invoke(new object[] { mContext, attrs });
                var ctor1 = t.GetConstructor(flags, null, new[] { typeof(Context) }, null);
                if (ctor1 == null)
                    throw new InflateException("Class " + t.FullName + " has neither a (Context, IAttributeSet) nor a (Context) constructor");
                var v = (View)ctor1.Invoke(new object[] { mContext });
                v.ApplyAttributes(attrs);
                return v;
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
                throw;
            }
        }

        static readonly ConcurrentDictionary<string, Type> sTypeCache = new ConcurrentDictionary<string, Type>();

        /// <summary>The C# type of a view class name: "android.widget.Button" -> Android.Widget.Button,
        /// "android.support.v7.widget.Toolbar" -> Android.Support.V7.Widget.Toolbar, "PrideFen.Droid.X" -> PrideFen.Droid.X.</summary>
        public static Type ResolveViewType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (sTypeCache.TryGetValue(name, out var cached)) return cached;
            var found = Find(name);
            if (found != null) sTypeCache[name] = found;   // misses aren't cached: an assembly may load later
            return found;

            static Type Find(string n)
            {
                Type t = null;
                try { t = Android.App.ActivityThread.ResolveClass(n); } catch (System.Exception) { }
                if (t != null && typeof(View).IsAssignableFrom(t)) return t;
                // Names match case-insensitively here and in the assembly scan below, so a tag in
                // the wrong case can still inflate; Android class names are case-sensitive.
                t = typeof(View).Assembly.GetType(n, false, true);
                if (t != null && typeof(View).IsAssignableFrom(t)) return t;
                var javaName = n.Replace('.', '/');
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.IsDynamic) continue;
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                    foreach (var ty in types)
                    {
                        if (!typeof(View).IsAssignableFrom(ty)) continue;
                        var fn = ty.FullName?.Replace('+', '.');
                        if (string.Equals(fn, n, StringComparison.OrdinalIgnoreCase)) return ty;
                        var reg = ty.GetCustomAttribute<RegisterAttribute>(false);
                        if (reg != null && (reg.Name == javaName || reg.Name == javaName.Replace('$', '/'))) return ty;
                    }
                }
                return null;
            }
        }

        // ---- framework layouts (android.R.layout.*) ----
        View InflateFramework(string name, ViewGroup root, bool attachToRoot)
        {
            View v;
            var text1 = ResourceTable.IdOf("Id", "Text1", true);
            var text2 = ResourceTable.IdOf("Id", "Text2", true);
            switch (name)
            {
                case "SimpleListItemSingleChoice":
                case "SimpleListItemChecked":
                case "SimpleListItemMultipleChoice":
                case "SelectDialogSingleChoice":
                case "SelectDialogMultiChoice":
                    v = new Android.Widget.CheckedTextView(mContext) { Id = text1 };
                    break;
                case "SimpleListItem2":
                case "TwoLineListItem":
                    {
                        var ll = new Android.Widget.LinearLayout(mContext) { Orientation = Android.Widget.Orientation.Vertical };
                        ll.AddView(new Android.Widget.TextView(mContext) { Id = text1 });
                        ll.AddView(new Android.Widget.TextView(mContext) { Id = text2 });
                        v = ll;
                        break;
                    }
                case "ActivityListItem":
                    {
                        var ll = new Android.Widget.LinearLayout(mContext) { Orientation = Android.Widget.Orientation.Horizontal };
                        ll.AddView(new Android.Widget.ImageView(mContext) { Id = ResourceTable.IdOf("Id", "Icon", true) });
                        ll.AddView(new Android.Widget.TextView(mContext) { Id = text1 });
                        v = ll;
                        break;
                    }
                default:
                    // simple_list_item_1, simple_spinner_item, simple_spinner_dropdown_item, simple_dropdown_item_1line,
                    // select_dialog_item, test_list_item ...: one TextView with id text1
                    v = new Android.Widget.TextView(mContext) { Id = text1 };
                    break;
            }
            var lp = root?.GenerateLayoutParamsFor(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
                     ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            if (root != null && attachToRoot)
            {
                root.AddView(v, lp);
                return root;
            }
            v.SetLayoutParamsSilently(lp);
            return v;
        }
    }

    /// <summary>The attributes of one layout element, as IAttributeSet (namespace URI + local name).</summary>
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly List<XAttribute> mAttrs;
        readonly XElement mElement;
        readonly string mSource;

        public XmlAttributeSet(XElement element, string source = null)
        {
            mElement = element;
            mSource = source;
            mAttrs = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
        }

        /// <summary>The element's tag name ("Button", "android.support.v7.widget.Toolbar").</summary>
        public string ElementName => mElement.Name.LocalName;

        public int AttributeCount => mAttrs.Count;
        public string ClassAttribute => GetAttributeValue(null, "class");
        public string IdAttribute => GetAttributeValue(ResourceTable.AndroidNs, "id");
        public string PositionDescription => "Binary XML file " + (mSource ?? "") + " line #" + ((mElement as IXmlLineInfo)?.LineNumber ?? -1);
        public int StyleAttribute => ResourceTable.ResolveResource(GetAttributeValue(null, "style"));

        public string GetAttributeName(int index) => mAttrs[index].Name.LocalName;
        public string GetAttributeNamespace(int index) => mAttrs[index].Name.NamespaceName;
        public string GetAttributeValue(int index) => mAttrs[index].Value;

        public string GetAttributeValue(string namespaceURI, string name)
        {
            foreach (var a in mAttrs)
            {
                if (a.Name.LocalName != name) continue;
                var ns = a.Name.NamespaceName;
                if (string.IsNullOrEmpty(namespaceURI) ? string.IsNullOrEmpty(ns) : ns == namespaceURI) return a.Value;
                // app attributes may be declared under any res-auto/res/<package> namespace
                if (namespaceURI == ResourceTable.AppNs && ns.StartsWith("http://schemas.android.com/apk/res/", StringComparison.Ordinal) && ns != ResourceTable.AndroidNs)
                    return a.Value;
            }
            return null;
        }

        public bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue)
        {
            var v = GetAttributeValue(namespaceURI, attribute);
            if (v == null) return defaultValue;
            if (v.StartsWith("@")) { var (t, n, fw) = ResourceTable.ParseReference(v); v = ResourceTable.GetValue("bool", n) ?? v; }
            return v == "true" ? true : v == "false" ? false : defaultValue;
        }

        public bool GetAttributeBooleanValue(int index, bool defaultValue)
        {
            var v = mAttrs[index].Value;
            return v == "true" ? true : v == "false" ? false : defaultValue;
        }

        public int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue)
        {
            var v = GetAttributeValue(namespaceURI, attribute);
            if (v == null) return defaultValue;
            if (v.StartsWith("@")) { var (t, n, fw) = ResourceTable.ParseReference(v); v = ResourceTable.GetValue("integer", n) ?? v; }
            if (v.StartsWith("0x") && int.TryParse(v.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out var hx)) return hx;
            return int.TryParse(v, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var i) ? i : defaultValue;
        }

        public int GetAttributeIntValue(int index, int defaultValue)
            => int.TryParse(mAttrs[index].Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var i) ? i : defaultValue;

        public int GetAttributeUnsignedIntValue(string namespaceURI, string attribute, int defaultValue) => GetAttributeIntValue(namespaceURI, attribute, defaultValue);

        public float GetAttributeFloatValue(string namespaceURI, string attribute, float defaultValue)
        {
            var v = GetAttributeValue(namespaceURI, attribute);
            return v != null && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
        }

        public float GetAttributeFloatValue(int index, float defaultValue)
            => float.TryParse(mAttrs[index].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : defaultValue;

        public int GetAttributeResourceValue(string namespaceURI, string attribute, int defaultValue)
        {
            var v = GetAttributeValue(namespaceURI, attribute);
            if (v == null || !v.StartsWith("@")) return defaultValue;
            var id = ResourceTable.ResolveId(v);
            return id == 0 ? defaultValue : id;
        }

        public int GetAttributeResourceValue(int index, int defaultValue)
        {
            var v = mAttrs[index].Value;
            if (!v.StartsWith("@")) return defaultValue;
            var id = ResourceTable.ResolveId(v);
            return id == 0 ? defaultValue : id;
        }

        public int GetAttributeListValue(string namespaceURI, string attribute, string[] options, int defaultValue)
        {
            var v = GetAttributeValue(namespaceURI, attribute);
            var i = v == null || options == null ? -1 : Array.IndexOf(options, v);
            return i < 0 ? defaultValue : i;
        }

        public int GetAttributeNameResource(int index)
        {
            var a = mAttrs[index];
            return a.Name.NamespaceName == ResourceTable.AndroidNs ? ResourceTable.IdOf("Attribute", ResourceTable.FrameworkName(a.Name.LocalName), true) : 0;
        }

        public int GetIdAttributeResourceValue(int defaultValue)
        {
            var id = ResourceTable.ResolveId(IdAttribute);
            return id == 0 ? defaultValue : id;
        }

        public override string ToString() => PositionDescription;
    }
}
