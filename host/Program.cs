// The short example that does Unity's part and no more: it fills the asset table (which start classes each
// scene holds, which components a prefab has where the game reaches for one), starts the stand-in for the
// game's server, loads the first scene and runs frames, reading a player's input from standard input:
//   tap                a touch for one frame
//   back               the device's back key (Escape) down for one frame
//   click <name> [p]   a tap on the button with that name or click parameter (p: the button's click parameter),
//                      through the game's own listeners; click <list> <n> taps row n of a list (its class, e.g. DHUIGrid_WP)
//   slide <name> <v>   drags the slider of that name to v (0-1) as a touch does
//   type <text>        types text into the text field tapped last (before any tap, the one on screen)
//   pause, resume      the app leaves the screen and comes back (OnApplicationFocus(false), OnApplicationPause(true);
//                      then OnApplicationPause(false), OnApplicationFocus(true))
//   frames <n>         run n frames
//   quit
using System;
using System.IO;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        // the server stand-in's state: env var GAME_SERVER_STATE, or a file beside the saves
        string state = Environment.GetEnvironmentVariable("GAME_SERVER_STATE");
        if (string.IsNullOrEmpty(state)) state = Path.Combine(Application.persistentDataPath, "game_server.json");
        using (GameServerStandIn server = GameServerStandIn.Start(0, state))
        {
            WWW.GameServerUrl = server.Url;
            Console.WriteLine("[host] game server stand-in at " + server.Url);
            Console.WriteLine("[host] saves in " + Application.persistentDataPath);
            Console.WriteLine("[host] server state in " + state);
            HostAssets.Register();
            SceneManager.LoadScene(HostAssets.FirstScene);
            Engine.RunFrames(1);
            Run(Console.In, Console.Out);
        }
        return 0;
    }

    /// <summary>Runs the player's commands until quit, the end of the input, or the game quits.</summary>
    public static void Run(TextReader input, TextWriter output)
    {
        string line;
        while (!Application.QuitRequested && (line = input.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            switch (words[0])
            {
                case "tap":
                    Engine.Tap(new Vector2(Screen.width / 2f, Screen.height / 2f));
                    Engine.RunFrames(2);
                    break;
                case "back":
                    Input.QueueKey(KeyCode.Escape);
                    Engine.RunFrames(2);
                    break;
                case "click":
                    if (words.Length < 2)
                    {
                        output.WriteLine("[host] click <name> [param]");
                        break;
                    }
                    string[] button = words[1].Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    HostInput.Click(button[0], button.Length > 1 ? button[1] : null);
                    Engine.RunFrames(1);
                    break;
                case "slide":
                    string[] slide = words.Length > 1 ? words[1].Split(' ') : new string[0];
                    float at;
                    if (slide.Length == 2 && float.TryParse(slide[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out at))
                        HostInput.Slide(slide[0], at);
                    else
                        output.WriteLine("[host] slide <name> <0-1>");
                    Engine.RunFrames(1);
                    break;
                case "type":
                    HostInput.Type(words.Length > 1 ? words[1] : string.Empty);
                    Engine.RunFrames(1);
                    break;
                case "pause":
                case "resume":
                    HostInput.Pause(words[0] == "pause");
                    break;
                case "frames":
                    int n;
                    Engine.RunFrames(words.Length > 1 && int.TryParse(words[1], out n) ? n : 1);
                    break;
                case "quit":
                    Engine.SendApplicationQuit();
                    return;
                default:
                    output.WriteLine("[host] commands: tap | back | click <name> [param] | slide <name> <0-1> | type <text> | pause | resume | frames <n> | quit");
                    break;
            }
        }
    }
}
