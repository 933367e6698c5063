using System;

/// <summary>
/// The start: the Unity player loads the splash and plays the actions typed on standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Player player = new Player(Console.Out);
        player.Start();
        player.Play(Console.In);
    }
}
