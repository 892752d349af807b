// Stand-in for the phone: starts the app, prints the top screen, then reads one command a line:
// tap N, menu TITLE, type ID TEXT, click ID, back, quit.
using System;
using Android.App;

class Program
{
	static void Main()
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		var host = Host.Launch(typeof(YGNBuses.MainActivity).Assembly);
		Console.Write(host.Screen());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1] : "";
			try
			{
				switch (words[0])
				{
					case "tap":
						host.Tap(int.TryParse(rest, out int row) ? row : throw new ArgumentException("no row " + rest));
						break;
					case "menu":
						host.Menu(rest);
						break;
					case "type":
						string[] field = rest.Split(' ', 2);
						host.Type(field[0], field.Length > 1 ? field[1] : "");
						break;
					case "click":
						host.Click(rest);
						break;
					case "back":
						host.Back();
						break;
					default:
						throw new ArgumentException("unknown command: " + line);
				}
				Console.Write(host.Screen());
			}
			catch (ArgumentException ex)
			{
				Console.WriteLine(ex.Message);
			}
		}
	}
}
