// Stand-in for an Android device: runs the app's launcher activity on this thread and shows its screen as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Platform = Xamarin.Forms.Internals.Platform;

namespace AndroidDevice {
    // The thread that calls these methods is the app's main thread; each operation then runs it until the app is idle.
    public sealed class Device : IDisposable {
        const string AppAssembly = "VirtualTrade.Android";
        readonly List<string> fOutput = new List<string>();
        int fShown;

        // An element on screen: its depth in the tree and its bounds on the screen.
        sealed class Seen {
            public Element Element;
            public int Depth;
            public double X, Y, Width, Height;
            public bool Contains(double x, double y) => Width > 0 && Height > 0 && X <= x && x <= X + Width && Y <= y && y <= Y + Height;
        }

        // Application.Properties live in propertiesFile, else $VT_PROPERTIES_FILE, else the user's local app-data folder.
        public Device(string propertiesFile = null) {
            Platform.PropertiesPath = propertiesFile ?? Environment.GetEnvironmentVariable("VT_PROPERTIES_FILE")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VirtualTrade", "properties.json");
        }

        // Lines the app handed the device: opened URIs, shares, analytics events, uncaught exceptions.
        public IReadOnlyList<string> Output => fOutput;

        // Starts the app as Android does: the app's assemblies preloaded, the MainLauncher activity created and its OnCreate called.
        public void Launch() {
            Quit();
            Platform.OpenUri = uri => fOutput.Add("open: " + uri);
            Platform.UnhandledException = ex => { fOutput.Add("exception: " + ex.GetType().Name + ": " + ex.Message); Console.Error.WriteLine(ex); };
            Packages.DeviceLog.Output = fOutput.Add;
            var app = Assembly.Load(AppAssembly);
            foreach (var file in Directory.GetFiles(Path.GetDirectoryName(app.Location), "*.dll"))
                try { Assembly.Load(AssemblyName.GetAssemblyName(file)); } catch (Exception) { }
            var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Run(() => Activity.Start(launcher));
        }

        // A finger on the middle of the element (or on the point "@X,Y" of the screen): the topmost thing there that takes a tap, as Android dispatches touches.
        public void Tap(string nameOrText) {
            Run(() => {
                var all = OnScreen();
                var point = nameOrText.StartsWith("@") ? nameOrText.Substring(1).Split(',').Select(double.Parse).ToArray() : null;
                var target = point == null ? Find(all, nameOrText, e => true) : new Seen();
                double x = point?[0] ?? target.X + target.Width / 2, y = point?[1] ?? target.Y + target.Height / 2;
                var under = all.Where(s => s.Contains(x, y) && !(s.Element is VisualElement v && v.InputTransparent)).Select(s => s.Element).Reverse();
                for (Element e = target.Element; e != null; e = e.Parent) under = under.Append(e);
                if (!under.Any(TryTap)) throw new InvalidOperationException("nothing takes a tap at " + nameOrText);
            });
        }

        static bool TryTap(Element e) {
            if (e.Renderer is IVisualElementRenderer r && r.View != null && r.View.PerformClick()) return true;
            if (e is Button b) { b.SendClicked(); return true; }
            if (e is InputView i) return i.Focus();
            var taps = (e as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps?.Count > 0) { taps.ForEach(t => t.SendTapped((View)e)); return true; }
            if (e is Cell c && c.Parent is ListView list) { list.NotifyRowTapped(list.LogicalChildren.ToList().IndexOf(c)); return true; }
            return false;
        }

        // Types into an Entry or Editor (by name or placeholder, or the nearest one to a shown name or text), then completes it as the keyboard's action key does.
        public void Type(string name, string text) {
            Run(() => {
                var all = OnScreen();
                InputView input = null;
                for (var p = Find(all, name, e => true).Element; input == null && p != null; p = p.Parent)
                    input = all.Select(s => s.Element).OfType<InputView>().LastOrDefault(i => i == p || Inside(i, p));
                input.Focus();
                input.Text = text;
                input.SendCompleted();
            });
        }

        // Scrolls a ScrollView (or ListView) to its end.
        public void Scroll(string name) {
            Run(() => (Find(OnScreen(), name, e => e is ScrollView || e is ListView).Element as ScrollView)?.ScrollToEnd());
        }

        // Answers the open alert with the text of one of its buttons.
        public void Alert(string answer) {
            Run(() => {
                var alert = Platform.Alerts.LastOrDefault() ?? throw new InvalidOperationException("no alert is open");
                if (string.Equals(answer, alert.Accept, StringComparison.OrdinalIgnoreCase)) alert.Answer(true);
                else if (string.Equals(answer, alert.Cancel, StringComparison.OrdinalIgnoreCase)) alert.Answer(false);
                else throw new InvalidOperationException("the alert's buttons are " + string.Join(", ", new[] { alert.Accept, alert.Cancel }.Where(s => s != null)));
            });
        }

        // The hardware back key, handed to the top activity.
        public void Back() => Run(() => Activity.Top?.OnBackPressed());

        // Runs the main thread until the app is idle (work it started in the background included).
        public void Wait() => Run(() => { });

        // The top page (modal stack first) with each visible element under its parent, open alerts, and the lines handed since the last operation.
        public string Screen() {
            var sb = new StringBuilder();
            var all = OnScreen();
            if (all.Count == 0) sb.AppendLine("(no app on screen)");
            foreach (var s in all) {
                var e = s.Element;
                sb.Append(' ', 2 * s.Depth).Append(e.GetType().Name);
                if (!string.IsNullOrEmpty(e.StyleId)) sb.Append(' ').Append(e.StyleId);
                var text = Text(e);
                if (text != null) sb.Append(" \"").Append(e is InputView i && i.IsPassword ? new string('*', text.Length) : text).Append('"');
                if (e is InputView input && !string.IsNullOrEmpty(input.Placeholder)) sb.Append(" placeholder \"").Append(input.Placeholder).Append('"');
                if (e is Image image && image.Source != null) sb.Append(" source ").Append(image.Source);
                if (e is WebView web && web.Url != null) sb.Append(" url ").Append(web.Url);
                if (e is Page page && !string.IsNullOrEmpty(page.Title)) sb.Append(" title \"").Append(page.Title).Append('"');
                sb.AppendLine();
            }
            lock (Platform.Alerts)
                foreach (var a in Platform.Alerts)
                    sb.AppendLine("alert: " + a.Title + " | " + a.Message + " | " + string.Join(" ", new[] { a.Accept, a.Cancel }.Where(s => s != null).Select(s => "[" + s + "]")));
            foreach (var line in fOutput.Skip(fShown)) sb.AppendLine("> " + line);
            return sb.ToString();
        }

        // Ends the app: activities, pages, alerts and queued work dropped.
        public void Quit() {
            Activity.Stack.Clear();
            Platform.Reset();
            Platform.OpenUri = null;
            Platform.UnhandledException = null;
            Packages.DeviceLog.Output = null;
        }

        public void Dispose() => Quit();

        void Run(Action action) {
            fShown = fOutput.Count;
            Exception error = null;
            Platform.Post(() => { try { action(); } catch (Exception ex) { error = ex; } });
            if (!Platform.RunUntilIdle(200, 10000)) fOutput.Add("(the app is still busy)");
            if (error != null) throw error;
        }

        // The topmost element on screen named so (x:Name), else showing that text, placeholder or image source, else of that type.
        // "OUTER > INNER": INNER found among the elements inside OUTER.
        static Seen Find(List<Seen> all, string nameOrText, Func<Element, bool> match) {
            int at = nameOrText.LastIndexOf(" > ");
            if (at > 0) {
                var outer = Find(all, nameOrText.Substring(0, at), e => true).Element;
                return Find(all.Where(s => Inside(s.Element, outer)).ToList(), nameOrText.Substring(at + 3), match);
            }
            var candidates = all.Where(s => match(s.Element)).ToList();
            return candidates.LastOrDefault(s => s.Element.StyleId == nameOrText)
                ?? candidates.LastOrDefault(s => Text(s.Element) == nameOrText || (s.Element as InputView)?.Placeholder == nameOrText || (s.Element as Image)?.Source?.ToString() == nameOrText)
                ?? candidates.LastOrDefault(s => s.Element.GetType().Name == nameOrText)
                ?? throw new InvalidOperationException("nothing on screen is named or shows " + nameOrText);
        }

        static bool Inside(Element e, Element outer) {
            for (e = e.Parent; e != null; e = e.Parent) if (e == outer) return true;
            return false;
        }

        static List<Seen> OnScreen() {
            var all = new List<Seen>();
            if (Activity.Top != null && Platform.TopPage != null) Collect(all, Platform.TopPage, 0, 0, 0, null);
            return all;
        }

        // Visible: IsVisible all the way up, not moved off the screen sideways (a menu slid out) and, inside a ScrollView, within its bounds (clip),
        // where only the part inside them is hit. A cell has its view's bounds.
        static void Collect(List<Seen> all, Element e, int depth, double x, double y, Seen clip) {
            var seen = new Seen { Element = e, Depth = depth };
            if ((e as VisualElement ?? (e as ViewCell)?.View) is VisualElement v) {
                if (!v.IsVisible) return;
                seen.X = x + v.X + v.TranslationX;
                seen.Y = y + v.Y + v.TranslationY;
                seen.Width = v.Width;
                seen.Height = v.Height;
                if (seen.X >= Platform.ScreenWidth || seen.X < 0 && seen.X + seen.Width <= 0) return;
                if (v == e) { x = seen.X - ((v as ScrollView)?.ScrollX ?? 0); y = seen.Y - ((v as ScrollView)?.ScrollY ?? 0); }
                if (clip != null) {
                    double left = Math.Max(seen.X, clip.X), top = Math.Max(seen.Y, clip.Y);
                    double right = Math.Min(seen.X + seen.Width, clip.X + clip.Width), bottom = Math.Min(seen.Y + seen.Height, clip.Y + clip.Height);
                    if (right < left || bottom < top || right == left && seen.Width > 0 || bottom == top && seen.Height > 0) return;
                    seen.X = left; seen.Y = top; seen.Width = right - left; seen.Height = bottom - top;
                }
                if (v is ScrollView) clip = seen;
            }
            all.Add(seen);
            foreach (var c in e.LogicalChildren) Collect(all, c, depth + 1, x, y, clip);
        }

        static string Text(Element e) => e is Label l ? l.Text ?? l.FormattedText?.ToString() : e is Button b ? b.Text : e is InputView i && !string.IsNullOrEmpty(i.Text) ? i.Text : null;
    }
}
