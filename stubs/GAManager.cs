// Stand-in for the analytics service: a screen view is printed and kept as the current screen.
using System;

public static class GAManager
{
	public static string currentScreen { get; private set; }

	public static void ChangeScene(string screenName)
	{
		currentScreen = screenName;
		Console.WriteLine("Screen: " + screenName);
	}
}
