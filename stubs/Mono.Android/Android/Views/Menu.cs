// Stand-in for Android's Android.Views IMenu, IMenuItem, ISubMenu and MenuInflater (Mono.Android). MenuBuilder and
// MenuItemImpl are the concrete menu the host builds (options menus, toolbars, popups); MenuInflater reads the app's
// real ResourceDir/menu/NAME.xml (item id, title, icon, visible, enabled, checkable, showAsAction, actionViewClass,
// groups and sub-menus).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
    /// <summary>
    /// MenuBuilder keeps a flat list of MenuItemImpl items, and each sub-menu is a SubMenuBuilder
    /// tied to the item that opens it. Most item setters call back into the owning menu, which
    /// raises its Changed event. Invoke runs an item's handlers in turn. MenuInflater walks a menu
    /// XML document recursively, adds items and sub-menus through the IMenu methods, and then
    /// applies each item's attributes.
    /// </summary>
    public interface IMenuItemOnMenuItemClickListener : IJavaObject
    {
        bool OnMenuItemClick(IMenuItem item);
    }

    public interface IMenuItemOnActionExpandListener : IJavaObject
    {
        bool OnMenuItemActionCollapse(IMenuItem item);
        bool OnMenuItemActionExpand(IMenuItem item);
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem Add(int titleRes);
        IMenuItem Add(Java.Lang.ICharSequence title);
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, int titleRes);
        IMenuItem Add(int groupId, int itemId, int order, Java.Lang.ICharSequence title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        ISubMenu AddSubMenu(int titleRes);
        ISubMenu AddSubMenu(Java.Lang.ICharSequence title);
        ISubMenu AddSubMenu(string title);
        ISubMenu AddSubMenu(int groupId, int itemId, int order, int titleRes);
        ISubMenu AddSubMenu(int groupId, int itemId, int order, Java.Lang.ICharSequence title);
        ISubMenu AddSubMenu(int groupId, int itemId, int order, string title);
        void Clear();
        void Close();
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        bool HasVisibleItems { get; }
        bool PerformIdentifierAction(int id, MenuPerformFlags flags);
        void RemoveGroup(int groupId);
        void RemoveItem(int id);
        void SetGroupCheckable(int group, bool checkable, bool exclusive);
        void SetGroupEnabled(int group, bool enabled);
        void SetGroupVisible(int group, bool visible);
        void SetQwertyMode(bool isQwerty);
        int Size();
    }

    public interface ISubMenu : IMenu
    {
        IMenuItem Item { get; }
        void ClearHeader();
        ISubMenu SetHeaderIcon(int iconRes);
        ISubMenu SetHeaderIcon(Drawable icon);
        ISubMenu SetHeaderTitle(int titleRes);
        ISubMenu SetHeaderTitle(Java.Lang.ICharSequence title);
        ISubMenu SetHeaderTitle(string title);
        ISubMenu SetHeaderView(View view);
        ISubMenu SetIcon(int iconRes);
        ISubMenu SetIcon(Drawable icon);
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        int GroupId { get; }
        int Order { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        Java.Lang.ICharSequence TitleCondensedFormatted { get; }
        Drawable Icon { get; }
        Intent Intent { get; }
        bool IsCheckable { get; }
        bool IsChecked { get; }
        bool IsEnabled { get; }
        bool IsVisible { get; }
        bool HasSubMenu { get; }
        ISubMenu SubMenu { get; }
        View ActionView { get; }
        ActionProvider ActionProvider { get; }
        bool IsActionViewExpanded { get; }
        IContextMenuContextMenuInfo MenuInfo { get; }
        char AlphabeticShortcut { get; }
        char NumericShortcut { get; }
        bool CollapseActionView();
        bool ExpandActionView();
        IMenuItem SetActionProvider(ActionProvider actionProvider);
        IMenuItem SetActionView(View view);
        IMenuItem SetActionView(int resId);
        IMenuItem SetAlphabeticShortcut(char alphaChar);
        IMenuItem SetCheckable(bool checkable);
        IMenuItem SetChecked(bool @checked);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetIcon(Drawable icon);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetIntent(Intent intent);
        IMenuItem SetNumericShortcut(char numericChar);
        IMenuItem SetOnActionExpandListener(IMenuItemOnActionExpandListener listener);
        IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener);
        IMenuItem SetShortcut(char numericChar, char alphaChar);
        void SetShowAsAction(ShowAsAction actionEnum);
        IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum);
        IMenuItem SetTitle(int title);
        IMenuItem SetTitle(Java.Lang.ICharSequence title);
        IMenuItem SetTitle(string title);
        IMenuItem SetTitleCondensed(Java.Lang.ICharSequence title);
        IMenuItem SetVisible(bool visible);
    }

    [Register("android/view/ActionProvider", DoNotGenerateAcw = true)]
    public abstract class ActionProvider : Java.Lang.Object
    {
        protected ActionProvider(Context context) { Context = context; }
        public Context Context { get; }
        public abstract View OnCreateActionView();
        public virtual View OnCreateActionView(IMenuItem forItem) => OnCreateActionView();
        public virtual bool OnPerformDefaultAction() => false;
        public virtual bool HasSubMenu => false;
        public virtual void OnPrepareSubMenu(ISubMenu subMenu) { }
    }

    /// <summary>The concrete menu (Android's internal MenuBuilder): items in order, groups, visibility.</summary>
    public class MenuBuilder : Java.Lang.Object, IMenu
    {
        readonly List<MenuItemImpl> mItems = new List<MenuItemImpl>();
        readonly Context mContext;

        public MenuBuilder(Context context) { mContext = context; }

        public Context Context => mContext;

        /// <summary>The items in display order (for the device's screen and `menu ID`).</summary>
        public IReadOnlyList<MenuItemImpl> Items => mItems.OrderBy(i => i.Order).ToList();

        /// <summary>Raised when an item is added, removed or changes (visibility, title...).</summary>
        public event EventHandler Changed;
        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// When the lookup gives null, the title becomes "#" plus the id here, whereas Android
        /// throws Resources.NotFoundException for a missing string.
        /// </summary>
        static string Str(int res) => ResourceTable.GetString(res) ?? ("#" + res);

        protected virtual MenuItemImpl CreateItem(int groupId, int itemId, int order, string title) => new MenuItemImpl(this, groupId, itemId, order, title);

        MenuItemImpl AddInternal(int groupId, int itemId, int order, string title)
        {
            var item = CreateItem(groupId, itemId, order, title);
            mItems.Add(item);
            OnChanged();
            return item;
        }

        public IMenuItem Add(int titleRes) => AddInternal(0, 0, 0, Str(titleRes));
        public IMenuItem Add(Java.Lang.ICharSequence title) => AddInternal(0, 0, 0, title?.ToString());
        public IMenuItem Add(string title) => AddInternal(0, 0, 0, title);
        public IMenuItem Add(int groupId, int itemId, int order, int titleRes) => AddInternal(groupId, itemId, order, Str(titleRes));
        public IMenuItem Add(int groupId, int itemId, int order, Java.Lang.ICharSequence title) => AddInternal(groupId, itemId, order, title?.ToString());
        public IMenuItem Add(int groupId, int itemId, int order, string title) => AddInternal(groupId, itemId, order, title);

        ISubMenu AddSub(int groupId, int itemId, int order, string title)
        {
            var item = AddInternal(groupId, itemId, order, title);
            var sub = new SubMenuBuilder(mContext, item);
            item.SubMenuImpl = sub;
            return sub;
        }

        public ISubMenu AddSubMenu(int titleRes) => AddSub(0, 0, 0, Str(titleRes));
        public ISubMenu AddSubMenu(Java.Lang.ICharSequence title) => AddSub(0, 0, 0, title?.ToString());
        public ISubMenu AddSubMenu(string title) => AddSub(0, 0, 0, title);
        public ISubMenu AddSubMenu(int groupId, int itemId, int order, int titleRes) => AddSub(groupId, itemId, order, Str(titleRes));
        public ISubMenu AddSubMenu(int groupId, int itemId, int order, Java.Lang.ICharSequence title) => AddSub(groupId, itemId, order, title?.ToString());
        public ISubMenu AddSubMenu(int groupId, int itemId, int order, string title) => AddSub(groupId, itemId, order, title);

        public void Clear() { mItems.Clear(); OnChanged(); }
        /// <summary>
        /// Does nothing here; Android's MenuBuilder closes the menu and notifies its presenters.
        /// </summary>
        public virtual void Close() { }

        public IMenuItem FindItem(int id)
        {
            foreach (var i in mItems)
            {
                if (i.ItemId == id) return i;
                if (i.SubMenuImpl != null)
                {
                    var s = i.SubMenuImpl.FindItem(id);
                    if (s != null) return s;
                }
            }
            return null;
        }

        public IMenuItem GetItem(int index) => Items[index];
        public bool HasVisibleItems => mItems.Any(i => i.IsVisible);
        public int Size() => mItems.Count;

        /// <summary>
        /// The flags are ignored here; Android reads them to decide whether to close the menu after
        /// the action runs.
        /// </summary>
        public bool PerformIdentifierAction(int id, MenuPerformFlags flags)
        {
            var item = FindItem(id) as MenuItemImpl;
            return item != null && item.Invoke();
        }

        public void RemoveGroup(int groupId) { mItems.RemoveAll(i => i.GroupId == groupId); OnChanged(); }
        /// <summary>
        /// Every item with this id is removed here, and Changed is raised even when nothing
        /// matched; Android removes only the first item with the id.
        /// </summary>
        public void RemoveItem(int id) { mItems.RemoveAll(i => i.ItemId == id); OnChanged(); }
        public void SetGroupCheckable(int group, bool checkable, bool exclusive)
        {
            foreach (var i in mItems.Where(i => i.GroupId == group)) { i.SetCheckable(checkable); i.Exclusive = exclusive; }
        }
        public void SetGroupEnabled(int group, bool enabled) { foreach (var i in mItems.Where(i => i.GroupId == group)) i.SetEnabled(enabled); }
        public void SetGroupVisible(int group, bool visible) { foreach (var i in mItems.Where(i => i.GroupId == group)) i.SetVisible(visible); }
        /// <summary>
        /// Ignored here; Android stores the mode and uses it to choose between numeric and
        /// alphabetic shortcuts.
        /// </summary>
        public void SetQwertyMode(bool isQwerty) { }

        /// <summary>Called by the host when an item is chosen; the host then calls OnOptionsItemSelected if this returns false.</summary>
        public Func<MenuItemImpl, bool> ItemInvoked { get; set; }
    }

    public class SubMenuBuilder : MenuBuilder, ISubMenu
    {
        readonly MenuItemImpl mItem;
        public SubMenuBuilder(Context context, MenuItemImpl item) : base(context) { mItem = item; }
        public IMenuItem Item => mItem;
        public string HeaderTitle { get; private set; }
        public void ClearHeader() => HeaderTitle = null;
        /// <summary>
        /// The header icon and header view are dropped by this stub, while Android's SubMenuBuilder
        /// stores them for the menu header.
        /// </summary>
        public ISubMenu SetHeaderIcon(int iconRes) => this;
        public ISubMenu SetHeaderIcon(Drawable icon) => this;
        public ISubMenu SetHeaderTitle(int titleRes) { HeaderTitle = ResourceTable.GetString(titleRes); return this; }
        public ISubMenu SetHeaderTitle(Java.Lang.ICharSequence title) { HeaderTitle = title?.ToString(); return this; }
        public ISubMenu SetHeaderTitle(string title) { HeaderTitle = title; return this; }
        public ISubMenu SetHeaderView(View view) => this;
        public ISubMenu SetIcon(int iconRes) { mItem.SetIcon(iconRes); return this; }
        public ISubMenu SetIcon(Drawable icon) { mItem.SetIcon(icon); return this; }
    }

    /// <summary>A menu item with its state; Invoke() runs its click listener / intent like Android's MenuItemImpl.</summary>
    public class MenuItemImpl : Java.Lang.Object, IMenuItem
    {
        readonly MenuBuilder mMenu;
        string mTitle;
        string mTitleCondensed;
        Drawable mIcon;
        int mIconRes;
        bool mVisible = true, mEnabled = true, mCheckable, mChecked, mExpanded;
        View mActionView;
        IMenuItemOnMenuItemClickListener mClick;
        IMenuItemOnActionExpandListener mExpand;

        public MenuItemImpl(MenuBuilder menu, int groupId, int itemId, int order, string title)
        {
            mMenu = menu; GroupId = groupId; ItemId = itemId; Order = order; mTitle = title;
        }

        public MenuBuilder Menu => mMenu;
        public int ItemId { get; }
        public int GroupId { get; }
        public int Order { get; }
        public string Title => mTitle;
        public Java.Lang.ICharSequence TitleFormatted => mTitle == null ? null : new Java.Lang.String(mTitle);
        public Java.Lang.ICharSequence TitleCondensedFormatted => new Java.Lang.String(mTitleCondensed ?? mTitle ?? "");
        public Drawable Icon => mIcon ??= mIconRes != 0 ? Drawable.FromResource(mIconRes) : null;
        public int IconResource => mIconRes;
        public Intent Intent { get; private set; }
        public bool IsCheckable => mCheckable;
        public bool IsChecked => mChecked;
        public bool IsEnabled => mEnabled;
        public bool IsVisible => mVisible;
        public bool Exclusive { get; internal set; }
        public bool HasSubMenu => SubMenuImpl != null;
        public ISubMenu SubMenu => SubMenuImpl;
        internal SubMenuBuilder SubMenuImpl { get; set; }
        public View ActionView => mActionView;
        public ActionProvider ActionProvider { get; private set; }
        public bool IsActionViewExpanded => mExpanded;
        public IContextMenuContextMenuInfo MenuInfo => null;
        public char AlphabeticShortcut { get; private set; }
        public char NumericShortcut { get; private set; }
        public ShowAsAction ShowAsAction { get; private set; }
        public IMenuItemOnMenuItemClickListener ClickListener => mClick;

        IMenuItem Changed() { mMenu?.OnChanged(); return this; }

        public bool CollapseActionView()
        {
            if (!mExpanded) return false;
            if (mExpand != null && !mExpand.OnMenuItemActionCollapse(this)) return false;
            mExpanded = false;
            return true;
        }

        /// <summary>
        /// Android also requires the CollapseActionView show-as-action flag before expanding; this
        /// stub expands any item that has an action view.
        /// </summary>
        public bool ExpandActionView()
        {
            if (mExpanded || mActionView == null) return false;
            if (mExpand != null && !mExpand.OnMenuItemActionExpand(this)) return false;
            mExpanded = true;
            return true;
        }

        /// <summary>
        /// Android clears any earlier action view and creates the provider's view only when it is
        /// asked for. Here an existing action view is kept, and the provider's view is created at
        /// once only when there is none.
        /// </summary>
        public IMenuItem SetActionProvider(ActionProvider actionProvider)
        {
            ActionProvider = actionProvider;
            if (actionProvider != null && mActionView == null) mActionView = actionProvider.OnCreateActionView(this);
            return Changed();
        }
        public IMenuItem SetActionView(View view) { mActionView = view; return Changed(); }
        public IMenuItem SetActionView(int resId) { mActionView = LayoutInflater.From(mMenu.Context).Inflate(resId, null, false); return Changed(); }
        public IMenuItem SetAlphabeticShortcut(char alphaChar) { AlphabeticShortcut = alphaChar; return this; }
        public IMenuItem SetCheckable(bool checkable) { mCheckable = checkable; return Changed(); }
        public IMenuItem SetChecked(bool @checked)
        {
            if (Exclusive && @checked && mMenu != null)
                foreach (var other in mMenu.Items)
                    if (other != this && other.GroupId == GroupId && other.Exclusive) other.mChecked = false;
            mChecked = @checked;
            return Changed();
        }
        public IMenuItem SetEnabled(bool enabled) { mEnabled = enabled; return Changed(); }
        public IMenuItem SetIcon(Drawable icon) { mIcon = icon; mIconRes = 0; return Changed(); }
        public IMenuItem SetIcon(int iconRes) { mIconRes = iconRes; mIcon = null; return Changed(); }
        public IMenuItem SetIntent(Intent intent) { Intent = intent; return this; }
        public IMenuItem SetNumericShortcut(char numericChar) { NumericShortcut = numericChar; return this; }
        public IMenuItem SetOnActionExpandListener(IMenuItemOnActionExpandListener listener) { mExpand = listener; return this; }
        public IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener) { mClick = menuItemClickListener; return this; }
        public IMenuItem SetShortcut(char numericChar, char alphaChar) { NumericShortcut = numericChar; AlphabeticShortcut = alphaChar; return this; }
        /// <summary>
        /// No check here; Android throws IllegalArgumentException when ifRoom and always are both
        /// set.
        /// </summary>
        public void SetShowAsAction(ShowAsAction actionEnum) { ShowAsAction = actionEnum; Changed(); }
        public IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum) { SetShowAsAction(actionEnum); return this; }
        public IMenuItem SetTitle(int title) => SetTitle(ResourceTable.GetString(title));
        public IMenuItem SetTitle(Java.Lang.ICharSequence title) => SetTitle(title?.ToString());
        public IMenuItem SetTitle(string title) { mTitle = title; return Changed(); }
        public IMenuItem SetTitleCondensed(Java.Lang.ICharSequence title) { mTitleCondensed = title?.ToString(); return this; }
        public IMenuItem SetVisible(bool visible) { mVisible = visible; return Changed(); }

        /// <summary>Android's MenuItemImpl.invoke(): the click listener, then the menu's ItemInvoked hook, then the
        /// item's intent. Returns true when one of them handled the item (else the host calls OnOptionsItemSelected).</summary>
        public bool Invoke()
        {
            // The enabled check and the toggling of the checked state are extra in this stub.
            // Android's MenuItemImpl.invoke does neither: it leaves the checked state to the app,
            // and MenuBuilder checks enabled before it calls invoke.
            if (!mEnabled) return false;
            if (mCheckable && !Exclusive) SetChecked(!mChecked);
            else if (mCheckable) SetChecked(true);
            if (mClick != null && mClick.OnMenuItemClick(this)) return true;
            if (mMenu?.ItemInvoked != null && mMenu.ItemInvoked(this)) return true;
            if (Intent != null)
            {
                try { mMenu.Context.StartActivity(Intent); return true; }
                catch (Android.Content.ActivityNotFoundException) { }
            }
            if (ActionProvider != null && ActionProvider.OnPerformDefaultAction()) return true;
            return false;
        }

        public override string ToString() => mTitle ?? "";
    }

    [Register("android/view/MenuInflater", DoNotGenerateAcw = true)]
    public class MenuInflater : Java.Lang.Object
    {
        readonly Context mContext;

        public MenuInflater(Context context) { mContext = context; }
        protected MenuInflater(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual void Inflate(int menuRes, IMenu menu)
        {
            var name = ResourceTable.NameOf(menuRes, "Menu");
            if (name == null) throw new InflateException("Resource ID #0x" + menuRes.ToString("x") + " is not a menu");
            var path = ResourceTable.FindMenuFile(name);
            if (path == null) throw new InflateException("Binary XML file menu/" + name + ".xml not found");
            XDocument doc;
            try { doc = XDocument.Load(path, LoadOptions.SetLineInfo); }
            catch (XmlException e) { throw new InflateException("Error inflating menu XML menu/" + name + ".xml: " + e.Message); }
            if (doc.Root == null || doc.Root.Name.LocalName != "menu") throw new InflateException("Expecting menu, got " + doc.Root?.Name.LocalName);
            InflateMenu(doc.Root, menu, 0, true, true, null);
        }

        static string A(XElement e, string name)
            => (string)e.Attribute(XName.Get(name, ResourceTable.AndroidNs))
               ?? e.Attributes().FirstOrDefault(a => a.Name.LocalName == name && a.Name.NamespaceName != ResourceTable.AndroidNs)?.Value;

        void InflateMenu(XElement menuElement, IMenu menu, int groupId, bool groupVisible, bool groupEnabled, string checkableBehavior)
        {
            foreach (var e in menuElement.Elements())
            {
                switch (e.Name.LocalName)
                {
                    case "group":
                        {
                            var gid = ResourceTable.ResolveId(A(e, "id"));
                            InflateMenu(e, menu, gid, A(e, "visible") != "false", A(e, "enabled") != "false", A(e, "checkableBehavior"));
                            if (checkableBehavior == "single") menu.SetGroupCheckable(gid, true, true);
                            break;
                        }
                    case "item":
                        {
                            var id = ResourceTable.ResolveId(A(e, "id"));
                            int order = 0;
                            int.TryParse(A(e, "orderInCategory"), out order);
                            var title = ResourceTable.ResolveText(A(e, "title")) ?? "";
                            var sub = e.Element("menu");
                            IMenuItem item;
                            if (sub != null)
                            {
                                var sm = menu.AddSubMenu(groupId, id, order, title);
                                item = sm.Item;
                                InflateMenu(sub, sm, 0, true, true, null);
                            }
                            else item = menu.Add(groupId, id, order, title);
                            var icon = A(e, "icon");
                            if (icon != null) { var res = ResourceTable.ResolveResource(icon); if (res != 0) item.SetIcon(res); }
                            item.SetVisible(groupVisible && A(e, "visible") != "false");
                            item.SetEnabled(groupEnabled && A(e, "enabled") != "false");
                            var checkable = A(e, "checkable");
                            if (checkable == "true" || checkableBehavior == "single" || checkableBehavior == "all")
                            {
                                item.SetCheckable(true);
                                if (item is MenuItemImpl mi) mi.Exclusive = checkableBehavior == "single";
                            }
                            if (A(e, "checked") == "true") item.SetChecked(true);
                            var condensed = A(e, "titleCondensed");
                            if (condensed != null) item.SetTitleCondensed(new Java.Lang.String(ResourceTable.ResolveText(condensed)));
                            var show = A(e, "showAsAction");
                            if (show != null) item.SetShowAsAction(ParseShowAsAction(show));
                            var actionLayout = A(e, "actionLayout");
                            var actionViewClass = A(e, "actionViewClass");
                            if (actionLayout != null)
                            {
                                var res = ResourceTable.ResolveResource(actionLayout);
                                if (res != 0) item.SetActionView(res);
                            }
                            else if (actionViewClass != null)
                            {
                                var v = CreateActionView(actionViewClass);
                                if (v != null) item.SetActionView(v);
                            }
                            break;
                        }
                }
            }
        }

        View CreateActionView(string className)
        {
            var t = LayoutInflater.ResolveViewType(className);
            if (t == null) return null;
            try
            {
                var c = t.GetConstructor(new[] { typeof(Context) });
                return c == null ? null : (View)c.Invoke(new object[] { mContext });
            }
            catch (System.Exception e)
            {
                Android.Util.Log.Warn("MenuInflater", "Cannot instantiate action view class " + className + ": " + e.Message);
                return null;
            }
        }

        static ShowAsAction ParseShowAsAction(string s)
        {
            ShowAsAction r = 0;
            foreach (var part in s.Split('|'))
            {
                switch (part.Trim())
                {
                    case "ifRoom": r |= ShowAsAction.IfRoom; break;
                    case "always": r |= ShowAsAction.Always; break;
                    case "withText": r |= ShowAsAction.WithText; break;
                    case "collapseActionView": r |= ShowAsAction.CollapseActionView; break;
                }
            }
            return r;
        }
    }
}
