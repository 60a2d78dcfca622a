// Stand-in for an Android device: filled in by issue 5.
namespace AndroidDevice {
    public static class Program {
        public static void Main(string[] args) { }
    }
}
