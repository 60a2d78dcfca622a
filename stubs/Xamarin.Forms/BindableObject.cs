namespace Xamarin.Forms { public class BindableObject { } }
