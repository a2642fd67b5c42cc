// The phone (stand-in for an Android device): boots the app from its manifest on the Android stand-in, shows its
// screen as text and performs the user's commands on it. Tests drive the same class in-process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Plugin.Connectivity;

namespace PrideFen.Device
{
    public class Phone
    {
        public static readonly TimeSpan IdleTimeout = TimeSpan.FromSeconds(60);

        private readonly string _dataDir;
        private string _lastScreen = "";
        private int _loggedLines;

        public Phone(string pDataDir)
        {
            _dataDir = Path.GetFullPath(pDataDir);
        }

        /// <summary>
        /// Boots the app: creates the application and launches its MAIN/LAUNCHER activity, then waits until it settles.
        /// </summary>
        public string Start()
        {
            Directory.CreateDirectory(_dataDir);
            Environment.SetEnvironmentVariable("PRIDEFEN_DEVICE_DATA", _dataDir);
            var app = typeof(PrideFen.Droid.App).Assembly;
            var baseDir = AppContext.BaseDirectory;
            // the Java side of the app's OCR library, as installing the app brings it
            Com.Googlecode.Tesseract.Android.StandIn.TessBaseApi.Register();
            Com.Quarobex.Ibscanultimate.StandIn.IBScanJava.Register();
            PlugScanner(Environment.GetEnvironmentVariable("PRIDEFEN_SCANNER") ?? "morpho");
            ActivityThread.Start(app, Path.Combine(baseDir, "AndroidManifest.xml"), Path.Combine(baseDir, "Resources"), _dataDir);
            ActivityThread.RunUntilIdle(IdleTimeout);
            return _lastScreen = Screen();
        }

        /// <summary>
        /// The fingerprint scanner plugged into the phone's USB port: "morpho" (a MorphoSmart), "ib" (an IBScan
        /// scanner) or "none".
        /// </summary>
        private static void PlugScanner(string pScanner)
        {
            lock (Android.Hardware.Usb.UsbManager.AttachedDevices)
            {
                Android.Hardware.Usb.UsbManager.AttachedDevices.Clear();
                if (pScanner != "none")
                {
                    var scanner = pScanner == "ib"
                        ? new Android.Hardware.Usb.UsbDevice("/dev/bus/usb/001/003", Com.Quarobex.Ibscanultimate.StandIn.IBScanJava.UsbVendorId, 0x1)
                        : new Android.Hardware.Usb.UsbDevice("/dev/bus/usb/001/002", Com.Morpho.Morphosmart.Sdk.MorphoDevice.UsbVendorId, 0x1);
                    Android.Hardware.Usb.UsbManager.AttachedDevices[scanner.DeviceName] = scanner;
                }
            }
        }

        public void Stop()
        {
            ActivityThread.Stop();
        }

        /// <summary>
        /// Performs one command line and returns what changed on the screen (or the screen, for "screen").
        /// </summary>
        public string Execute(string pLine)
        {
            var words = pLine.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            var command = words[0];
            string error = null;
            var workers = ActivityThread.BusyWorkers;
            try
            {
                switch (command)
                {
                    case "screen":
                        return _lastScreen = Screen();
                    case "type":
                        Need(words, 2);
                        ActivityThread.Run(() => Type(words[1], words.Length > 2 ? words[2] : ""));
                        break;
                    case "tap":
                        Need(words, 2);
                        ActivityThread.Run(() => Tap(Find<View>(words[1])));
                        break;
                    case "item":
                        Need(words, 3);
                        if (words[1] == "notifications")
                        {
                            // The status bar's notification N: the user opens it.
                            ActivityThread.Run(() => ActivityThread.TapNotification(ActivityThread.Notifications.ElementAtOrDefault(int.Parse(words[2]))
                                ?? throw new PhoneException("no notification " + words[2])));
                            break;
                        }
                        ActivityThread.Run(() => Item(Find<View>(words[1]), int.Parse(words[2])));
                        break;
                    case "menu":
                        Need(words, 2);
                        ActivityThread.Run(() => Menu(words[1]));
                        break;
                    case "dialog":
                        Need(words, 2);
                        ActivityThread.Run(() => DialogAnswer(words[1]));
                        break;
                    case "draw":
                        Need(words, 3);
                        ActivityThread.Run(() => Draw(Find<View>(words[1]), (words[2]).Split(' ')));
                        break;
                    case "back":
                        ActivityThread.Run(ActivityThread.Back);
                        break;
                    case "home":
                        ActivityThread.MoveTaskToBack();
                        break;
                    case "wait":
                        if (words.Length > 1)
                        {
                            // Lets the clock run first, for what the app does after a delay (an undo window).
                            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)));
                        }
                        break;
                    case "camera":
                        Need(words, 2);
                        // The next picture the camera takes is this file (once).
                        var picture = File.ReadAllBytes(string.Join(" ", words.Skip(1)));
                        Android.Hardware.Camera.NextPicture = () =>
                        {
                            Android.Hardware.Camera.NextPicture = null;
                            return picture;
                        };
                        break;
                    case "gallery":
                        Need(words, 2);
                        // The picture the user picks in the gallery app is this file.
                        var galleryPicture = Path.GetFullPath(string.Join(" ", words.Skip(1)));
                        if (!File.Exists(galleryPicture))
                            throw new FileNotFoundException("No such picture: " + galleryPicture);
                        ActivityThread.GalleryPicture = galleryPicture;
                        break;
                    case "finger":
                        Need(words, 2);
                        // The next finger the scanner reads is this picture (once).
                        var finger = File.ReadAllBytes(string.Join(" ", words.Skip(1)));
                        Android.Hardware.Usb.UsbManager.NextFinger = () =>
                        {
                            Android.Hardware.Usb.UsbManager.NextFinger = null;
                            return finger;
                        };
                        break;
                    case "push":
                        Need(words, 2);
                        // A push message with this data arrives (a value runs to the next KEY=).
                        var data = new Dictionary<string, string>();
                        string key = null;
                        foreach (var part in pLine.Trim().Substring(command.Length).Trim().Split(' '))
                        {
                            var equals = part.IndexOf('=');
                            if (equals > 0 && part.Take(equals).All(char.IsLetterOrDigit))
                            {
                                key = part.Substring(0, equals);
                                data[key] = part.Substring(equals + 1);
                            }
                            else if (key != null)
                            {
                                data[key] += " " + part;
                            }
                        }
                        Firebase.Messaging.FirebaseMessagingService.Deliver(data);
                        break;
                    case "clock":
                        // The user sets the clock (or the time zone): the system tells the apps.
                        ActivityThread.Run(() => ActivityThread.SendBroadcast(ActivityThread.Application, new Intent(Intent.ActionTimeChanged)));
                        break;
                    case "network":
                        Need(words, 2);
                        CrossConnectivity.SetConnected(words[1] == "on");
                        break;
                    default:
                        return "unknown command: " + command;
                }
            }
            catch (Exception e)
            {
                error = "! " + (e is PhoneException ? e.Message : e.GetType().Name + ": " + e.Message);
            }
            ActivityThread.RunUntilIdle(IdleTimeout, workers);
            var screen = Screen();
            var changes = Changes(_lastScreen, screen);
            _lastScreen = screen;
            return error == null ? changes : error + "\n" + changes;
        }

        private static void Need(string[] pWords, int pCount)
        {
            if (pWords.Length < pCount)
            {
                throw new PhoneException("usage: " + pWords[0] + " needs " + (pCount - 1) + " argument(s)");
            }
        }

        // ---- finding views ----

        private static IEnumerable<View> Roots()
        {
            var dialogs = ActivityThread.Dialogs;
            for (int i = dialogs.Count - 1; i >= 0; i--)
            {
                if (dialogs[i].ContentView != null)
                {
                    yield return dialogs[i].ContentView;
                }
            }
            var activity = ActivityThread.CurrentActivity;
            if (activity?.Window?.DecorView != null)
            {
                yield return activity.Window.DecorView;
            }
        }

        private static IEnumerable<View> Tree(View pView)
        {
            if (pView == null || pView.Visibility != ViewStates.Visible)
            {
                yield break;
            }
            yield return pView;
            var group = pView as ViewGroup;
            if (group != null)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    foreach (var child in Tree(group.GetChildAt(i)))
                    {
                        yield return child;
                    }
                }
            }
        }

        /// <summary>
        /// The view with that id name; "name.N" is the Nth view (from 0) of an id that stands several times on the
        /// screen, as the screen numbers them.
        /// </summary>
        private static T Find<T>(string pIdName) where T : View
        {
            var name = pIdName;
            int index = 0;
            var dot = pIdName.LastIndexOf('.');
            if (dot > 0 && int.TryParse(pIdName.Substring(dot + 1), out index))
            {
                name = pIdName.Substring(0, dot);
            }
            foreach (var root in Roots())
            {
                var view = Tree(root).Where(v => v.IdName == name).Skip(index).FirstOrDefault();
                if (view != null)
                {
                    // A row or container given for a text field: its first text field.
                    var typed = view as T ?? (typeof(T) == typeof(TextView) ? Tree(view).OfType<EditText>().FirstOrDefault() as T : null);
                    if (typed == null)
                    {
                        throw new PhoneException(pIdName + " is a " + view.GetType().Name + ", not a " + typeof(T).Name);
                    }
                    return typed;
                }
            }
            throw new PhoneException("no view " + pIdName + " on the screen");
        }

        /// <summary>
        /// Types into a text field, or sets a date picker to a date given as yyyy-MM-dd.
        /// </summary>
        private static void Type(string pIdName, string pText)
        {
            var picker = Roots().SelectMany(Tree).OfType<DatePicker>().FirstOrDefault(v => v.IdName == pIdName || v.GetType().Name == pIdName);
            if (picker != null)
            {
                var date = DateTime.ParseExact(pText, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                picker.UpdateDate(date.Year, date.Month - 1, date.Day);
                return;
            }
            Find<TextView>(pIdName).Text = pText;
        }

        /// <summary>
        /// Taps a view; a form's row (a list of boxes, or a layout that takes no tap itself) is tapped on its first box.
        /// </summary>
        private static void Tap(View pView)
        {
            var list = pView as ListView;
            if (list != null && list.ChildCount > 0)
            {
                list.GetChildAt(0).PerformClick();
                return;
            }
            var box = pView is ViewGroup && !pView.Clickable ? Tree(pView).OfType<EditText>().FirstOrDefault() : null;
            var target = box ?? pView;
            // A finger touches the view's centre: its Touch handlers and its own touch handling run first.
            if (target.Stroke(new[] { (target.Width / 2f, target.Height / 2f) }))
            {
                return;
            }
            // A touch that the view leaves goes to the nearest parent that takes clicks, as on Android.
            for (var parent = target.Parent as View; !target.Clickable && !(target is CompoundButton) && parent != null; parent = parent.Parent as View)
            {
                if (parent.Clickable)
                {
                    target = parent;
                }
            }
            target.PerformClick();
        }

        /// <summary>
        /// A finger stroke through the points "X,Y" on a view: on a signature pad it is a stroke of the signature; on an
        /// item of a list that can be swiped (a notification), a mostly horizontal stroke swipes the item that way; in a
        /// pull-to-refresh layout, a mostly downward stroke pulls it.
        /// </summary>
        private static void Draw(View pView, string[] pPoints)
        {
            var points = pPoints.Select(p => p.Split(',')).Select(p => new[] { float.Parse(p[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture) }).ToList();
            float dx = points.Last()[0] - points.First()[0], dy = points.Last()[1] - points.First()[1];
            var pad = pView as Xamarin.Controls.SignaturePadView ?? (pView.Parent as Xamarin.Controls.SignaturePadView);
            if (pad != null)
            {
                // A finger reports its path every few pixels: the stroke goes through points 2 px apart on each segment.
                var path = new List<System.Drawing.PointF> { new System.Drawing.PointF(points[0][0], points[0][1]) };
                for (int i = 1; i < points.Count; i++)
                {
                    float sx = points[i][0] - points[i - 1][0], sy = points[i][1] - points[i - 1][1];
                    int steps = Math.Max(1, (int)(Math.Sqrt(sx * sx + sy * sy) / 2));
                    for (int step = 1; step <= steps; step++)
                    {
                        path.Add(new System.Drawing.PointF(points[i - 1][0] + sx * step / steps, points[i - 1][1] + sy * step / steps));
                    }
                }
                pad.AddStroke(path);
                return;
            }
            // A mostly downward stroke on a pull-to-refresh layout, or on a view inside one, pulls it.
            for (var view = dy > Math.Abs(dx) ? pView : null; view != null; view = view.Parent as View)
            {
                if (view is Android.Support.V4.Widget.SwipeRefreshLayout pull)
                {
                    pull.Pull();
                    return;
                }
            }
            var item = pView;
            while (item != null && !(item.Parent is Android.Support.V7.Widget.RecyclerView))
            {
                item = item.Parent as View;
            }
            var list = item?.Parent as Android.Support.V7.Widget.RecyclerView;
            if (list != null && Math.Abs(dx) > Math.Abs(dy))
            {
                for (int position = 0; position < list.GetAdapter().ItemCount; position++)
                {
                    if (list.FindViewHolderForAdapterPosition(position)?.ItemView == item)
                    {
                        var direction = dx > 0 ? Android.Support.V7.Widget.Helper.ItemTouchHelper.Right : Android.Support.V7.Widget.Helper.ItemTouchHelper.Left;
                        if (!list.SwipeItem(position, direction))
                        {
                            throw new PhoneException("this item cannot be swiped that way");
                        }
                        return;
                    }
                }
            }
            if (list != null)
            {
                throw new PhoneException("nothing to draw on in " + pView.IdName);
            }
            // Anything else gets the finger itself (points in the view's own pixels), so the view or the child under the
            // finger (a crop dot) follows it.
            pView.Stroke(points.Select(p => (p[0], p[1])).ToList());
        }

        private static void Item(View pView, int pIndex)
        {
            var spinner = pView as Spinner;
            if (spinner != null)
            {
                spinner.SetSelection(pIndex);
                return;
            }
            var pager = pView as Android.Support.V4.View.ViewPager;
            if (pager != null)
            {
                // A pager's item is its page: the user swipes to it.
                pager.SetCurrentItem(pIndex, true);
                return;
            }
            var list = pView as AdapterView;
            if (list != null)
            {
                var first = list.FirstVisiblePosition;
                var child = list.GetChildAt(pIndex - first);
                list.PerformItemClick(child, pIndex, list.GetItemIdAtPosition(pIndex));
                return;
            }
            var group = pView as ViewGroup;
            if (group != null && pIndex < group.ChildCount)
            {
                group.GetChildAt(pIndex).PerformClick();
                return;
            }
            throw new PhoneException("no item " + pIndex + " in " + pView.IdName);
        }

        private static void Menu(string pIdName)
        {
            if (pIdName == "home")
            {
                // The toolbar's navigation button (the drawer's or the up arrow).
                var toolbar = Roots().SelectMany(Tree).OfType<Android.Support.V7.Widget.Toolbar>().FirstOrDefault();
                if (toolbar == null)
                {
                    throw new PhoneException("there is no toolbar on the screen");
                }
                toolbar.PerformNavigationClick();
                return;
            }
            var id = Android.Views.ResourceTable.IdOf(pIdName);
            if (id != 0 && ActivityThread.SelectOptionsItem(id))
            {
                return;
            }
            Find<View>(pIdName).PerformClick();
        }

        private static void DialogAnswer(string pAnswer)
        {
            var dialog = ActivityThread.Dialogs.LastOrDefault();
            if (dialog == null)
            {
                throw new PhoneException("no dialog is showing");
            }
            int index;
            if (int.TryParse(pAnswer, out index))
            {
                if (!dialog.PerformItem(index))
                {
                    throw new PhoneException("the dialog has no item " + index);
                }
                return;
            }
            DialogButtonType button;
            if (!Enum.TryParse(pAnswer, true, out button) || !dialog.PerformButton(button))
            {
                throw new PhoneException("the dialog has no " + pAnswer + " button");
            }
        }

        // ---- showing the screen ----

        /// <summary>
        /// The foreground activity, its fragments, the dialogs, toasts and the visible view tree with ids, types,
        /// texts and states.
        /// </summary>
        public string Screen()
        {
            // The device's log (logcat) goes to a file in its data folder.
            var lines = ActivityThread.LogLines;
            File.AppendAllLines(Path.Combine(_dataDir, "logcat.txt"), lines.Skip(Math.Min(_loggedLines, lines.Count)));
            _loggedLines = lines.Count;
            return ActivityThread.Run(() =>
            {
                var text = new StringBuilder();
                var activity = ActivityThread.CurrentActivity;
                text.AppendLine("activity: " + (activity == null ? "(none)" : activity.GetType().Name));
                var fragments = Fragments(activity);
                if (fragments.Count > 0)
                {
                    text.AppendLine("fragments: " + string.Join(", ", fragments));
                }
                foreach (var dialog in ActivityThread.Dialogs)
                {
                    text.AppendLine("dialog: " + DescribeDialog(dialog));
                    if (dialog.ContentView != null)
                    {
                        Describe(dialog.ContentView, 1, text, new Dictionary<string, int>());
                    }
                }
                foreach (var toast in ActivityThread.Toasts)
                {
                    text.AppendLine("toast: " + toast);
                }
                var notifications = ActivityThread.Notifications;
                for (int i = 0; i < notifications.Count; i++)
                {
                    text.AppendLine("notification " + i + ": \"" + notifications[i].Title + "\" \"" + notifications[i].Text + "\"");
                }
                var sent = ActivityThread.ExternalIntents.LastOrDefault();
                if (sent != null)
                {
                    // What went to another app last (a browser, the mail app...), as the user sees that app open.
                    text.AppendLine("other app: " + sent);
                }
                foreach (var error in ActivityThread.Errors)
                {
                    text.AppendLine("crash: " + error.GetType().Name + ": " + error.Message);
                }
                var seen = new Dictionary<string, int>();
                if (activity?.Window?.DecorView != null)
                {
                    Describe(activity.Window.DecorView, 0, text, seen);
                }
                var menu = activity?.OptionsMenu;
                for (int i = 0; menu != null && i < menu.Size(); i++)
                {
                    // An options menu item shown as its own view (the notifications badge) is read in the toolbar.
                    var item = menu.GetItem(i);
                    if (item.IsVisible && item.ActionView != null)
                    {
                        text.AppendLine("menu item #" + Android.Views.ResourceTable.NameOf(item.ItemId));
                        Describe(item.ActionView, 1, text, seen);
                    }
                }
                return text.ToString().TrimEnd();
            });
        }

        private static List<string> Fragments(Activity pActivity)
        {
            var names = new List<string>();
            var host = pActivity as Android.Support.V4.App.FragmentActivity;
            if (host != null)
            {
                foreach (var fragment in host.SupportFragmentManager.Fragments)
                {
                    if (fragment != null && fragment.IsAdded)
                    {
                        names.Add(fragment.GetType().Name);
                    }
                }
            }
            return names;
        }

        private static string DescribeDialog(Dialog pDialog)
        {
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(pDialog.Title))
            {
                parts.Add("\"" + pDialog.Title + "\"");
            }
            if (!string.IsNullOrEmpty(pDialog.Message))
            {
                parts.Add(pDialog.Message);
            }
            if (pDialog.Items != null)
            {
                parts.Add("items [" + string.Join(" | ", pDialog.Items) + "]");
            }
            foreach (DialogButtonType button in Enum.GetValues(typeof(DialogButtonType)))
            {
                var caption = pDialog.GetButtonText(button);
                if (caption != null)
                {
                    parts.Add(button.ToString().ToLowerInvariant() + ": " + caption);
                }
            }
            return parts.Count == 0 ? pDialog.GetType().Name : string.Join("; ", parts);
        }

        private static void Describe(View pView, int pDepth, StringBuilder pText, Dictionary<string, int> pSeen)
        {
            if (pView.Visibility != ViewStates.Visible)
            {
                return;
            }
            var line = new StringBuilder(new string(' ', pDepth * 2));
            line.Append(pView.GetType().Name);
            if (!string.IsNullOrEmpty(pView.IdName))
            {
                // An id that stands several times is numbered from its second view on: name.1, name.2, ...
                int seen;
                pSeen.TryGetValue(pView.IdName, out seen);
                pSeen[pView.IdName] = seen + 1;
                line.Append(" #").Append(pView.IdName).Append(seen > 0 ? "." + seen : "");
            }
            var textView = pView as TextView;
            if (textView != null)
            {
                var shown = textView.TransformedText;
                if (!string.IsNullOrEmpty(shown))
                {
                    line.Append(" \"").Append(shown.Replace("\n", "\\n")).Append('"');
                }
                else if (!string.IsNullOrEmpty(textView.Hint))
                {
                    line.Append(" (hint: ").Append(textView.Hint).Append(')');
                }
            }
            var toolbar = pView as Android.Support.V7.Widget.Toolbar;
            if (toolbar != null && !string.IsNullOrEmpty(toolbar.Title))
            {
                line.Append(" \"").Append(toolbar.Title).Append('"');
            }
            var pager = pView as Android.Support.V4.View.ViewPager;
            if (pager != null && pager.Adapter != null)
            {
                line.Append(" page ").Append(pager.CurrentItem).Append(" of ").Append(pager.Adapter.Count);
            }
            var datePicker = pView as DatePicker;
            if (datePicker != null)
            {
                line.Append(' ').Append(datePicker.DateTime.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            }
            var checkable = pView as CompoundButton;
            if (checkable != null)
            {
                line.Append(checkable.Checked ? " [x]" : " [ ]");
            }
            if (!pView.Enabled)
            {
                line.Append(" (disabled)");
            }
            var colored = pView is ViewGroup ? null : pView.Background as Android.Graphics.Drawables.ColorDrawable;
            if (colored != null)
            {
                // A plain colour is what a status light or a marked button shows.
                line.Append(" (color #").Append((colored.Color.ToArgb() & 0xFFFFFF).ToString("X6")).Append(')');
            }
            var group = pView as ViewGroup;
            bool hasChildren = group != null && group.ChildCount > 0;
            // Plain layout containers without id or text add nothing to read; their children are shown one level up.
            bool plain = group != null && string.IsNullOrEmpty(pView.IdName) && !(pView is AdapterView);
            if (!plain)
            {
                pText.AppendLine(line.ToString());
            }
            if (hasChildren)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    if (pView is AdapterView || pView is Android.Support.V7.Widget.RecyclerView)
                    {
                        // List items are numbered as the item command takes them.
                        pText.AppendLine(new string(' ', (pDepth + 1) * 2) + "item " + i);
                    }
                    Describe(group.GetChildAt(i), plain ? pDepth : pDepth + 1, pText, pSeen);
                }
            }
        }

        /// <summary>
        /// The whole new screen when the activity or fragments changed, else the lines that appeared (+) and went (-).
        /// </summary>
        private static string Changes(string pBefore, string pAfter)
        {
            var before = pBefore.Split('\n');
            var after = pAfter.Split('\n');
            if (before.Length < 2 || before[0] != after[0] || Header(before) != Header(after))
            {
                return pAfter;
            }
            var gone = before.Where(l => !after.Contains(l)).Select(l => "- " + l.Trim());
            var came = after.Where(l => !before.Contains(l)).Select(l => "+ " + l.Trim());
            var result = string.Join("\n", gone.Concat(came));
            return result.Length == 0 ? "(no change)" : result;
        }

        private static string Header(string[] pLines)
        {
            return pLines.FirstOrDefault(l => l.StartsWith("fragments: ")) ?? "";
        }
    }

    public class PhoneException : Exception
    {
        public PhoneException(string pMessage) : base(pMessage)
        {
        }
    }
}
