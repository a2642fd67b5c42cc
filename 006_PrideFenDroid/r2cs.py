#!/usr/bin/env python3
# Build step for 006_PrideFenDroid's Android resources (run by Resources.targets), in two parts
# around Debian's aapt:
#
#   r2cs.py prepare RES_DIR MANIFEST WORK_DIR
#       aapt only takes lower-case file names (res/layout/main.xml), while the app names its
#       resources in mixed case (Resource.Layout.EFormListFragment). Like Xamarin.Android's build,
#       this copies RES_DIR to WORK_DIR/res with the file names of file-based resources in lower
#       case, rewrites @layout/@drawable/@menu/... references in the XML files (and in a copy of the
#       manifest, WORK_DIR/AndroidManifest.xml) to match, and keeps the original names in
#       WORK_DIR/casemap.txt.
#
#   r2cs.py convert R_JAVA CASEMAP OUT_CS NAMESPACE   (R_JAVA: the file, or aapt's -J folder)
#       turns aapt's R.java into Resource.designer.cs: "public partial class Resource" with one
#       nested class per resource type (Id, Layout, Drawable, Color, String, Menu, Style, Array,
#       Attribute, Dimension, ... as Xamarin names them), each "public const int X = 0x7f...;",
#       with the names of R.java and the original case of file-based resources.
import os
import re
import shutil
import sys

# The resource folders whose entries are files (their names become resource names).
FILE_TYPES = {"anim", "animator", "color", "drawable", "font", "interpolator", "layout", "menu",
              "mipmap", "raw", "transition", "xml"}
REF = re.compile(r"@(\+?)(anim|animator|color|drawable|font|interpolator|layout|menu|mipmap|raw|transition|xml)/([A-Za-z0-9_.]+)")

# R.java class name -> Xamarin.Android's Resource nested class name.
CLASS_NAMES = {"anim": "Animation", "animator": "Animator", "array": "Array", "attr": "Attribute",
               "bool": "Boolean", "color": "Color", "dimen": "Dimension", "drawable": "Drawable",
               "font": "Font", "fraction": "Fraction", "id": "Id", "integer": "Integer",
               "interpolator": "Interpolator", "layout": "Layout", "menu": "Menu", "mipmap": "Mipmap",
               "plurals": "Plurals", "raw": "Raw", "string": "String", "style": "Style",
               "styleable": "Styleable", "transition": "Transition", "xml": "Xml"}


def fail(msg):
    sys.stderr.write("r2cs.py: error: " + msg + "\n")
    sys.exit(1)


def prepare(res_dir, manifest, work_dir):
    out_res = os.path.join(work_dir, "res")
    if os.path.isdir(out_res):
        shutil.rmtree(out_res)
    os.makedirs(out_res)

    # Pass 1: the lower-case name of every file-based resource, by type.
    names = {}  # (type, lower) -> original
    files = []
    for folder in sorted(os.listdir(res_dir)):
        src_folder = os.path.join(res_dir, folder)
        if not os.path.isdir(src_folder):
            continue
        rtype = folder.split("-")[0]
        for fname in sorted(os.listdir(src_folder)):
            src = os.path.join(src_folder, fname)
            if not os.path.isfile(src) or fname.startswith("."):
                continue
            dst_name = fname
            if rtype in FILE_TYPES:
                original = fname.split(".")[0]
                lower = original.lower()
                known = names.get((rtype, lower))
                if known is not None and known != original:
                    fail("%s/%s and %s differ only in case" % (folder, fname, known))
                names[(rtype, lower)] = original
                dst_name = fname.lower()
            files.append((src, os.path.join(out_res, folder, dst_name)))

    # Only references to file-based resources change; a value resource (e.g. a <color> of
    # values/colors.xml) keeps its name.
    def lower_ref(m):
        name = m.group(3)
        if (m.group(2), name.lower()) in names:
            name = name.lower()
        return "@%s%s/%s" % (m.group(1), m.group(2), name)

    def lower_refs(text):
        return REF.sub(lower_ref, text)

    # Pass 2: copy, with the references in XML files in lower case.
    for src, dst in files:
        os.makedirs(os.path.dirname(dst), exist_ok=True)
        if src.endswith(".xml"):
            with open(src, encoding="utf-8") as f:
                text = f.read()
            with open(dst, "w", encoding="utf-8") as f:
                f.write(lower_refs(text))
        else:
            shutil.copyfile(src, dst)

    with open(manifest, encoding="utf-8") as f:
        text = f.read()
    with open(os.path.join(work_dir, "AndroidManifest.xml"), "w", encoding="utf-8") as f:
        f.write(lower_refs(text))

    with open(os.path.join(work_dir, "casemap.txt"), "w", encoding="utf-8") as f:
        for (rtype, lower), original in sorted(names.items()):
            f.write("%s/%s;%s\n" % (rtype, lower, original))


def convert(r_java, casemap_path, out_cs, namespace):
    casemap = {}
    if os.path.exists(casemap_path):
        with open(casemap_path, encoding="utf-8") as f:
            for line in f:
                line = line.strip()
                if line:
                    key, original = line.split(";", 1)
                    casemap[key] = original

    if os.path.isdir(r_java):
        # aapt -J writes DIR/<package path>/R.java.
        found = [os.path.join(d, "R.java") for d, _, fs in os.walk(r_java) if "R.java" in fs]
        if len(found) != 1:
            fail("expected one R.java under %s, found %d" % (r_java, len(found)))
        r_java = found[0]
    with open(r_java, encoding="utf-8") as f:
        java = f.read()

    classes = []  # (class name, [(field line)])
    current = None
    class_re = re.compile(r"public static final class (\w+)\s*\{")
    const_re = re.compile(r"public static final int (\w+)\s*=\s*(0x[0-9a-fA-F]+|\d+);")
    array_re = re.compile(r"public static final int\[\] (\w+)\s*=\s*\{([^}]*)\};", re.S)
    # Walk R.java in order: nested class headers, int constants, int[] arrays (styleables).
    token_re = re.compile(r"public static final class \w+\s*\{|public static final int\[\] \w+\s*=\s*\{[^}]*\};|public static final int \w+\s*=\s*[^;]+;", re.S)
    for m in token_re.finditer(java):
        tok = m.group(0)
        cm = class_re.match(tok)
        if cm:
            rtype = cm.group(1)
            current = (rtype, [])
            classes.append(current)
            continue
        if current is None:
            continue
        rtype = current[0]
        am = array_re.match(tok)
        if am:
            values = ", ".join(v.strip() for v in am.group(2).replace("\n", " ").split(",") if v.strip())
            current[1].append("public static int[] %s = new int[] { %s };" % (am.group(1), values))
            continue
        km = const_re.match(tok)
        if km:
            name = km.group(1)
            if rtype in FILE_TYPES:
                name = casemap.get("%s/%s" % (rtype, name), name)
            current[1].append("public const int %s = %s;" % (name, km.group(2)))

    lines = ["// <auto-generated>",
             "// Made at build from aapt's R.java by r2cs.py (Resources.targets); not hand-written.",
             "// </auto-generated>",
             "",
             "namespace %s" % namespace,
             "{",
             "    public partial class Resource",
             "    {"]
    for rtype, fields in classes:
        cname = CLASS_NAMES.get(rtype, rtype[:1].upper() + rtype[1:])
        lines.append("        public partial class %s" % cname)
        lines.append("        {")
        for field in fields:
            lines.append("            " + field)
        lines.append("            private %s() { }" % cname)
        lines.append("        }")
        lines.append("")
    if lines[-1] == "":
        lines.pop()
    lines.append("    }")
    lines.append("}")
    text = "\n".join(lines) + "\n"

    os.makedirs(os.path.dirname(os.path.abspath(out_cs)), exist_ok=True)
    with open(out_cs, "w", encoding="utf-8") as f:
        f.write(text)


def main(argv):
    if len(argv) == 5 and argv[1] == "prepare":
        prepare(argv[2], argv[3], argv[4])
    elif len(argv) == 6 and argv[1] == "convert":
        convert(argv[2], argv[3], argv[4], argv[5])
    else:
        fail("usage: r2cs.py prepare RES_DIR MANIFEST WORK_DIR | convert R_JAVA_OR_DIR CASEMAP OUT_CS NAMESPACE")


if __name__ == "__main__":
    main(sys.argv)
