// Part of the Android stand-in (Mono.Android), no Android counterpart: looks resources up for the inflaters and
// graphics. Ids come from the app's generated Resource class (ActivityThread.ResourceClass, nested Id/Layout/String/...)
// and from the framework's Android.Resource; files from ActivityThread.ResourceDir (layout/, menu/, drawable*/,
// values*/strings.xml|colors.xml|dimens.xml|...). References like "@string/x", "@android:string/ok", "@+id/x",
// "@dimen/x", "@color/x" and "?attr/x" resolve here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Views
{
    public static class ResourceTable
    {
        public const string AndroidNs = "http://schemas.android.com/apk/res/android";
        public const string AppNs = "http://schemas.android.com/apk/res-auto";

        static readonly object sLock = new object();
        static Type sCachedClass;
        static Dictionary<int, (string Kind, string Name)> sById;
        static Dictionary<string, int> sByName;       // "Kind/name" -> id (app)
        static Dictionary<string, int> sFrameworkByName; // "Kind/name" -> id (framework)
        static Dictionary<int, (string Kind, string Name)> sFrameworkById;
        static string sCachedDir;
        static Dictionary<string, string> sValues;     // "string/name" -> raw value
        static readonly Dictionary<int, int> sGeneratedIds = new Dictionary<int, int>();

        /// <summary>Screen density (px per dp) used for "dp"/"sp" dimensions. Follows the host's display metrics.</summary>
        public static float Density
        {
            get
            {
                try { return Android.Content.Res.Resources.System?.DisplayMetrics?.Density ?? 2f; }
                catch (System.Exception) { return 2f; }
            }
        }

        public static float ScaledDensity
        {
            get
            {
                try { return Android.Content.Res.Resources.System?.DisplayMetrics?.ScaledDensity ?? Density; }
                catch (System.Exception) { return Density; }
            }
        }

        static Type AppResourceClass
        {
            get
            {
                try { return Android.App.ActivityThread.ResourceClass; }
                catch (System.Exception) { return null; }
            }
        }

        static string ResDir
        {
            get
            {
                try { return Android.App.ActivityThread.ResourceDir; }
                catch (System.Exception) { return null; }
            }
        }

        /// <summary>C# nested-class name of an Android resource type ("layout" -> "Layout", "dimen" -> "Dimension").</summary>
        public static string KindOf(string androidType)
        {
            switch (androidType)
            {
                case "dimen": return "Dimension";
                case "attr": return "Attribute";
                case "anim": return "Animation";
                case "bool": return "Boolean";
                default: return string.IsNullOrEmpty(androidType) ? androidType : char.ToUpperInvariant(androidType[0]) + androidType.Substring(1);
            }
        }

        static void Scan(Type cls, Dictionary<int, (string, string)> byId, Dictionary<string, int> byName)
        {
            if (cls == null) return;
            foreach (var nested in cls.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (nested.Name == "Styleable") continue;
                foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (f.FieldType != typeof(int)) continue;
                    int v;
                    try { v = (int)f.GetValue(null); } catch { continue; }
                    byName[nested.Name + "/" + f.Name] = v;
                    if (!byId.ContainsKey(v) || nested.Name == "Id")
                        byId[v] = (nested.Name, f.Name);
                }
            }
        }

        static void Ensure()
        {
            var cls = AppResourceClass;
            var dir = ResDir;
            lock (sLock)
            {
                if (sById != null && cls == sCachedClass && dir == sCachedDir)
                    return;
                sCachedClass = cls;
                sCachedDir = dir;
                sById = new Dictionary<int, (string, string)>();
                sByName = new Dictionary<string, int>(StringComparer.Ordinal);
                Scan(cls, sById, sByName);
                if (sFrameworkByName == null)
                {
                    sFrameworkById = new Dictionary<int, (string, string)>();
                    sFrameworkByName = new Dictionary<string, int>(StringComparer.Ordinal);
                    Scan(typeof(ResourceTable).Assembly.GetType("Android.Resource"), sFrameworkById, sFrameworkByName);
                }
                sValues = null;
            }
        }

        /// <summary>The name of a resource id ("fragment_login") and its kind ("Layout"); null if unknown.</summary>
        public static string NameOf(int id, out string kind)
        {
            Ensure();
            lock (sLock)
            {
                if (sById.TryGetValue(id, out var e) || sFrameworkById.TryGetValue(id, out e))
                {
                    kind = e.Kind;
                    return e.Name;
                }
            }
            kind = null;
            return null;
        }

        public static string NameOf(int id) => NameOf(id, out _);

        /// <summary>True when the id belongs to the framework (Android.Resource) rather than the app.</summary>
        public static bool IsFramework(int id)
        {
            Ensure();
            lock (sLock)
                return !sById.ContainsKey(id) && sFrameworkById.ContainsKey(id);
        }

        /// <summary>The name of an id of the given kind ("Layout", "Menu", "Id"...); null if unknown.</summary>
        public static string NameOf(int id, string kind)
        {
            Ensure();
            var cls = kind == null ? null : AppResourceClass?.GetNestedType(kind);
            if (cls != null)
                foreach (var f in cls.GetFields(BindingFlags.Public | BindingFlags.Static))
                    if (f.FieldType == typeof(int) && (int)f.GetValue(null) == id)
                        return f.Name;
            var n = NameOf(id, out var k);
            return k == kind ? n : null;
        }

        /// <summary>The id of an "@+id/" name ("LoginButton"): the app's Resource.Id first, then the framework's; 0 if none.</summary>
        public static int IdOf(string idName) => IdOf("Id", idName);

        /// <summary>The id of kind/name: app first, then framework; 0 if none.</summary>
        public static int IdOf(string kind, string name, bool framework = false)
        {
            Ensure();
            lock (sLock)
            {
                var key = kind + "/" + name;
                if (!framework && sByName.TryGetValue(key, out var v)) return v;
                var fkey = kind + "/" + FrameworkName(name);
                if (sFrameworkByName.TryGetValue(fkey, out v)) return v;
                if (sFrameworkByName.TryGetValue(key, out v)) return v;
                if (!framework)
                {
                    // names differ only in case (Xamarin keeps the file's case, aapt may lowercase)
                    foreach (var kv in sByName)
                        if (string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase)) return kv.Value;
                }
            }
            return 0;
        }

        /// <summary>"simple_list_item_1" -> "SimpleListItem1" (Xamarin's framework field names).</summary>
        public static string FrameworkName(string name)
        {
            var sb = new System.Text.StringBuilder();
            bool up = true;
            foreach (var ch in name)
            {
                if (ch == '_') { up = true; continue; }
                sb.Append(up ? char.ToUpperInvariant(ch) : ch);
                up = false;
            }
            return sb.ToString();
        }

        /// <summary>An id for "@+id/name" the Resource class doesn't list (stable per name within the run).</summary>
        public static int IdForName(string name)
        {
            var id = IdOf("Id", name);
            if (id != 0) return id;
            lock (sLock)
            {
                // Ids for unlisted names are made at run time from the name's hash, with
                // 0x0f000000 added; Android's build tools assign every id before the app runs.
                var h = name.GetHashCode() & 0x00ffffff;
                if (!sGeneratedIds.TryGetValue(h, out id))
                {
                    id = 0x0f000000 | h;
                    sGeneratedIds[h] = id;
                    sById[id] = ("Id", name);
                    sByName["Id/" + name] = id;
                }
                return id;
            }
        }

        // ---- files ----
        static string FindIn(string folderPrefix, string name, params string[] exts)
        {
            var dir = ResDir;
            if (dir == null || !Directory.Exists(dir) || name == null) return null;
            // Folders are ranked by name alone and are not matched against the device's density,
            // locale or night mode, which is how Android chooses among qualified resource folders.
            var folders = Directory.GetDirectories(dir)
                .Where(d => { var n = Path.GetFileName(d); return n == folderPrefix || n.StartsWith(folderPrefix + "-", StringComparison.Ordinal); })
                .OrderBy(d => Path.GetFileName(d) == folderPrefix ? 1 : 0)  // qualified folders first (drawable-xxhdpi before drawable)
                .ThenByDescending(d => Path.GetFileName(d));
            foreach (var f in folders)
                foreach (var ext in exts)
                {
                    var p = Path.Combine(f, name + ext);
                    if (File.Exists(p)) return p;
                }
            foreach (var f in folders)
                foreach (var file in Directory.GetFiles(f))
                {
                    var fn = Path.GetFileName(file);
                    foreach (var ext in exts)
                        if (string.Equals(fn, name + ext, StringComparison.OrdinalIgnoreCase)) return file;
                }
            return null;
        }

        public static string FindLayoutFile(string name) => FindIn("layout", name, ".xml");
        public static string FindMenuFile(string name) => FindIn("menu", name, ".xml");
        public static string FindXmlFile(string folder, string name) => FindIn(folder, name, ".xml");

        public static string FindDrawableFile(int id)
        {
            var name = NameOf(id, out var kind);
            if (name == null) return null;
            var folder = kind == "Mipmap" ? "mipmap" : "drawable";
            return FindIn(folder, name, ".png", ".9.png", ".jpg", ".jpeg", ".webp", ".gif", ".bmp", ".xml")
                ?? FindIn(folder == "drawable" ? "mipmap" : "drawable", name, ".png", ".jpg", ".webp", ".xml");
        }

        // ---- values ----
        static Dictionary<string, string> Values
        {
            get
            {
                Ensure();
                lock (sLock)
                {
                    if (sValues != null) return sValues;
                    var v = new Dictionary<string, string>(StringComparer.Ordinal);
                    var dir = ResDir;
                    // Only the unqualified values folder is read, so values-* variants for
                    // language, night mode or screen size are never used; Android picks the values
                    // folder that matches the device configuration.
                    if (dir != null && Directory.Exists(Path.Combine(dir, "values")))
                    {
                        foreach (var file in Directory.GetFiles(Path.Combine(dir, "values"), "*.xml"))
                        {
                            XDocument doc;
                            try { doc = XDocument.Load(file); } catch { continue; }
                            if (doc.Root == null) continue;
                            foreach (var e in doc.Root.Elements())
                            {
                                var name = (string)e.Attribute("name");
                                if (name == null) continue;
                                var type = e.Name.LocalName;
                                if (type == "item") type = (string)e.Attribute("type") ?? "item";
                                if (type == "string-array" || type == "integer-array" || type == "array")
                                {
                                    v["array/" + name] = string.Join("\u0001", e.Elements("item").Select(i => i.Value));
                                    continue;
                                }
                                if (type == "style" || type == "declare-styleable" || type == "plurals") continue;
                                v[type + "/" + name] = e.Value;
                            }
                        }
                    }
                    sValues = v;
                    return v;
                }
            }
        }

        /// <summary>The raw value of values/*.xml entry type/name (e.g. "string","app_name"), or null.</summary>
        public static string GetValue(string type, string name)
            => Values.TryGetValue(type + "/" + name, out var s) ? s : null;

        /// <summary>A string resource by id: values/strings.xml, then the framework's few well-known strings.</summary>
        public static string GetString(int id)
        {
            var name = NameOf(id, out var kind);
            // An unknown id gives null here, whereas Android's Resources.getString throws
            // Resources.NotFoundException.
            if (name == null) return null;
            if (IsFramework(id))
                return FrameworkString(name);
            var raw = GetValue("string", name);
            return raw == null ? null : UnescapeString(raw);
        }

        public static string[] GetStringArray(int id)
        {
            var name = NameOf(id);
            var raw = name == null ? null : GetValue("array", name);
            return raw == null ? null : raw.Split('\u0001').Select(s => ResolveText(UnescapeString(s))).ToArray();
        }

        static string FrameworkString(string name)
        {
            // Only these framework strings have text, and it is always English; any other
            // framework string comes back as its field name. Android returns each framework string
            // translated for the device locale.
            switch (name)
            {
                case "Ok": return "OK";
                case "Cancel": return "Cancel";
                case "Yes": return "Yes";
                case "No": return "No";
                case "Copy": return "Copy";
                case "Paste": return "Paste";
                case "Cut": return "Cut";
                case "SelectAll": return "Select all";
                case "Untitled": return "<Untitled>";
                case "EmptyPhoneNumber": return "(No phone number)";
                case "DialogAlertTitle": return "Attention";
                default: return name;
            }
        }

        /// <summary>aapt's string unescaping: quotes, \n, \t, \', \", \@, \?, \\uXXXX; whitespace collapse outside quotes.</summary>
        public static string UnescapeString(string s)
        {
            if (s == null) return null;
            var sb = new System.Text.StringBuilder();
            bool quoted = false, lastSpace = false;
            for (int i = 0; i < s.Length; i++)
            {
                var c = s[i];
                if (c == '"') { quoted = !quoted; continue; }
                if (c == '\\' && i + 1 < s.Length)
                {
                    var n = s[++i];
                    switch (n)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 't': sb.Append('\t'); break;
                        case 'u':
                            if (i + 4 < s.Length && int.TryParse(s.Substring(i + 1, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var code))
                            { sb.Append((char)code); i += 4; }
                            break;
                        default: sb.Append(n); break;
                    }
                    lastSpace = false;
                    continue;
                }
                if (!quoted && char.IsWhiteSpace(c))
                {
                    if (!lastSpace) sb.Append(' ');
                    lastSpace = true;
                    continue;
                }
                sb.Append(c);
                lastSpace = false;
            }
            var r = sb.ToString();
            return quoted ? r : r.Trim();
        }

        public static Android.Graphics.Color GetColor(int id)
        {
            var name = NameOf(id);
            var raw = name == null ? null : GetValue("color", name);
            // An unknown color id gives black here, whereas Android's Resources.getColor throws
            // Resources.NotFoundException.
            return raw == null ? Android.Graphics.Color.Black : ParseColor(raw);
        }

        public static Android.Graphics.Color ParseColor(string raw)
        {
            raw = raw?.Trim();
            if (string.IsNullOrEmpty(raw)) return Android.Graphics.Color.Black;
            if (raw.StartsWith("@"))
            {
                var (type, name, fw) = ParseReference(raw);
                if (type == "color" && !fw)
                {
                    var v = GetValue("color", name);
                    if (v != null && v != raw) return ParseColor(v);
                }
                return Android.Graphics.Color.Black;
            }
            if (raw.StartsWith("#"))
            {
                var hex = raw.Substring(1);
                if (hex.Length == 3 || hex.Length == 4)
                    hex = string.Concat(hex.Select(ch => new string(ch, 2)));
                if (hex.Length == 6) hex = "FF" + hex;
                if (uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var argb))
                    return new Android.Graphics.Color(unchecked((int)argb));
            }
            try { return Android.Graphics.Color.ParseColor(raw); } catch { return Android.Graphics.Color.Black; }
        }

        /// <summary>"@string/x" -> ("string","x",false); "@android:string/ok" -> ("string","ok",true); "@+id/x" -> ("id","x",false).</summary>
        public static (string Type, string Name, bool Framework) ParseReference(string value)
        {
            if (string.IsNullOrEmpty(value) || (value[0] != '@' && value[0] != '?')) return (null, null, false);
            var s = value.Substring(1);
            if (s.StartsWith("+")) s = s.Substring(1);
            bool fw = false;
            if (s.StartsWith("android:")) { fw = true; s = s.Substring(8); }
            else if (s.Contains(':') && s.IndexOf(':') < s.IndexOf('/')) s = s.Substring(s.IndexOf(':') + 1);
            var slash = s.IndexOf('/');
            if (slash < 0) return (value[0] == '?' ? "attr" : null, s, fw);
            return (s.Substring(0, slash), s.Substring(slash + 1), fw);
        }

        /// <summary>The id a reference names (0 if none): "@+id/x" registers x if the Resource class lacks it.</summary>
        public static int ResolveId(string value)
        {
            if (string.IsNullOrEmpty(value)) return 0;
            if (int.TryParse(value, out var n)) return n;
            var (type, name, fw) = ParseReference(value);
            if (name == null) return 0;
            var kind = KindOf(type ?? "id");
            var id = IdOf(kind, name, fw);
            if (id == 0 && kind == "Id" && !fw) id = IdForName(name);
            return id;
        }

        /// <summary>Literal text, or the string a "@string/x" reference names.</summary>
        public static string ResolveText(string value)
        {
            if (value == null) return null;
            if (value.StartsWith("@") && !value.StartsWith("@@"))
            {
                var (type, name, fw) = ParseReference(value);
                if (type == "string")
                {
                    if (fw) return FrameworkString(FrameworkName(name));
                    var raw = GetValue("string", name);
                    return raw == null ? name : UnescapeString(raw);
                }
                return value;
            }
            if (value.StartsWith("\\@") || value.StartsWith("\\?")) return value.Substring(1);
            return value;
        }

        /// <summary>A dimension in pixels: "16dp", "12sp", "3px", "@dimen/x"; match_parent=-1, wrap_content=-2.</summary>
        public static int ParseDimension(string value, int defaultValue = 0)
        {
            var f = ParseDimensionF(value, float.NaN);
            if (float.IsNaN(f)) return defaultValue;
            if (f < 0 && (f == -1 || f == -2)) return (int)f;
            var i = (int)(f >= 0 ? f + 0.5f : f - 0.5f);
            if (i == 0 && f > 0) i = 1;
            return i;
        }

        public static float ParseDimensionF(string value, float defaultValue = 0)
        {
            if (string.IsNullOrWhiteSpace(value)) return defaultValue;
            value = value.Trim();
            switch (value)
            {
                case "match_parent":
                case "fill_parent": return -1;
                case "wrap_content": return -2;
            }
            if (value.StartsWith("@"))
            {
                var (type, name, fw) = ParseReference(value);
                if (type == "dimen" && !fw)
                {
                    var v = GetValue("dimen", name);
                    return v == null ? defaultValue : ParseDimensionF(v, defaultValue);
                }
                return defaultValue;
            }
            // Theme attributes ("?attr/x") are not looked up in any theme, so they give the
            // default value; Android resolves them against the current theme.
            if (value.StartsWith("?")) return defaultValue;
            string[] units = { "dip", "dp", "sp", "px", "pt", "in", "mm" };
            foreach (var u in units)
                if (value.EndsWith(u, StringComparison.Ordinal))
                {
                    if (!float.TryParse(value.Substring(0, value.Length - u.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out var num))
                        return defaultValue;
                    switch (u)
                    {
                        case "dip":
                        case "dp": return num * Density;
                        case "sp": return num * ScaledDensity;
                        case "pt": return num * Density * 160f / 72f;
                        case "in": return num * Density * 160f;
                        case "mm": return num * Density * 160f / 25.4f;
                        default: return num;
                    }
                }
            return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var plain) ? plain : defaultValue;
        }

        /// <summary>The resource id a drawable/color reference names ("@drawable/x", "@mipmap/x", "@color/x"), or 0.</summary>
        public static int ResolveResource(string value)
        {
            var (type, name, fw) = ParseReference(value);
            if (type == null || name == null) return 0;
            return IdOf(KindOf(type), name, fw);
        }
    }
}
