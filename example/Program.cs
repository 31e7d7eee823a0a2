// The start: `dotnet run --project example -- [--seed N] [--malay]`, then one command a line on standard input
// (README.md lists them). Player preferences are kept in ~/.wheelgame/playerprefs.json between starts.
using System;
using System.IO;

public static class Program {
	public static void Main(string[] args) {
		int? seed = null;
		bool malay = false;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--seed") seed = int.Parse(args[++i]);
			else if (args[i] == "--malay") malay = true;
		}
		string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".wheelgame", "playerprefs.json");
		Host host = new Host(prefs, seed, malay);
		Console.Write("-> mainmenu\n");
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null) Console.Write(host.Run(line));
	}
}
