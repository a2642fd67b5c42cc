// Stand-in for Android's Android.Widget layouts (Mono.Android): FrameLayout, LinearLayout (orientation, gravity,
// weights), RelativeLayout (the common rules: above/below/left/right of, align parent, center), ScrollView and
// HorizontalScrollView (one child, scroll position clamped to the content), RadioGroup (one checked RadioButton).
// Each parses its layout params from layout XML and measures/lays out children much as Android does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Imitates Android's FrameLayout, LinearLayout, RelativeLayout, ScrollView,
    /// HorizontalScrollView and RadioGroup. The layouts read their XML attributes in
    /// ApplyAttributes, and their children's layout params through the LayoutParams(Context,
    /// IAttributeSet) constructors. LinearLayout, RelativeLayout and the scroll views then size
    /// children in OnMeasure and place them in OnLayout. RelativeLayout keeps the frames it
    /// computes while measuring in a dictionary, which OnLayout reuses. The scroll views clamp the
    /// offset along their own axis once laid out, and RadioGroup hooks each added RadioButton so
    /// that checking one unchecks the one checked before.
    /// </summary>
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    [Register("android/widget/FrameLayout", DoNotGenerateAcw = true)]
    public class FrameLayout : ViewGroup
    {
        [Register("android/widget/FrameLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            public const int UnspecifiedGravity = -1;
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { if (source is LayoutParams f) Gravity = f.Gravity; }
            public LayoutParams(MarginLayoutParams source) : base(source) { if (source is LayoutParams f) Gravity = f.Gravity; }
            public LayoutParams(LayoutParams source) : base((MarginLayoutParams)source) { Gravity = source.Gravity; }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                var g = attrs?.GetAttributeValue(ResourceTable.AndroidNs, "layout_gravity");
                if (g != null) Gravity = TextView.ParseGravity(g);
            }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public GravityFlags Gravity { get; set; } = (GravityFlags)UnspecifiedGravity;
        }

        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            if (attrs.GetAttributeValue(ResourceTable.AndroidNs, "measureAllChildren") == "true") MeasureAllChildren = true;
            if (attrs.GetAttributeValue(ResourceTable.AndroidNs, "foregroundGravity") is string fg) ForegroundGravity = TextView.ParseGravity(fg);
        }

        public bool MeasureAllChildren { get; set; }
        public void SetMeasureAllChildren(bool measureAll) => MeasureAllChildren = measureAll;
        public GravityFlags ForegroundGravity { get; set; }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p)
            => p is LayoutParams f ? new LayoutParams(f) : p is MarginLayoutParams m ? new LayoutParams(m) : new LayoutParams(p);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
    }

    [Register("android/widget/LinearLayout", DoNotGenerateAcw = true)]
    public class LinearLayout : ViewGroup
    {
        [Register("android/widget/LinearLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { if (p is LayoutParams l) { Weight = l.Weight; Gravity = l.Gravity; } }
            public LayoutParams(MarginLayoutParams source) : base(source) { if (source is LayoutParams l) { Weight = l.Weight; Gravity = l.Gravity; } }
            public LayoutParams(LayoutParams source) : base((MarginLayoutParams)source) { Weight = source.Weight; Gravity = source.Gravity; }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                var w = attrs?.GetAttributeValue(ResourceTable.AndroidNs, "layout_weight");
                if (w != null && float.TryParse(w, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f)) Weight = f;
                var g = attrs?.GetAttributeValue(ResourceTable.AndroidNs, "layout_gravity");
                if (g != null) Gravity = TextView.ParseGravity(g);
            }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }

        public const int ShowDividerNone = 0, ShowDividerBeginning = 1, ShowDividerMiddle = 2, ShowDividerEnd = 4;

        Orientation mOrientation = Orientation.Horizontal;
        GravityFlags mGravity = GravityFlags.Start | GravityFlags.Top;

        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string A(string n) => attrs.GetAttributeValue(ResourceTable.AndroidNs, n);
            if (A("orientation") == "vertical") mOrientation = Orientation.Vertical;
            if (A("gravity") is string g) mGravity = TextView.ParseGravity(g);
            if (A("weightSum") is string ws && float.TryParse(ws, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f)) WeightSum = f;
            if (A("baselineAligned") == "false") BaselineAligned = false;
        }

        public virtual Orientation Orientation { get => mOrientation; set { mOrientation = value; RequestLayout(); } }
        public void SetOrientation(Orientation orientation) => Orientation = orientation;
        public GravityFlags Gravity { get => mGravity; set => SetGravity(value); }
        public void SetGravity(GravityFlags gravity)
        {
            if ((gravity & GravityFlags.RelativeHorizontalGravityMask) == 0) gravity |= GravityFlags.Start;
            if ((gravity & GravityFlags.VerticalGravityMask) == 0) gravity |= GravityFlags.Top;
            mGravity = gravity;
            RequestLayout();
        }
        public void SetHorizontalGravity(GravityFlags horizontalGravity) => SetGravity((mGravity & ~GravityFlags.RelativeHorizontalGravityMask) | (horizontalGravity & GravityFlags.RelativeHorizontalGravityMask));
        public void SetVerticalGravity(GravityFlags verticalGravity) => SetGravity((mGravity & ~GravityFlags.VerticalGravityMask) | (verticalGravity & GravityFlags.VerticalGravityMask));
        public float WeightSum { get; set; } = -1f;
        /// <summary>
        /// These properties are only stored. Neither OnMeasure nor OnLayout here reads
        /// BaselineAligned, MeasureWithLargestChildEnabled or the divider settings, so no dividers
        /// appear and no baselines are aligned. Android's LinearLayout uses them when measuring,
        /// laying out and drawing.
        /// </summary>
        public bool BaselineAligned { get; set; } = true;
        public bool MeasureWithLargestChildEnabled { get; set; }
        public int ShowDividers { get; set; }
        public Android.Graphics.Drawables.Drawable DividerDrawable { get; set; }
        public int DividerPadding { get; set; }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
            => mOrientation == Orientation.Horizontal ? new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                                                       : new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p)
            => p is LayoutParams l ? new LayoutParams(l) : p is MarginLayoutParams m ? new LayoutParams(m) : new LayoutParams(p);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        static (int l, int t, int r, int b) Margins(View c)
            => c.LayoutParameters is MarginLayoutParams m ? (m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin) : (0, 0, 0, 0);

        static float WeightOf(View c) => c.LayoutParameters is LayoutParams l ? l.Weight : 0;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            bool vertical = mOrientation == Orientation.Vertical;
            var mainSpec = vertical ? heightMeasureSpec : widthMeasureSpec;
            var crossSpec = vertical ? widthMeasureSpec : heightMeasureSpec;
            int mainPad = vertical ? PaddingTop + PaddingBottom : PaddingLeft + PaddingRight;
            int crossPad = vertical ? PaddingLeft + PaddingRight : PaddingTop + PaddingBottom;
            var mainMode = MeasureSpec.GetMode(mainSpec);
            int mainSize = MeasureSpec.GetSize(mainSpec);
            int used = 0, maxCross = 0;
            float totalWeight = 0;
            var children = Children.Where(c => c.Visibility != ViewStates.Gone).ToList();

            // pass 1: children without weight (or with weight when the main size isn't fixed); as Android's, a child
            // that matches the parent gets the room left in the parent's own mode
            foreach (var c in children)
            {
                var lp = c.LayoutParameters ?? GenerateDefaultLayoutParams();
                var (ml, mt, mr, mb) = Margins(c);
                int mainMargin = vertical ? mt + mb : ml + mr, crossMargin = vertical ? ml + mr : mt + mb;
                float w = WeightOf(c);
                totalWeight += w;
                int mainDim = vertical ? lp.Height : lp.Width;
                if (w > 0 && mainMode == MeasureSpecMode.Exactly && mainDim == 0)
                {
                    used += mainMargin;
                    continue;   // measured in pass 2
                }
                int remaining = mainMode == MeasureSpecMode.Unspecified ? 0 : Math.Max(0, mainSize - mainPad - used);
                var childMain = GetChildMeasureSpec(MeasureSpec.MakeMeasureSpec(remaining + mainPad, mainMode), mainPad + mainMargin, mainDim == 0 && w > 0 ? ViewGroup.LayoutParams.WrapContent : mainDim);
                var childCross = GetChildMeasureSpec(crossSpec, crossPad + crossMargin, vertical ? lp.Width : lp.Height);
                if (vertical) c.Measure(childCross, childMain); else c.Measure(childMain, childCross);
                used += (vertical ? c.MeasuredHeight : c.MeasuredWidth) + mainMargin;
                maxCross = Math.Max(maxCross, (vertical ? c.MeasuredWidth : c.MeasuredHeight) + crossMargin);
            }

            // pass 2: share what's left among weighted children
            if (totalWeight > 0 && mainMode != MeasureSpecMode.Unspecified)
            {
                int free = Math.Max(0, mainSize - mainPad - used);
                float weightSum = WeightSum > 0 ? WeightSum : totalWeight;
                foreach (var c in children)
                {
                    float w = WeightOf(c);
                    if (w <= 0) continue;
                    var lp = c.LayoutParameters;
                    var (ml, mt, mr, mb) = Margins(c);
                    int crossMargin = vertical ? ml + mr : mt + mb;
                    int mainDim = vertical ? lp.Height : lp.Width;
                    int share = (int)(free * w / weightSum);
                    int already = mainDim == 0 ? 0 : (vertical ? c.MeasuredHeight : c.MeasuredWidth);
                    if (mainDim != 0) used -= already + (vertical ? mt + mb : ml + mr);
                    int size = Math.Max(0, already + share);
                    var childMain = MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.Exactly);
                    var childCross = GetChildMeasureSpec(crossSpec, crossPad + crossMargin, vertical ? lp.Width : lp.Height);
                    if (vertical) c.Measure(childCross, childMain); else c.Measure(childMain, childCross);
                    used += (vertical ? c.MeasuredHeight : c.MeasuredWidth) + (mainDim != 0 ? (vertical ? mt + mb : ml + mr) : 0);
                    maxCross = Math.Max(maxCross, (vertical ? c.MeasuredWidth : c.MeasuredHeight) + crossMargin);
                }
            }

            int mainResult = ResolveSize(Math.Max(used + mainPad, vertical ? SuggestedMinimumHeight : SuggestedMinimumWidth), mainSpec);
            int crossResult = ResolveSize(Math.Max(maxCross + crossPad, vertical ? SuggestedMinimumWidth : SuggestedMinimumHeight), crossSpec);
            if (vertical) SetMeasuredDimension(crossResult, mainResult); else SetMeasuredDimension(mainResult, crossResult);

            // children that match the parent across get the final cross size
            foreach (var c in children)
            {
                var lp = c.LayoutParameters;
                if ((vertical ? lp.Width : lp.Height) != ViewGroup.LayoutParams.MatchParent) continue;
                var (ml, mt, mr, mb) = Margins(c);
                if (vertical)
                    c.Measure(MeasureSpec.MakeMeasureSpec(Math.Max(0, MeasuredWidth - crossPad - ml - mr), MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(c.MeasuredHeight, MeasureSpecMode.Exactly));
                else
                    c.Measure(MeasureSpec.MakeMeasureSpec(c.MeasuredWidth, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(Math.Max(0, MeasuredHeight - crossPad - mt - mb), MeasureSpecMode.Exactly));
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            bool vertical = mOrientation == Orientation.Vertical;
            int width = r - l, height = b - t;
            var children = Children.Where(c => c.Visibility != ViewStates.Gone).ToList();
            int total = 0;
            foreach (var c in children)
            {
                var (ml, mt, mr, mb) = Margins(c);
                total += vertical ? c.MeasuredHeight + mt + mb : c.MeasuredWidth + ml + mr;
            }
            var g = Gravity_GetAbsolute(mGravity);
            int pos;
            if (vertical)
            {
                var vg = g & GravityFlags.VerticalGravityMask;
                int avail = height - PaddingTop - PaddingBottom;
                pos = PaddingTop + (vg == GravityFlags.Bottom ? avail - total : vg == GravityFlags.CenterVertical ? (avail - total) / 2 : 0);
            }
            else
            {
                var hg = g & GravityFlags.HorizontalGravityMask;
                int avail = width - PaddingLeft - PaddingRight;
                pos = PaddingLeft + (hg == GravityFlags.Right ? avail - total : hg == GravityFlags.CenterHorizontal ? (avail - total) / 2 : 0);
            }
            foreach (var c in children)
            {
                var (ml, mt, mr, mb) = Margins(c);
                var cg = c.LayoutParameters is LayoutParams lp && (int)lp.Gravity != -1 ? Gravity_GetAbsolute(lp.Gravity) : g;
                if (vertical)
                {
                    int avail = width - PaddingLeft - PaddingRight - ml - mr;
                    var hg = cg & GravityFlags.HorizontalGravityMask;
                    int x = PaddingLeft + ml + (hg == GravityFlags.Right ? avail - c.MeasuredWidth : hg == GravityFlags.CenterHorizontal ? (avail - c.MeasuredWidth) / 2 : 0);
                    int y = pos + mt;
                    c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
                    pos = y + c.MeasuredHeight + mb;
                }
                else
                {
                    int avail = height - PaddingTop - PaddingBottom - mt - mb;
                    var vg = cg & GravityFlags.VerticalGravityMask;
                    int y = PaddingTop + mt + (vg == GravityFlags.Bottom ? avail - c.MeasuredHeight : vg == GravityFlags.CenterVertical ? (avail - c.MeasuredHeight) / 2 : 0);
                    int x = pos + ml;
                    c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
                    pos = x + c.MeasuredWidth + mr;
                }
            }
        }

        /// <summary>
        /// Resolves Start and End with layout direction 0, so they always act as left-to-right.
        /// Android's LinearLayout resolves them with the view's own layout direction, so under
        /// right-to-left Start means the right side there but the left side here.
        /// </summary>
        static GravityFlags Gravity_GetAbsolute(GravityFlags g) => Android.Views.Gravity.GetAbsoluteGravity(g, 0);
    }

    public enum LayoutRules
    {
        LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7,
        AlignBottom = 8, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12,
        CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18,
        AlignEnd = 19, AlignParentStart = 20, AlignParentEnd = 21,
    }

    [Register("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
    public class RelativeLayout : ViewGroup
    {
        public const int True = -1;
        const int VerbCount = 22;

        [Register("android/widget/RelativeLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            readonly int[] mRules = new int[VerbCount];
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { CopyRules(source); }
            public LayoutParams(MarginLayoutParams source) : base(source) { CopyRules(source); }
            public LayoutParams(LayoutParams source) : base((MarginLayoutParams)source) { CopyRules(source); }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                if (attrs == null) return;
                void Rule(string name, LayoutRules verb, bool anchor)
                {
                    var v = attrs.GetAttributeValue(ResourceTable.AndroidNs, name);
                    if (v == null) return;
                    if (anchor) mRules[(int)verb] = ResourceTable.ResolveId(v);
                    else if (v == "true") mRules[(int)verb] = True;
                }
                Rule("layout_toLeftOf", LayoutRules.LeftOf, true);
                Rule("layout_toRightOf", LayoutRules.RightOf, true);
                Rule("layout_above", LayoutRules.Above, true);
                Rule("layout_below", LayoutRules.Below, true);
                Rule("layout_alignBaseline", LayoutRules.AlignBaseline, true);
                Rule("layout_alignLeft", LayoutRules.AlignLeft, true);
                Rule("layout_alignTop", LayoutRules.AlignTop, true);
                Rule("layout_alignRight", LayoutRules.AlignRight, true);
                Rule("layout_alignBottom", LayoutRules.AlignBottom, true);
                // The Start and End attributes are stored as the Left and Right rules, so they
                // always act as left-to-right. Android's RelativeLayout keeps them as separate
                // rules and resolves them by layout direction.
                Rule("layout_toStartOf", LayoutRules.LeftOf, true);
                Rule("layout_toEndOf", LayoutRules.RightOf, true);
                Rule("layout_alignStart", LayoutRules.AlignLeft, true);
                Rule("layout_alignEnd", LayoutRules.AlignRight, true);
                Rule("layout_alignParentLeft", LayoutRules.AlignParentLeft, false);
                Rule("layout_alignParentTop", LayoutRules.AlignParentTop, false);
                Rule("layout_alignParentRight", LayoutRules.AlignParentRight, false);
                Rule("layout_alignParentBottom", LayoutRules.AlignParentBottom, false);
                Rule("layout_alignParentStart", LayoutRules.AlignParentLeft, false);
                Rule("layout_alignParentEnd", LayoutRules.AlignParentRight, false);
                Rule("layout_centerInParent", LayoutRules.CenterInParent, false);
                Rule("layout_centerHorizontal", LayoutRules.CenterHorizontal, false);
                Rule("layout_centerVertical", LayoutRules.CenterVertical, false);
                AlignWithParent = attrs.GetAttributeValue(ResourceTable.AndroidNs, "layout_alignWithParentIfMissing") == "true";
            }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            void CopyRules(ViewGroup.LayoutParams source)
            {
                if (source is LayoutParams r) { Array.Copy(r.mRules, mRules, VerbCount); AlignWithParent = r.AlignWithParent; }
            }

            public bool AlignWithParent { get; set; }
            /// <summary>
            /// AddRule can store the StartOf through AlignParentEnd verbs, but Place never reads
            /// them, so those rules have no effect when set from code. Android's RelativeLayout
            /// resolves them against the layout direction.
            /// </summary>
            public void AddRule(LayoutRules verb) => mRules[(int)verb] = True;
            public void AddRule(LayoutRules verb, int subject) => mRules[(int)verb] = subject;
            public void RemoveRule(LayoutRules verb) => mRules[(int)verb] = 0;
            public int GetRule(LayoutRules verb) => mRules[(int)verb];
            public int[] GetRules() => (int[])mRules.Clone();
            internal int this[LayoutRules verb] => mRules[(int)verb];
        }

        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            if (attrs.GetAttributeValue(ResourceTable.AndroidNs, "gravity") is string g) Gravity = TextView.ParseGravity(g);
        }

        public GravityFlags Gravity { get; set; } = GravityFlags.Start | GravityFlags.Top;
        /// <summary>
        /// Stores the value exactly as given, and the Gravity setter does not request layout at
        /// all. Android's setGravity adds Start or Top when the horizontal or vertical part is
        /// missing before storing it.
        /// </summary>
        public void SetGravity(GravityFlags gravity) { Gravity = gravity; RequestLayout(); }
        /// <summary>
        /// The body is empty, so the id is ignored and every child stays subject to Gravity. In
        /// Android, the view with this id is exempt from the layout's gravity.
        /// </summary>
        public void SetIgnoreGravity(int viewId) { }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p)
            => p is LayoutParams r ? new LayoutParams(r) : p is MarginLayoutParams m ? new LayoutParams(m) : new LayoutParams(p);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        readonly Dictionary<View, Rect> mFrames = new Dictionary<View, Rect>();

        /// <summary>Computes each child's frame from its rules, in dependency order (anchors first).</summary>
        void Solve(int width, int height, bool widthKnown, bool heightKnown, int widthSpec, int heightSpec)
        {
            mFrames.Clear();
            var children = Children.Where(c => c.Visibility != ViewStates.Gone).ToList();
            var byId = new Dictionary<int, View>();
            foreach (var c in Children) if (c.Id != NoId && !byId.ContainsKey(c.Id)) byId[c.Id] = c;
            var pending = new List<View>(children);
            int guard = 0;
            while (pending.Count > 0 && guard++ < children.Count + 2)
            {
                foreach (var c in pending.ToArray())
                {
                    var lp = c.LayoutParameters as LayoutParams ?? new LayoutParams(c.LayoutParameters ?? GenerateDefaultLayoutParams());
                    bool ready = true;
                    foreach (LayoutRules verb in new[] { LayoutRules.LeftOf, LayoutRules.RightOf, LayoutRules.Above, LayoutRules.Below, LayoutRules.AlignLeft, LayoutRules.AlignTop, LayoutRules.AlignRight, LayoutRules.AlignBottom, LayoutRules.AlignBaseline })
                    {
                        var anchor = lp[verb];
                        if (anchor != 0 && byId.TryGetValue(anchor, out var a) && a != c && a.Visibility != ViewStates.Gone && !mFrames.ContainsKey(a) && pending.Contains(a) && guard <= children.Count)
                            ready = false;
                    }
                    if (!ready) continue;
                    pending.Remove(c);
                    mFrames[c] = Place(c, lp, byId, width, height, widthKnown, heightKnown, widthSpec, heightSpec);
                }
            }
        }

        Rect Place(View c, LayoutParams lp, Dictionary<int, View> byId, int width, int height, bool widthKnown, bool heightKnown, int widthSpec, int heightSpec)
        {
            Rect Anchor(LayoutRules verb)
            {
                var id = lp[verb];
                if (id == 0 || id == True) return null;
                return byId.TryGetValue(id, out var a) && mFrames.TryGetValue(a, out var f) ? f : null;
            }
            int left = int.MinValue, right = int.MinValue, top = int.MinValue, bottom = int.MinValue;
            if (Anchor(LayoutRules.LeftOf) is Rect lo) right = lo.Left - lp.RightMargin - MarginOf(lo, true);
            if (Anchor(LayoutRules.RightOf) is Rect ro) left = ro.Right + lp.LeftMargin + MarginOf(ro, false);
            if (Anchor(LayoutRules.AlignLeft) is Rect al) left = al.Left + lp.LeftMargin;
            if (Anchor(LayoutRules.AlignRight) is Rect ar) right = ar.Right - lp.RightMargin;
            if (lp[LayoutRules.AlignParentLeft] == True) left = PaddingLeft + lp.LeftMargin;
            if (lp[LayoutRules.AlignParentRight] == True && widthKnown) right = width - PaddingRight - lp.RightMargin;
            if (Anchor(LayoutRules.Above) is Rect ab) bottom = ab.Top - lp.BottomMargin;
            if (Anchor(LayoutRules.Below) is Rect be) top = be.Bottom + lp.TopMargin;
            if (Anchor(LayoutRules.AlignTop) is Rect at) top = at.Top + lp.TopMargin;
            if (Anchor(LayoutRules.AlignBottom) is Rect abo) bottom = abo.Bottom - lp.BottomMargin;
            // Lines up the top edges rather than the text baselines. This gives a different
            // position from Android's layout_alignBaseline whenever the two views' baselines sit
            // at different heights within them.
            if (Anchor(LayoutRules.AlignBaseline) is Rect abl) { top = abl.Top; }
            if (lp[LayoutRules.AlignParentTop] == True) top = PaddingTop + lp.TopMargin;
            if (lp[LayoutRules.AlignParentBottom] == True && heightKnown) bottom = height - PaddingBottom - lp.BottomMargin;

            int availW = (left != int.MinValue && right != int.MinValue) ? right - left
                         : widthKnown ? (right != int.MinValue ? right - PaddingLeft - lp.LeftMargin : width - (left != int.MinValue ? left : PaddingLeft + lp.LeftMargin) - PaddingRight - lp.RightMargin)
                         : Math.Max(0, MeasureSpec.GetSize(widthSpec) - PaddingLeft - PaddingRight - lp.LeftMargin - lp.RightMargin);
            int availH = (top != int.MinValue && bottom != int.MinValue) ? bottom - top
                         : heightKnown ? (bottom != int.MinValue ? bottom - PaddingTop - lp.TopMargin : height - (top != int.MinValue ? top : PaddingTop + lp.TopMargin) - PaddingBottom - lp.BottomMargin)
                         : Math.Max(0, MeasureSpec.GetSize(heightSpec) - PaddingTop - PaddingBottom - lp.TopMargin - lp.BottomMargin);
            availW = Math.Max(0, availW); availH = Math.Max(0, availH);
            // as Android's RelativeLayout, a child of fixed size gets no more than the room left from where it starts
            int ws = (left != int.MinValue && right != int.MinValue) ? MeasureSpec.MakeMeasureSpec(availW, MeasureSpecMode.Exactly)
                     : lp.Width >= 0 ? MeasureSpec.MakeMeasureSpec(widthKnown ? Math.Min(availW, lp.Width) : lp.Width, MeasureSpecMode.Exactly)
                     : MeasureSpec.MakeMeasureSpec(availW, lp.Width == ViewGroup.LayoutParams.MatchParent && (widthKnown || MeasureSpec.GetMode(widthSpec) != MeasureSpecMode.Unspecified) ? MeasureSpecMode.Exactly : MeasureSpec.GetMode(widthSpec) == MeasureSpecMode.Unspecified && !widthKnown ? MeasureSpecMode.Unspecified : MeasureSpecMode.AtMost);
            int hs = (top != int.MinValue && bottom != int.MinValue) ? MeasureSpec.MakeMeasureSpec(availH, MeasureSpecMode.Exactly)
                     : lp.Height >= 0 ? MeasureSpec.MakeMeasureSpec(heightKnown ? Math.Min(availH, lp.Height) : lp.Height, MeasureSpecMode.Exactly)
                     : MeasureSpec.MakeMeasureSpec(availH, lp.Height == ViewGroup.LayoutParams.MatchParent && (heightKnown || MeasureSpec.GetMode(heightSpec) != MeasureSpecMode.Unspecified) ? MeasureSpecMode.Exactly : MeasureSpec.GetMode(heightSpec) == MeasureSpecMode.Unspecified && !heightKnown ? MeasureSpecMode.Unspecified : MeasureSpecMode.AtMost);
            c.Measure(ws, hs);
            int w = c.MeasuredWidth, h = c.MeasuredHeight;

            bool centerH = lp[LayoutRules.CenterInParent] == True || lp[LayoutRules.CenterHorizontal] == True;
            bool centerV = lp[LayoutRules.CenterInParent] == True || lp[LayoutRules.CenterVertical] == True;
            if (left == int.MinValue && right == int.MinValue)
            {
                if (centerH && widthKnown) left = (width - w) / 2;
                else if (!centerH && widthKnown && (Gravity & GravityFlags.HorizontalGravityMask) == GravityFlags.Right) left = width - PaddingRight - lp.RightMargin - w;
                else if (!centerH && widthKnown && (Gravity & GravityFlags.HorizontalGravityMask) == GravityFlags.CenterHorizontal) left = (width - w) / 2;
                else left = PaddingLeft + lp.LeftMargin;
            }
            if (left == int.MinValue) left = right - w;
            if (top == int.MinValue && bottom == int.MinValue)
            {
                if (centerV && heightKnown) top = (height - h) / 2;
                else if (!centerV && heightKnown && (Gravity & GravityFlags.VerticalGravityMask) == GravityFlags.Bottom) top = height - PaddingBottom - lp.BottomMargin - h;
                else if (!centerV && heightKnown && (Gravity & GravityFlags.VerticalGravityMask) == GravityFlags.CenterVertical) top = (height - h) / 2;
                else top = PaddingTop + lp.TopMargin;
            }
            if (top == int.MinValue) top = bottom - h;
            return new Rect(left, top, left + w, top + h);
        }

        int MarginOf(Rect anchorFrame, bool leftSide)
        {
            foreach (var kv in mFrames)
                if (kv.Value == anchorFrame && kv.Key.LayoutParameters is MarginLayoutParams m)
                    return leftSide ? m.LeftMargin : m.RightMargin;
            return 0;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            bool wExact = MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Exactly;
            bool hExact = MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Exactly;
            int w = MeasureSpec.GetSize(widthMeasureSpec), h = MeasureSpec.GetSize(heightMeasureSpec);
            Solve(w, h, wExact, hExact, widthMeasureSpec, heightMeasureSpec);
            int maxR = 0, maxB = 0;
            foreach (var kv in mFrames)
            {
                var m = kv.Key.LayoutParameters as MarginLayoutParams;
                maxR = Math.Max(maxR, kv.Value.Right + (m?.RightMargin ?? 0));
                maxB = Math.Max(maxB, kv.Value.Bottom + (m?.BottomMargin ?? 0));
            }
            int mw = wExact ? w : ResolveSize(Math.Max(maxR + PaddingRight, SuggestedMinimumWidth), widthMeasureSpec);
            int mh = hExact ? h : ResolveSize(Math.Max(maxB + PaddingBottom, SuggestedMinimumHeight), heightMeasureSpec);
            SetMeasuredDimension(mw, mh);
            if (!wExact || !hExact)
                Solve(mw, mh, true, true, MeasureSpec.MakeMeasureSpec(mw, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(mh, MeasureSpecMode.Exactly));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            if (mFrames.Count == 0) Solve(r - l, b - t, true, true, MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.Exactly));
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                if (!mFrames.TryGetValue(c, out var f)) continue;
                c.Layout(f.Left, f.Top, f.Right, f.Bottom);
            }
        }
    }

    [Register("android/widget/ScrollView", DoNotGenerateAcw = true)]
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { Init(); }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(); }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Init(); }
        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Init(); }

        void Init()
        {
            Focusable = true;
            DescendantFocusability = DescendantFocusability.AfterDescendants;
            VerticalScrollBarEnabled = true;
        }

        internal override void ApplyAttributes(IAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            if (attrs.GetAttributeValue(ResourceTable.AndroidNs, "fillViewport") == "true") FillViewport = true;
        }

        public bool FillViewport { get; set; }
        public bool SmoothScrollingEnabled { get; set; } = true;
        public int MaxScrollAmount => (int)(0.5f * Height);

        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            if (ChildCount > 0) throw new Java.Lang.IllegalStateException("ScrollView can host only one direct child");
            base.AddView(child, index, @params);
        }

        int ScrollRange => ChildCount == 0 ? 0 : Math.Max(0, GetChildAt(0).Height - (Height - PaddingTop - PaddingBottom));

        public override void ScrollTo(int x, int y)
        {
            // Only y is clamped, and only after the view has been laid out. Android's ScrollView
            // clamps both x and y whenever it has a child.
            if (ChildCount > 0 && IsLaidOut) y = Math.Clamp(y, 0, ScrollRange);
            base.ScrollTo(x, y);
        }

        /// <summary>
        /// Jumps straight to the position, whereas Android's ScrollView animates the scroll.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
        public void SmoothScrollBy(int dx, int dy) => ScrollTo(ScrollX + dx, ScrollY + dy);
        /// <summary>
        /// Always returns true and never moves focus. Android's fullScroll also hands focus to a
        /// view at the new edge.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction)
        {
            ScrollTo(ScrollX, direction == FocusSearchDirection.Down ? ScrollRange : 0);
            return true;
        }
        /// <summary>
        /// Moves by the full view height, always returns true and never touches focus. Android's
        /// pageScroll also moves focus to a view in the new page.
        /// </summary>
        public bool PageScroll(FocusSearchDirection direction) { ScrollBy(0, direction == FocusSearchDirection.Down ? Height : -Height); return true; }
        public bool ArrowScroll(FocusSearchDirection direction) { ScrollBy(0, direction == FocusSearchDirection.Down ? MaxScrollAmount / 5 : -MaxScrollAmount / 5); return true; }
        public override bool CanScrollVertically(int direction) => direction > 0 ? ScrollY < ScrollRange : ScrollY > 0;

        /// <summary>Scrolls so that the view (a descendant) is visible.</summary>
        public void ScrollToChild(View child)
        {
            int y = 0;
            for (var v = child; v != null && v != this; v = v.Parent as View) y += v.Top;
            if (y < ScrollY || y + child.Height > ScrollY + Height) ScrollTo(ScrollX, y);
        }

        public override void RequestChildFocus(View child, View focused)
        {
            base.RequestChildFocus(child, focused);
            if (IsLaidOut && focused != null) ScrollToChild(focused);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (ChildCount == 0) { base.OnMeasure(widthMeasureSpec, heightMeasureSpec); return; }
            var child = GetChildAt(0);
            var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
            var m = lp as MarginLayoutParams;
            int hm = (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0), vm = (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0);
            child.Measure(GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight + hm, lp.Width),
                MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
            int w = ResolveSize(Math.Max(child.MeasuredWidth + PaddingLeft + PaddingRight + hm, SuggestedMinimumWidth), widthMeasureSpec);
            int h = ResolveSize(Math.Max(child.MeasuredHeight + PaddingTop + PaddingBottom + vm, SuggestedMinimumHeight), heightMeasureSpec);
            SetMeasuredDimension(w, h);
            if (lp.Width == ViewGroup.LayoutParams.MatchParent || (FillViewport && child.MeasuredHeight < h - PaddingTop - PaddingBottom - vm))
            {
                var ch = FillViewport ? Math.Max(child.MeasuredHeight, h - PaddingTop - PaddingBottom - vm) : child.MeasuredHeight;
                child.Measure(MeasureSpec.MakeMeasureSpec(Math.Max(0, w - PaddingLeft - PaddingRight - hm), MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(ch, MeasureSpecMode.Exactly));
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            if (ChildCount > 0)
            {
                var c = GetChildAt(0);
                var m = c.LayoutParameters as MarginLayoutParams;
                int x = PaddingLeft + (m?.LeftMargin ?? 0), y = PaddingTop + (m?.TopMargin ?? 0);
                c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
            }
            if (ScrollY > ScrollRange) base.ScrollTo(ScrollX, ScrollRange);
        }
    }

    [Register("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// This property is only stored. Neither it nor the fillViewport XML attribute changes
        /// measuring here, whereas Android's HorizontalScrollView stretches a narrower child to the
        /// viewport width.
        /// </summary>
        public bool FillViewport { get; set; }
        public bool SmoothScrollingEnabled { get; set; } = true;

        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            if (ChildCount > 0) throw new Java.Lang.IllegalStateException("HorizontalScrollView can host only one direct child");
            base.AddView(child, index, @params);
        }

        int ScrollRange => ChildCount == 0 ? 0 : Math.Max(0, GetChildAt(0).Width - (Width - PaddingLeft - PaddingRight));
        public override void ScrollTo(int x, int y)
        {
            // Only x is clamped, and only after the view has been laid out. Android's
            // HorizontalScrollView clamps both axes whenever it has a child.
            if (ChildCount > 0 && IsLaidOut) x = Math.Clamp(x, 0, ScrollRange);
            base.ScrollTo(x, y);
        }
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
        public void SmoothScrollBy(int dx, int dy) => ScrollTo(ScrollX + dx, ScrollY + dy);
        public bool FullScroll(FocusSearchDirection direction) { ScrollTo(direction == FocusSearchDirection.Right ? ScrollRange : 0, ScrollY); return true; }
        public override bool CanScrollHorizontally(int direction) => direction > 0 ? ScrollX < ScrollRange : ScrollX > 0;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (ChildCount == 0) { base.OnMeasure(widthMeasureSpec, heightMeasureSpec); return; }
            var child = GetChildAt(0);
            var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
            // The child's margins are ignored both here and in OnLayout. Android's
            // HorizontalScrollView takes them into account when measuring and placing the child.
            child.Measure(MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom, lp.Height));
            SetMeasuredDimension(ResolveSize(child.MeasuredWidth + PaddingLeft + PaddingRight, widthMeasureSpec),
                ResolveSize(child.MeasuredHeight + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            if (ChildCount == 0) return;
            var c = GetChildAt(0);
            c.Layout(PaddingLeft, PaddingTop, PaddingLeft + c.MeasuredWidth, PaddingTop + c.MeasuredHeight);
        }
    }

    [Register("android/widget/RadioGroup", DoNotGenerateAcw = true)]
    public class RadioGroup : LinearLayout
    {
        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(RadioGroup group, int checkedId);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; }
        }

        sealed class ChildListener : Java.Lang.Object, CompoundButton.IOnCheckedChangeListener
        {
            readonly RadioGroup mGroup;
            public ChildListener(RadioGroup g) { mGroup = g; }
            public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
            {
                if (mGroup.mProtect) return;
                mGroup.mProtect = true;
                try
                {
                    if (mGroup.mCheckedId != NoId && mGroup.mCheckedId != buttonView.Id) mGroup.SetCheckedStateForView(mGroup.mCheckedId, false);
                }
                finally { mGroup.mProtect = false; }
                mGroup.SetCheckedId(isChecked ? buttonView.Id : (mGroup.mCheckedId == buttonView.Id ? NoId : mGroup.mCheckedId));
            }
        }

        int mCheckedId = NoId;
        bool mProtect;
        IOnCheckedChangeListener mListener;
        readonly ChildListener mChildListener;

        public RadioGroup(Context context) : base(context) { mChildListener = new ChildListener(this); Orientation = Orientation.Vertical; }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            mChildListener = new ChildListener(this);
            if (attrs.GetAttributeValue(ResourceTable.AndroidNs, "orientation") == null) Orientation = Orientation.Vertical;
            var c = attrs.GetAttributeValue(ResourceTable.AndroidNs, "checkedButton");
            if (c != null) mCheckedId = ResourceTable.ResolveId(c);
        }
        protected RadioGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { mChildListener = new ChildListener(this); }

        public int CheckedRadioButtonId => mCheckedId;

        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            if (child is RadioButton rb)
            {
                if (rb.Id == NoId) rb.Id = GenerateViewId();
                rb.mGroupListener = mChildListener;
                if (rb.Checked)
                {
                    mProtect = true;
                    try { if (mCheckedId != NoId && mCheckedId != rb.Id) SetCheckedStateForView(mCheckedId, false); }
                    finally { mProtect = false; }
                    SetCheckedId(rb.Id);
                }
                else if (mCheckedId == rb.Id)
                {
                    mProtect = true;
                    try { rb.Checked = true; } finally { mProtect = false; }
                }
            }
        }

        public override void OnViewRemoved(View child)
        {
            if (child is RadioButton rb && rb.mGroupListener == mChildListener) rb.mGroupListener = null;
            base.OnViewRemoved(child);
        }

        public void Check(int id)
        {
            if (id != NoId && id == mCheckedId) return;
            if (mCheckedId != NoId) SetCheckedStateForView(mCheckedId, false);
            if (id != NoId) SetCheckedStateForView(id, true);
            SetCheckedId(id);
        }

        public void ClearCheck() => Check(NoId);

        void SetCheckedId(int id)
        {
            var changed = id != mCheckedId;
            mCheckedId = id;
            if (!changed) return;
            mListener?.OnCheckedChanged(this, id);
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        void SetCheckedStateForView(int viewId, bool isChecked)
        {
            if (FindViewById(viewId) is RadioButton rb)
            {
                var p = mProtect;
                mProtect = true;
                try { rb.Checked = isChecked; } finally { mProtect = p; }
            }
        }

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => mListener = listener;
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
    }
}
