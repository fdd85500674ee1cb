// The start command: dotnet run --project examples/Player -- [--data DIR] [MainMenu | LEVEL] < commands.txt
// Builds the first scene, then runs one command a line from standard input (see Host.Run).
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		string data = Path.Combine(Directory.GetCurrentDirectory(), "data");
		string scene = "MainMenu";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else if (args[i].StartsWith("-"))
			{
				Console.Error.WriteLine("usage: Player [--data DIR] [MainMenu | LEVEL 0..13] < commands");
				return 2;
			}
			else scene = args[i];
		}

		var host = new Host(data);
		try
		{
			host.Start(scene);
		}
		catch (ArgumentException e)
		{
			Console.Error.WriteLine(e.Message);
			return 2;
		}
		string line;
		while (!host.Ended && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			host.Run(line);
		}
		return 0;
	}
}
