// Starts the game as the host would and reads the player's commands from standard input.
GameScene.Start();
string line;
while ((line = System.Console.ReadLine()) != null) GameScene.Run(line);
