// Stand-in for Xamarin.Forms: Device, DependencyService, MessagingCenter, animations, and the hooks the platform and device use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
	public static class Device
	{
		public const string iOS = "iOS";
		public const string Android = "Android";
		public static string RuntimePlatform { get; internal set; }
		public static void BeginInvokeOnMainThread(Action action) => Internals.Platform.Post(action);
		public static void OpenUri(Uri uri) => Internals.Platform.OpenUri?.Invoke(uri);
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class DependencyAttribute : Attribute
	{
		public DependencyAttribute(Type implementorType) { Implementor = implementorType; }
		public Type Implementor { get; }
	}

	public static class DependencyService
	{
		static readonly List<Type> fTypes = new List<Type>();
		static readonly HashSet<Assembly> fScanned = new HashSet<Assembly>();
		static readonly Dictionary<Type, object> fInstances = new Dictionary<Type, object>();

		public static void Register<T>() where T : class { lock (fTypes) Add(typeof(T)); }

		internal static void Clear() { lock (fTypes) fInstances.Clear(); }

		static void Add(Type type) { if (!fTypes.Contains(type)) fTypes.Add(type); }

		// The first registered class implementing T; assemblies loaded since the last miss are scanned for [assembly: Dependency].
		public static T Get<T>() where T : class {
			lock (fTypes) {
				var type = fTypes.FirstOrDefault(typeof(T).IsAssignableFrom);
				if (type == null) {
					foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
						if (fScanned.Add(a)) foreach (var d in a.GetCustomAttributes<DependencyAttribute>()) Add(d.Implementor);
					type = fTypes.FirstOrDefault(typeof(T).IsAssignableFrom);
				}
				if (type == null) return null;
				if (!fInstances.TryGetValue(type, out var o)) fInstances[type] = o = Activator.CreateInstance(type, true);
				return (T)o;
			}
		}
	}

	public static class MessagingCenter
	{
		// Subscribers are held weakly, as is a callback whose target is the subscriber itself.
		sealed class Subscription
		{
			public WeakReference Subscriber, Target;
			public string Message;
			public Type Sender, Args;
			public Delegate Callback;
			public MethodInfo Method;
			public object Source;
		}

		static readonly List<Subscription> fSubscriptions = new List<Subscription>();

		internal static void Clear() { lock (fSubscriptions) fSubscriptions.Clear(); }

		public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class {
			var s = new Subscription { Subscriber = new WeakReference(subscriber), Message = message, Sender = typeof(TSender), Args = typeof(TArgs), Source = source };
			if (callback.Target == subscriber) { s.Target = new WeakReference(subscriber); s.Method = callback.Method; }
			else s.Callback = callback;
			lock (fSubscriptions) fSubscriptions.Add(s);
		}

		public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class {
			lock (fSubscriptions) fSubscriptions.RemoveAll(s => s.Subscriber.Target == subscriber && s.Message == message && s.Sender == typeof(TSender) && s.Args == typeof(TArgs));
		}

		public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class {
			Subscription[] subs;
			lock (fSubscriptions) {
				fSubscriptions.RemoveAll(s => !s.Subscriber.IsAlive);
				subs = fSubscriptions.Where(s => s.Message == message && s.Sender == typeof(TSender) && s.Args == typeof(TArgs) && (s.Source == null || s.Source == sender)).ToArray();
			}
			foreach (var s in subs) {
				if (s.Target == null) ((Action<TSender, TArgs>)s.Callback)(sender, args);
				else if (s.Target.Target is object target) s.Method.Invoke(target, new object[] { sender, args });
			}
		}
	}

	public static class ViewExtensions
	{
		public static Task<bool> TranslateTo(this VisualElement view, double x, double y, uint length = 250) {
			view.TranslationX = x;
			view.TranslationY = y;
			return Task.FromResult(false);
		}

		public static Task<bool> ScaleTo(this VisualElement view, double scale, uint length = 250) {
			view.Scale = scale;
			return Task.FromResult(false);
		}
	}
}

namespace Xamarin.Forms.Internals
{
	// An alert shown by Page.DisplayAlert; the device answers it (true = accept).
	public sealed class AlertRequest
	{
		internal readonly TaskCompletionSource<bool> Done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		public string Title { get; internal set; }
		public string Message { get; internal set; }
		public string Accept { get; internal set; }
		public string Cancel { get; internal set; }

		public void Answer(bool accept) {
			lock (Platform.Alerts) Platform.Alerts.Remove(this);
			Done.TrySetResult(accept);
		}
	}

	// Hooks for the platform stand-in and the device: screen, pages, alerts, renderers, properties file, main-thread loop.
	internal static class Platform
	{
		public static double ScreenWidth = 320, ScreenHeight = 568;
		public static Action<Uri> OpenUri;
		public static Func<Element, object> RendererFactory;
		public static string PropertiesPath;
		public static Action<AlertRequest> AlertShown;
		public static Action<Exception> UnhandledException;
		public static readonly List<AlertRequest> Alerts = new List<AlertRequest>();
		public static readonly List<Page> Modals = new List<Page>();
		public static readonly INavigation Navigation = new NavigationImpl();
		internal static VisualElement FocusedElement;

		public static Page TopPage => Modals.LastOrDefault() ?? Application.Current?.MainPage;

		// Hardware back: pops the top modal, else the top NavigationPage; false when there was nothing to pop.
		public static bool SendBackPressed() {
			if (Modals.Count > 0) { Navigation.PopModalAsync(); return true; }
			return (TopPage as NavigationPage)?.Pop().Result != null;
		}

		// A new start in the same process: pages hidden, alerts, queued work, messages and service instances dropped.
		public static void Reset() {
			SetMainPage(Application.Current?.MainPage, null);
			Application.Current = null;
			FocusedElement = null;
			lock (Alerts) Alerts.Clear();
			lock (fLock) { fQueue.Clear(); fOperations = 0; }
			MessagingCenter.Clear();
			DependencyService.Clear();
		}

		internal static Task<bool> ShowAlert(string title, string message, string accept, string cancel) {
			var a = new AlertRequest { Title = title, Message = message, Accept = accept, Cancel = cancel };
			lock (Alerts) Alerts.Add(a);
			AlertShown?.Invoke(a);
			return a.Done.Task;
		}

		// ---- pages shown and hidden
		internal static void SetMainPage(Page old, Page page) {
			foreach (var m in Modals.AsEnumerable().Reverse().ToArray()) Hide(m);
			Modals.Clear();
			Hide(old);
			Show(page);
		}

		static void Show(Page page) {
			if (page == null) return;
			page.IsShown = true;
			Realize(page);
			RequestLayout(page);
			page.SendAppearing();
		}

		static void Hide(Page page) {
			if (page == null || !page.IsShown) return;
			page.IsShown = false;
			page.SendDisappearing();
		}

		sealed class NavigationImpl : INavigation
		{
			public IReadOnlyList<Page> ModalStack => Modals;

			public Task PushModalAsync(Page page) {
				var top = TopPage;
				Modals.Add(page);
				page.Parent = Application.Current;
				Hide(top);
				Show(page);
				return Task.CompletedTask;
			}

			public Task<Page> PopModalAsync() {
				if (Modals.Count == 0) return Task.FromResult<Page>(null);
				var page = Modals[Modals.Count - 1];
				Modals.RemoveAt(Modals.Count - 1);
				Hide(page);
				Show(TopPage);
				return Task.FromResult(page);
			}

			public Task<Page> PopAsync() => (TopPage as NavigationPage)?.Pop() ?? Task.FromResult<Page>(null);
		}

		// ---- renderers and layout
		static Page ShownRoot(Element e) {
			Page root = null;
			for (var x = e; x != null; x = x.Parent) if (x is Page p && p.IsShown) root = p;
			return root;
		}

		// Calls RendererFactory once for each element of the subtree.
		internal static void Realize(Element e) {
			if (RendererFactory == null || e == null) return;
			if (!e.Realized) { e.Realized = true; e.Renderer = RendererFactory(e); }
			foreach (var c in e.LogicalChildren.ToArray()) Realize(c);
		}

		internal static void Attached(Element e) {
			if (ShownRoot(e) == null) return;
			Realize(e);
			RequestLayout(e);
		}

		// Whether v's bounds, given by its parent, follow v's own measured size.
		static bool SizesToContent(VisualElement v) {
			bool w = v.WidthRequest < 0, h = v.HeightRequest < 0;
			if (v is Page || !(v.Parent is VisualElement) || !w && !h) return false;
			if (v.Parent is RelativeLayout)
				return w && v.GetValue(RelativeLayout.WidthConstraintProperty) == null || h && v.GetValue(RelativeLayout.HeightConstraintProperty) == null;
			var view = v as View;
			bool aligned = view != null && (w && view.HorizontalOptions.Alignment != LayoutAlignment.Fill || h && view.VerticalOptions.Alignment != LayoutAlignment.Fill);
			if (v.Parent is ContentView c) return aligned || SizesToContent(c); // or fills a view that fits its content
			if (v.Parent is ContentPage) return aligned;
			if (v.Parent is StackLayout s) return aligned || (s.Orientation == StackOrientation.Vertical ? h : w);
			return true;
		}

		static readonly HashSet<VisualElement> fPending = new HashSet<VisualElement>();
		static bool fLayingOut;

		// e changed its size (or, with children, its children changed): lays out again the nearest ancestor (or e) whose
		// bounds do not follow its content, with its bounds unchanged. Requests made during a pass (SizeChanged handlers)
		// run after it.
		internal static void RequestLayout(Element e, bool children = false) {
			if (e == null || ShownRoot(e) == null) return;
			VisualElement start = e as VisualElement;
			for (var x = children ? e : e.Parent; x != null; x = x.Parent)
				if (x is VisualElement v) { start = v; if (!SizesToContent(v)) break; }
			if (start == null) return;
			fPending.Add(start);
			if (fLayingOut) return;
			fLayingOut = true;
			try {
				for (int i = 0; i < 50 && fPending.Count > 0; i++) {
					var list = fPending.ToArray();
					fPending.Clear();
					foreach (var v in list) {
						if (ShownRoot(v) == null) continue;
						if (v is Page && !(v.Parent is Page)) v.Layout(0, 0, ScreenWidth, ScreenHeight);
						else v.Layout(v.X, v.Y, v.Width, v.Height);
					}
				}
			}
			finally { fPending.Clear(); fLayingOut = false; }
		}

		// ---- Application.Properties file (JSON: key -> [type, invariant text])
		internal static IDictionary<string, object> LoadProperties() {
			var d = new Dictionary<string, object>();
			if (PropertiesPath == null || !File.Exists(PropertiesPath)) return d;
			foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(PropertiesPath)))
				d[kv.Key] = kv.Value[0] == null ? null : TypeDescriptor.GetConverter(Type.GetType(kv.Value[0])).ConvertFromInvariantString(kv.Value[1]);
			return d;
		}

		internal static void SaveProperties(IDictionary<string, object> properties) {
			if (PropertiesPath == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(PropertiesPath)));
			File.WriteAllText(PropertiesPath, JsonSerializer.Serialize(properties.ToDictionary(kv => kv.Key,
				kv => kv.Value == null ? new string[] { null, null } : new[] { kv.Value.GetType().FullName + ", " + kv.Value.GetType().Assembly.GetName().Name, TypeDescriptor.GetConverter(kv.Value.GetType()).ConvertToInvariantString(kv.Value) })));
		}

		// ---- main thread: a queue run by the thread that calls RunUntilIdle, with a SynchronizationContext posting to it
		static readonly Queue<Action> fQueue = new Queue<Action>();
		static readonly object fLock = new object();
		static int fOperations;
		static readonly MainThreadContext fContext = new MainThreadContext();
		public static Thread MainThread { get; private set; }

		public static void Post(Action action) { lock (fLock) { fQueue.Enqueue(action); Monitor.PulseAll(fLock); } }

		public static int QueuedWork { get { lock (fLock) return fQueue.Count; } }

		// async void methods begun on the main thread and not yet finished.
		public static int PendingOperations => fOperations;

		public static void BindMainThread() {
			MainThread = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext(fContext);
		}

		// Threads other than the main one running work that flowed from the main thread's actions (a Task.Run whose
		// continuation will come here): the execution context carries a mark that is seen as it enters and leaves a thread.
		static int fAppWorkers;
		[ThreadStatic] static bool tCounted;
		static readonly object fMark = new object();
		static readonly AsyncLocal<object> fAppFlow = new AsyncLocal<object>(args => {
			bool app = args.CurrentValue != null;
			if (!args.ThreadContextChanged || Thread.CurrentThread == MainThread || app == tCounted) return;
			tCounted = app;
			if (app) Interlocked.Increment(ref fAppWorkers); else Interlocked.Decrement(ref fAppWorkers);
		});

		// Work in flight: an async void method begun on the main thread (unless an alert waits for the device), app work on
		// another thread, or work queued to the thread pool that no thread has taken yet.
		public static bool IsBusy => fOperations > 0 && Alerts.Count == 0 || fAppWorkers > 0 || ThreadPool.PendingWorkItemCount > 0;

		// Runs queued work on the calling thread (the main thread from then on) until nothing is queued, nothing is
		// busy and nothing came for quietMs; false when timeoutMs passed first.
		public static bool RunUntilIdle(int quietMs = 50, int timeoutMs = 10000) {
			BindMainThread();
			long end = Environment.TickCount64 + timeoutMs;
			while (true) {
				Action action;
				lock (fLock) {
					while (fQueue.Count == 0) {
						long left = end - Environment.TickCount64;
						if (left <= 0) return false;
						bool busy = IsBusy;
						if (!Monitor.Wait(fLock, (int)Math.Min(busy ? 10 : quietMs, left)) && fQueue.Count == 0 && !busy && !IsBusy) return true;
					}
					action = fQueue.Dequeue();
				}
				fAppFlow.Value = fMark;
				try { action(); }
				catch (Exception ex) when (UnhandledException != null) { UnhandledException(ex); }
				finally { fAppFlow.Value = null; }
			}
		}

		sealed class MainThreadContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => Platform.Post(() => d(state));

			public override void Send(SendOrPostCallback d, object state) {
				if (Thread.CurrentThread == MainThread) { d(state); return; }
				using (var done = new ManualResetEventSlim()) {
					Platform.Post(() => { try { d(state); } finally { done.Set(); } });
					done.Wait();
				}
			}

			public override void OperationStarted() => Interlocked.Increment(ref fOperations);
			public override void OperationCompleted() => Interlocked.Decrement(ref fOperations);
			public override SynchronizationContext CreateCopy() => this;
		}
	}
}
