// Stand-in for Xamarin.Forms: layouts, content views, ListView and cells, with a plain layout pass.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
	public abstract class Layout : View
	{
		internal const double Inf = double.PositiveInfinity;
		Thickness fPadding;
		public Thickness Padding { get { return fPadding; } set { Change(ref fPadding, value, true); } }

		public void LowerChild(View view) => MoveChild(view, 0);
		public void RaiseChild(View view) => MoveChild(view, int.MaxValue);
		internal virtual void MoveChild(View view, int index) { }

		// Size a child takes with its margins.
		internal static Size MeasureWithMargin(View v, double widthConstraint, double heightConstraint) {
			var m = v.Margin;
			var s = v.Measure(widthConstraint - m.HorizontalThickness, heightConstraint - m.VerticalThickness);
			return new Size(s.Width + m.HorizontalThickness, s.Height + m.VerticalThickness);
		}

		// Places a child in a slot after its margins and Horizontal/VerticalOptions.
		internal static void Arrange(View v, double x, double y, double w, double h) {
			var m = v.Margin;
			x += m.Left; y += m.Top;
			w = Math.Max(0, w - m.HorizontalThickness); h = Math.Max(0, h - m.VerticalThickness);
			var ha = v.HorizontalOptions.Alignment;
			var va = v.VerticalOptions.Alignment;
			if (ha != LayoutAlignment.Fill || va != LayoutAlignment.Fill) {
				var s = v.Measure(w, h);
				if (ha != LayoutAlignment.Fill) { var cw = Math.Min(w, s.Width); x += ha == LayoutAlignment.Center ? (w - cw) / 2 : ha == LayoutAlignment.End ? w - cw : 0; w = cw; }
				if (va != LayoutAlignment.Fill) { var ch = Math.Min(h, s.Height); y += va == LayoutAlignment.Center ? (h - ch) / 2 : va == LayoutAlignment.End ? h - ch : 0; h = ch; }
			}
			v.Layout(x, y, w, h);
		}
	}

	[ContentProperty("Children")]
	public abstract class Layout<T> : Layout where T : View
	{
		readonly ElementCollection<T> fChildren;
		protected Layout() { fChildren = NewChildren(); }
		public IList<T> Children => fChildren;
		internal virtual ElementCollection<T> NewChildren() => new ElementCollection<T>(c => Adopt(c), c => Release(c));
		internal override IEnumerable<Element> LogicalChildren => fChildren;
		internal override void MoveChild(View view, int index) {
			if (view is T t && fChildren.Contains(t)) { fChildren.Move(t, index); Internals.Platform.RequestLayout(this, true); }
		}
	}

	public sealed class RelativeElementCollection : ElementCollection<View>
	{
		internal RelativeElementCollection(Action<View> added, Action<View> removed) : base(added, removed) { }

		public void Add(View view, Constraint xConstraint, Constraint yConstraint, Constraint widthConstraint = null, Constraint heightConstraint = null) {
			view.SetValue(RelativeLayout.XConstraintProperty, xConstraint);
			view.SetValue(RelativeLayout.YConstraintProperty, yConstraint);
			view.SetValue(RelativeLayout.WidthConstraintProperty, widthConstraint);
			view.SetValue(RelativeLayout.HeightConstraintProperty, heightConstraint);
			Add(view);
		}
	}

	public class RelativeLayout : Layout<View>
	{
		static void Relayout(BindableObject b, object o, object n) => Internals.Platform.RequestLayout(b as Element);
		public static readonly BindableProperty XConstraintProperty = BindableProperty.CreateAttached("XConstraint", typeof(Constraint), typeof(RelativeLayout), null, Relayout);
		public static readonly BindableProperty YConstraintProperty = BindableProperty.CreateAttached("YConstraint", typeof(Constraint), typeof(RelativeLayout), null, Relayout);
		public static readonly BindableProperty WidthConstraintProperty = BindableProperty.CreateAttached("WidthConstraint", typeof(Constraint), typeof(RelativeLayout), null, Relayout);
		public static readonly BindableProperty HeightConstraintProperty = BindableProperty.CreateAttached("HeightConstraint", typeof(Constraint), typeof(RelativeLayout), null, Relayout);
		static readonly BindableProperty[] fConstraints = { XConstraintProperty, YConstraintProperty, WidthConstraintProperty, HeightConstraintProperty };

		public new RelativeElementCollection Children => (RelativeElementCollection)base.Children;
		internal override ElementCollection<View> NewChildren() => new RelativeElementCollection(c => Adopt(c), c => Release(c));

		internal override void LayoutChildren() {
			var done = new HashSet<View>();
			foreach (var c in Children.ToArray()) Place(c, done);
		}

		// A child constrained to a sibling is placed after that sibling.
		void Place(View c, HashSet<View> done) {
			// A child already in done is skipped, so circular constraints are computed from
			// whatever bounds the sibling has at that moment, whereas Xamarin.Forms throws
			// UnsolvableConstraintsException for them.
			if (!done.Add(c)) return;
			foreach (var p in fConstraints)
				if ((c.GetValue(p) as Constraint)?.View is View other && other.Parent == this) Place(other, done);
			double? x = Eval(c, XConstraintProperty), y = Eval(c, YConstraintProperty), w = Eval(c, WidthConstraintProperty), h = Eval(c, HeightConstraintProperty);
			var s = w == null || h == null ? c.Measure(Width, Height) : new Size();
			c.Layout(x ?? 0, y ?? 0, w ?? s.Width, h ?? s.Height);
		}

		double? Eval(View c, BindableProperty p) => (c.GetValue(p) as Constraint)?.Compute(this);

		internal override Size NaturalSize(double wc, double hc) =>
			new Size(double.IsInfinity(wc) ? Children.Select(c => c.X + c.Width).DefaultIfEmpty(0).Max() : wc,
				double.IsInfinity(hc) ? Children.Select(c => c.Y + c.Height).DefaultIfEmpty(0).Max() : hc);
	}

	public class StackLayout : Layout<View>
	{
		StackOrientation fOrientation;
		double fSpacing = 6;
		public StackOrientation Orientation { get { return fOrientation; } set { Change(ref fOrientation, value, true); } }
		public double Spacing { get { return fSpacing; } set { Change(ref fSpacing, value, true); } }

		double[] Lengths(View[] kids, double w, double h, bool vertical) =>
			kids.Select(c => { var s = MeasureWithMargin(c, vertical ? w : Inf, vertical ? Inf : h); return vertical ? s.Height : s.Width; }).ToArray();

		internal override Size NaturalSize(double wc, double hc) {
			bool v = Orientation == StackOrientation.Vertical;
			var p = Padding;
			var kids = Children.Where(c => c.IsVisible).ToArray();
			double w = wc - p.HorizontalThickness, h = hc - p.VerticalThickness;
			double main = Lengths(kids, w, h, v).Sum() + Spacing * Math.Max(0, kids.Length - 1);
			double cross = kids.Select(c => { var s = MeasureWithMargin(c, w, h); return v ? s.Width : s.Height; }).DefaultIfEmpty(0).Max();
			return v ? new Size(cross + p.HorizontalThickness, main + p.VerticalThickness) : new Size(main + p.HorizontalThickness, cross + p.VerticalThickness);
		}

		internal override void LayoutChildren() {
			bool v = Orientation == StackOrientation.Vertical;
			var p = Padding;
			var kids = Children.Where(c => c.IsVisible).ToArray();
			double w = Width - p.HorizontalThickness, h = Height - p.VerticalThickness;
			var lengths = Lengths(kids, w, h, v);
			double extra = (v ? h : w) - lengths.Sum() - Spacing * Math.Max(0, kids.Length - 1);
			int expanders = kids.Count(c => (v ? c.VerticalOptions : c.HorizontalOptions).Expands);
			double pos = v ? p.Top : p.Left;
			for (int i = 0; i < kids.Length; i++) {
				double len = lengths[i] + (extra > 0 && (v ? kids[i].VerticalOptions : kids[i].HorizontalOptions).Expands ? extra / expanders : 0);
				if (v) Arrange(kids[i], p.Left, pos, w, len); else Arrange(kids[i], pos, p.Top, len, h);
				pos += len + Spacing;
			}
		}
	}

	public class RowDefinition : BindableObject
	{
		GridLength fHeight = GridLength.Star;
		internal Grid Owner;
		public GridLength Height { get { return fHeight; } set { Change(ref fHeight, value); Internals.Platform.RequestLayout(Owner, true); } }
	}

	public class ColumnDefinition : BindableObject
	{
		GridLength fWidth = GridLength.Star;
		internal Grid Owner;
		public GridLength Width { get { return fWidth; } set { Change(ref fWidth, value); Internals.Platform.RequestLayout(Owner, true); } }
	}

	public class Grid : Layout<View>
	{
		static void Relayout(BindableObject b, object o, object n) => Internals.Platform.RequestLayout(b as Element);
		public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0, Relayout);
		public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid), 0, Relayout);
		public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached("RowSpan", typeof(int), typeof(Grid), 1, Relayout);
		public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(Grid), 1, Relayout);
		public static int GetRow(BindableObject b) => (int)b.GetValue(RowProperty);
		public static int GetColumn(BindableObject b) => (int)b.GetValue(ColumnProperty);
		public static int GetRowSpan(BindableObject b) => Math.Max(1, (int)b.GetValue(RowSpanProperty));
		public static int GetColumnSpan(BindableObject b) => Math.Max(1, (int)b.GetValue(ColumnSpanProperty));
		public static void SetRow(BindableObject b, int value) => b.SetValue(RowProperty, value);
		public static void SetColumn(BindableObject b, int value) => b.SetValue(ColumnProperty, value);
		public static void SetRowSpan(BindableObject b, int value) => b.SetValue(RowSpanProperty, value);
		public static void SetColumnSpan(BindableObject b, int value) => b.SetValue(ColumnSpanProperty, value);

		double fRowSpacing = 6, fColumnSpacing = 6;
		public double RowSpacing { get { return fRowSpacing; } set { Change(ref fRowSpacing, value, true); } }
		public double ColumnSpacing { get { return fColumnSpacing; } set { Change(ref fColumnSpacing, value, true); } }
		public IList<RowDefinition> RowDefinitions { get; }
		public IList<ColumnDefinition> ColumnDefinitions { get; }

		public Grid() {
			RowDefinitions = new ElementCollection<RowDefinition>(d => { d.Owner = this; Internals.Platform.RequestLayout(this, true); }, d => Internals.Platform.RequestLayout(this, true));
			ColumnDefinitions = new ElementCollection<ColumnDefinition>(d => { d.Owner = this; Internals.Platform.RequestLayout(this, true); }, d => Internals.Platform.RequestLayout(this, true));
		}

		// Absolute lengths as given, Auto by the largest single-span child, Star shares what is left (Auto when the room is unbounded).
		static double[] Lengths(IList<GridLength> defs, int n, double room, double spacing, Func<int, double> auto) {
			var s = new double[n];
			double used = spacing * Math.Max(0, n - 1), stars = 0;
			for (int i = 0; i < n; i++) {
				var g = i < defs.Count ? defs[i] : GridLength.Star;
				if (g.IsAbsolute) s[i] = g.Value;
				else if (g.IsAuto || double.IsInfinity(room)) s[i] = auto(i);
				else { stars += g.Value; continue; }
				used += s[i];
			}
			for (int i = 0; i < n; i++)
				if (stars > 0 && !double.IsInfinity(room) && (i >= defs.Count || defs[i].IsStar)) s[i] = Math.Max(0, room - used) * (i < defs.Count ? defs[i].Value : 1) / stars;
			return s;
		}

		static double Offset(double[] s, int i, double spacing) => s.Take(i).Sum() + spacing * i;
		static double Span(double[] s, int i, int n, double spacing) => s.Skip(i).Take(n).Sum() + spacing * (Math.Min(n, s.Length - i) - 1);

		void Solve(double w, double h, out double[] cols, out double[] rows) {
			var kids = Children.Where(c => c.IsVisible).ToArray();
			int nc = Math.Max(1, Math.Max(ColumnDefinitions.Count, kids.Select(c => GetColumn(c) + GetColumnSpan(c)).DefaultIfEmpty(0).Max()));
			int nr = Math.Max(1, Math.Max(RowDefinitions.Count, kids.Select(c => GetRow(c) + GetRowSpan(c)).DefaultIfEmpty(0).Max()));
			var c2 = cols = Lengths(ColumnDefinitions.Select(d => d.Width).ToList(), nc, w, ColumnSpacing,
				i => kids.Where(c => GetColumn(c) == i && GetColumnSpan(c) == 1).Select(c => MeasureWithMargin(c, Inf, Inf).Width).DefaultIfEmpty(0).Max());
			rows = Lengths(RowDefinitions.Select(d => d.Height).ToList(), nr, h, RowSpacing,
				i => kids.Where(c => GetRow(c) == i && GetRowSpan(c) == 1).Select(c => MeasureWithMargin(c, Span(c2, GetColumn(c), GetColumnSpan(c), ColumnSpacing), Inf).Height).DefaultIfEmpty(0).Max());
		}

		internal override Size NaturalSize(double wc, double hc) {
			var p = Padding;
			Solve(wc - p.HorizontalThickness, hc - p.VerticalThickness, out var cols, out var rows);
			return new Size(Span(cols, 0, cols.Length, ColumnSpacing) + p.HorizontalThickness, Span(rows, 0, rows.Length, RowSpacing) + p.VerticalThickness);
		}

		internal override void LayoutChildren() {
			var p = Padding;
			Solve(Width - p.HorizontalThickness, Height - p.VerticalThickness, out var cols, out var rows);
			foreach (var c in Children.Where(c => c.IsVisible).ToArray())
				Arrange(c, p.Left + Offset(cols, GetColumn(c), ColumnSpacing), p.Top + Offset(rows, GetRow(c), RowSpacing),
					Span(cols, GetColumn(c), GetColumnSpan(c), ColumnSpacing), Span(rows, GetRow(c), GetRowSpan(c), RowSpacing));
		}
	}

	[ContentProperty("Content")]
	public class ContentView : Layout
	{
		View fContent;
		public View Content { get { return fContent; } set { SetChild(ref fContent, value); } }
		internal override IEnumerable<Element> LogicalChildren => fContent == null ? Enumerable.Empty<Element>() : new Element[] { fContent };

		internal override Size NaturalSize(double wc, double hc) {
			var p = Padding;
			var s = fContent == null ? new Size() : MeasureWithMargin(fContent, wc - p.HorizontalThickness, hc - p.VerticalThickness);
			return new Size(s.Width + p.HorizontalThickness, s.Height + p.VerticalThickness);
		}

		internal override void LayoutChildren() {
			var p = Padding;
			if (fContent != null) Arrange(fContent, p.Left, p.Top, Width - p.HorizontalThickness, Height - p.VerticalThickness);
		}
	}

	public class Frame : ContentView
	{
		bool fHasShadow = true;
		float fCornerRadius = -1;
		Color fBorderColor = Color.Default;
		public Frame() { Padding = new Thickness(20); }
		public bool HasShadow { get { return fHasShadow; } set { Change(ref fHasShadow, value); } }
		public float CornerRadius { get { return fCornerRadius; } set { Change(ref fCornerRadius, value); } }
		public Color BorderColor { get { return fBorderColor; } set { Change(ref fBorderColor, value); } }
		public Color OutlineColor { get { return BorderColor; } set { BorderColor = value; } }
	}

	[ContentProperty("Content")]
	public class ScrollView : Layout
	{
		View fContent;
		public View Content { get { return fContent; } set { SetChild(ref fContent, value); } }
		public Size ContentSize { get; private set; }
		public double ScrollX { get; private set; }
		public double ScrollY { get; private set; }
		public event EventHandler<ScrolledEventArgs> Scrolled;
		internal override IEnumerable<Element> LogicalChildren => fContent == null ? Enumerable.Empty<Element>() : new Element[] { fContent };

		/// <summary>
		/// The position is set at once, unclamped and without animation, and Scrolled fires before
		/// the task returns, whereas in Xamarin.Forms the platform scrolls the view and the task
		/// completes when it has finished.
		/// </summary>
		public Task ScrollToAsync(double x, double y, bool animated) {
			ScrollX = x; ScrollY = y;
			Scrolled?.Invoke(this, new ScrolledEventArgs(x, y));
			return Task.CompletedTask;
		}

		// The device scrolls to the end: ScrollY = ContentSize.Height - Height.
		internal Task ScrollToEnd() => ScrollToAsync(0, Math.Max(0, ContentSize.Height - Height), false);

		internal override Size NaturalSize(double wc, double hc) {
			var p = Padding;
			var s = fContent == null ? new Size() : MeasureWithMargin(fContent, wc - p.HorizontalThickness, Inf);
			return new Size(s.Width + p.HorizontalThickness, s.Height + p.VerticalThickness);
		}

		internal override void LayoutChildren() {
			if (fContent == null) return;
			var p = Padding;
			double w = Width - p.HorizontalThickness;
			double h = Math.Max(MeasureWithMargin(fContent, w, Inf).Height, Height - p.VerticalThickness);
			ContentSize = new Size(w, h);
			Arrange(fContent, p.Left, p.Top, w, h);
		}
	}

	public class Cell : Element { }

	[ContentProperty("View")]
	public class ViewCell : Cell
	{
		View fView;
		public View View { get { return fView; } set { SetChild(ref fView, value); } }
		internal override IEnumerable<Element> LogicalChildren => fView == null ? Enumerable.Empty<Element>() : new Element[] { fView };
	}

	// One cell per item of ItemsSource, made from ItemTemplate, the item as its BindingContext; rows of RowHeight.
	public class ListView : View
	{
		IEnumerable fItemsSource;
		DataTemplate fItemTemplate;
		int fRowHeight = -1;
		object fSelectedItem;
		readonly List<Cell> fCells = new List<Cell>();

		public IEnumerable ItemsSource {
			get { return fItemsSource; }
			set {
				if (fItemsSource is INotifyCollectionChanged o) o.CollectionChanged -= OnItemsChanged;
				fItemsSource = value;
				if (value is INotifyCollectionChanged n) n.CollectionChanged += OnItemsChanged;
				Rebuild();
				OnPropertyChanged();
			}
		}
		public DataTemplate ItemTemplate { get { return fItemTemplate; } set { fItemTemplate = value; Rebuild(); OnPropertyChanged(); } }
		public int RowHeight { get { return fRowHeight; } set { Change(ref fRowHeight, value, true); } }
		public object SelectedItem {
			get { return fSelectedItem; }
			set { if (Change(ref fSelectedItem, value)) ItemSelected?.Invoke(this, new SelectedItemChangedEventArgs(value)); }
		}
		public SeparatorVisibility SeparatorVisibility { get; set; }
		public Color SeparatorColor { get; set; } = Color.Default;
		public event EventHandler<ItemTappedEventArgs> ItemTapped;
		public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
		internal override IEnumerable<Element> LogicalChildren => fCells;

		/// <summary>
		/// Empty here, so no row is brought into view, unlike the Xamarin.Forms ListView.ScrollTo.
		/// </summary>
		public void ScrollTo(object item, ScrollToPosition position, bool animated) { }

		// The device taps row `index`: ItemSelected (when the selection changes), then ItemTapped.
		internal void NotifyRowTapped(int index) {
			var item = fCells[index].BindingContext;
			SelectedItem = item;
			ItemTapped?.Invoke(this, new ItemTappedEventArgs(null, item));
		}

		void Insert(int index, object item) {
			// Without an ItemTemplate this stub makes a ViewCell holding a Label, whereas
			// Xamarin.Forms makes a TextCell with the item's ToString text.
			var cell = fItemTemplate?.CreateContent() as Cell ?? new ViewCell { View = new Label { Text = item?.ToString() } };
			cell.BindingContext = item;
			fCells.Insert(index < 0 || index > fCells.Count ? fCells.Count : index, cell);
			Adopt(cell);
		}

		void RemoveAt(int index) { var cell = fCells[index]; fCells.RemoveAt(index); Release(cell); }

		void Rebuild() {
			while (fCells.Count > 0) RemoveAt(fCells.Count - 1);
			// Every item gets its cell as soon as the source is set, whereas the Xamarin.Forms
			// Android ListView creates cells as rows are shown.
			if (fItemsSource != null) foreach (var item in fItemsSource) Insert(fCells.Count, item);
		}

		void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) {
			if (e.Action == NotifyCollectionChangedAction.Add)
				for (int i = 0; i < e.NewItems.Count; i++) Insert(e.NewStartingIndex < 0 ? -1 : e.NewStartingIndex + i, e.NewItems[i]);
			else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldStartingIndex >= 0)
				for (int i = 0; i < e.OldItems.Count; i++) RemoveAt(e.OldStartingIndex);
			else Rebuild();
		}

		double Row => RowHeight > 0 ? RowHeight : 44;

		internal override Size NaturalSize(double wc, double hc) => new Size(double.IsInfinity(wc) ? 0 : wc, fCells.Count * Row);

		internal override void LayoutChildren() {
			for (int i = 0; i < fCells.Count; i++)
				if (fCells[i] is ViewCell c && c.View != null) Xamarin.Forms.Layout.Arrange(c.View, 0, i * Row, Width, Row);
		}
	}
}
