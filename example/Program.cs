using System;

// Reads the player's commands, one a line, until the input ends.
Player player = new Player();
Console.Write(player.TakeOutput());
string line;
while ((line = Console.ReadLine()) != null) {
    if (Console.IsInputRedirected) {
        Console.WriteLine("> " + line);
    }
    try {
        Console.Write(player.Run(line));
    } catch (Exception e) {
        Console.Write(player.TakeOutput());
        Console.WriteLine("error: " + e.Message);
    }
}
