// The start: opens the game on scene 0, then takes the host's commands from standard input until it ends.
Host.Open();
string line;
while ((line = System.Console.ReadLine()) != null)
{
    Host.Command(line);
}
