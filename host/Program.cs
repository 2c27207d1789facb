// The start program: plays the Unity player's part (see README). Reads one command a line from stdin.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		string level = "GameInitializer";
		int seed = 0;
		bool debug = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--debug")
				debug = true;
			else if (args[i] == "--seed" && i + 1 < args.Length)
				seed = int.Parse(args[++i]);
			else
				level = args[i];
		}
		Session session = new Session(Console.Out, seed, debug);
		session.Start(level);
		string line;
		while (!session.Ended && (line = Console.ReadLine()) != null)
			session.Run(line);
		return 0;
	}
}
