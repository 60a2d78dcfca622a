// Stand-in for an Android device: a console that starts the app and takes the user's actions from standard input.
using System;

namespace AndroidDevice {
    /// <summary>
    /// Launches the app, then runs one standard-input command per line, printing any error and the
    /// screen after each action, until quit or end of input.
    /// </summary>
    public static class Program {
        public static void Main(string[] args) {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            using (var device = new Device()) {
                Do(device, device.Launch);
                string line;
                while ((line = Console.ReadLine()) != null) {
                    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0) continue;
                    string arg = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : null;
                    switch (words[0]) {
                        case "tap": Do(device, () => device.Tap(arg)); break;
                        case "type": Do(device, () => device.Type(words[1], words.Length > 2 ? words[2] : "")); break;
                        case "scroll": Do(device, () => device.Scroll(arg)); break;
                        case "alert": Do(device, () => device.Alert(arg)); break;
                        case "back": Do(device, device.Back); break;
                        case "show": Do(device, device.Wait); break;
                        case "quit": return;
                        default: Console.WriteLine("commands: tap NAME|TEXT, type NAME TEXT, scroll NAME, alert ANSWER, back, show, quit"); break;
                    }
                }
            }
        }

        static void Do(Device device, Action action) {
            try { action(); }
            catch (Exception ex) { Console.WriteLine("error: " + ex.Message); }
            Console.WriteLine(device.Screen());
        }
    }
}
