// Stream's start: loads the scene and runs it from the commands read on standard input (see README.md).
using System;
using System.Globalization;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Game game = new Game();
for (string line; (line = Console.ReadLine()) != null; )
{
	try
	{
		string answer = game.Command(line);
		if (answer.Length > 0)
			Console.WriteLine(answer);
	}
	catch (Exception exception)
	{
		Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
	}
}
game.Quit();
Console.WriteLine(game.Status()); // the released sounds
