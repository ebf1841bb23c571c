using System;
using UnityEngine;

/// <summary>
/// The example: plays the host of the game's scripts. Argument: the phone's language (default
/// Engleski); standard input: one command a line (README). Settings last in podesavanja.txt.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Igrac igrac = new Igrac(args.Length > 0 ? args[0] : "Engleski", "podesavanja.txt");
		igrac.Frejm();
		string red;
		while (!Domacin.Ugasen && (red = Console.ReadLine()) != null)
		{
			if (red.Trim().Length == 0 || red.StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + red);
			try
			{
				if (!igrac.Izvrsi(red))
				{
					Console.WriteLine("nepoznata komanda: " + red);
				}
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException)
			{
				Console.WriteLine(e.Message);
			}
		}
	}
}
