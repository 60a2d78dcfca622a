// Stand-in for the game's server: filled in by issue 3.
namespace VirtualTradeServer {
    public static class Program {
        public static void Main(string[] args) { }
    }
}
