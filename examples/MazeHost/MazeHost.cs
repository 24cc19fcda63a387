// Plays the Unity engine's part for the game's three scenes, on the stand-in in stubs/UnityEngine:
// builds each scene's objects from the game's scripts and wires what the inspector would, then reads
// one command a line, feeds it to the scene, runs a frame and prints what a player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class MazeHost
{
    /// <summary>
    /// The menu is loaded and shown before the first command. After that, each line that Run
    /// accepts is followed by a fresh Show, and a rejected line prints only Run's message.
    /// </summary>
    public static void Main()
    {
        // This call must come first, because LoadScene looks the name up in SceneManager.scenes
        // and the dictionary indexer throws for a name that was never registered.
        RegisterScenes();
        SceneManager.LoadScene("Menu");
        // Without this frame, the menu's scripts would not yet have had Start or Update called, so
        // Show would print the controls before any script had set them.
        PlayerLoop.Frame();
        Show();
        string line;
        // ReadLine returns null at the end of input, and that ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            if (Run(line))
            {
                Show();
            }
        }
    }

    /// <summary>
    /// Each registered builder runs inside LoadScene after the object list is cleared. So every
    /// load, including a reload of the same scene, gets new objects, while the three prefabs stay
    /// reachable only through the variables the builders capture.
    /// </summary>
    public static void RegisterScenes()
    {
        //prefabs are assets: made before any scene is loaded, so that no scene holds them
        GameObject room = new GameObject { tag = "Room" };
        // The walls are children of the room so that Instantiate copies them with it and points
        // each copy's wall fields at the copy's own walls instead of the prefab's.
        Room walls = room.AddComponent<Room>();
        walls.LeftWall = Child(room);
        walls.RightWall = Child(room);
        walls.TopWall = Child(room);
        walls.BottomWall = Child(room);
        GameObject player = new GameObject { layer = 3 };
        Player playerScript = player.AddComponent<Player>();
        playerScript.VelX = 5;
        playerScript.VelY = 5;
        // The animator field names a component of the same prefab, so Instantiate redirects a
        // spawned player's field to that player's own Animator.
        playerScript.animator = player.AddComponent<Animator>();
        // Show reads this Rigidbody2D's velocity, and the exit command sends this Collider2D to
        // the exit.
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        GameObject exit = new GameObject();
        exit.AddComponent<Exit>();
        exit.AddComponent<Collider2D>();

        SceneManager.scenes["Menu"] = () =>
        {
            // Run and Show reach the slider and the dropdown only through these two MenuLogic
            // fields.
            MenuLogic menu = new GameObject().AddComponent<MenuLogic>();
            menu.difficultySlider = new GameObject().AddComponent<Slider>();
            menu.modeDropdown = new GameObject().AddComponent<Dropdown>();
        };
        SceneManager.scenes["Game"] = () =>
        {
            LogicScript logic = new GameObject { tag = "Logic" }.AddComponent<LogicScript>();
            logic.gameOverScreen = new GameObject();
            // The screen starts inactive, so Show reports it hidden until a script activates it;
            // SceneTests expects that only after the player's collider reaches the exit.
            logic.gameOverScreen.SetActive(false);
            MazeGenerator maze = new GameObject().AddComponent<MazeGenerator>();
            // The generator receives the three prefabs. In SceneTests, one frame after the load
            // there is a room for each generated node, the player is at the start and the exit is
            // at the goal.
            maze.RoomPrefab = room;
            maze.PlayerPrefab = player;
            maze.ExitPrefab = exit;
        };
        SceneManager.scenes["Visualizer"] = () =>
        {
            // Camera.main finds this camera by its MainCamera tag, so Show prints a camera line
            // only in this scene.
            new GameObject { tag = "MainCamera" }.AddComponent<Camera>();
            // This scene gets only the room prefab, so Picture draws rooms here without a player
            // or an exit.
            new GameObject().AddComponent<StepByStepGenScript>().RoomPrefab = room;
            new GameObject().AddComponent<gotomenuScript>();
        };
    }

    /// <summary>
    /// Setting the parent adds the child to the parent's children list, which Instantiate copies
    /// and Destroy walks.
    /// </summary>
    private static GameObject Child(GameObject parent)
    {
        GameObject child = new GameObject();
        child.transform.parent = parent.transform;
        return child;
    }

    //one command of the current scene, then a frame; false for a command the scene doesn't know
    public static bool Run(string line)
    {
        // RemoveEmptyEntries lets repeated spaces pass. A blank line gives no words, so
        // FirstOrDefault yields null and only the default case matches.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int n = 0;
        // For example, "difficulty 2" gives n = 2 and true, while "difficulty 4", "difficulty x"
        // or a bare "difficulty" gives false and falls through to the unknown command; n is read
        // only when this is true.
        bool oneToThree = words.Length == 2 && int.TryParse(words[1], out n) && n >= 1 && n <= 3;
        // Either lookup is null in a scene that lacks that script, and each case uses only the one
        // its own scene builds.
        MenuLogic menu = Object.FindObjectOfType<MenuLogic>();
        LogicScript logic = Object.FindObjectOfType<LogicScript>();
        // Only difficulty and mode need the number. The other cases match on the first word alone,
        // so any trailing words are ignored.
        switch ((SceneManager.GetActiveScene().name, words.FirstOrDefault(), oneToThree))
        {
            case ("Menu", "difficulty", true):
                menu.difficultySlider.value = n;
                menu.DifficultySetting();
                break;
            case ("Menu", "mode", true):
                // The dropdown is zero-based: "mode 3" stores 2, and Show adds the 1 back.
                menu.modeDropdown.value = n - 1;
                menu.ModeSetting();
                break;
            case ("Menu", "play", _):
                menu.LoadGame();
                break;
            case ("Menu", "visualizer", _):
                menu.LoadVisualizer();
                break;
            case ("Game", "left", _):
                // PlayerLoop.Frame clears the axes after the frame's Updates, so each direction
                // command lasts exactly one frame.
                Input.axes["Horizontal"] = -1;
                break;
            case ("Game", "right", _):
                Input.axes["Horizontal"] = 1;
                break;
            case ("Game", "up", _):
                Input.axes["Vertical"] = 1;
                break;
            case ("Game", "down", _):
                Input.axes["Vertical"] = -1;
                break;
            case ("Game", "exit", _):
                //the physics engine's part: the player's collider enters the exit's trigger
                Object.FindObjectOfType<Exit>().gameObject.SendMessage("OnTriggerEnter2D", Object.FindObjectOfType<Player>().GetComponent<Collider2D>());
                break;
            case ("Game", "restart", _):
                logic.restartGame();
                break;
            case ("Game", "menu", _):
                logic.LoadMenu();
                break;
            case ("Visualizer", "key", _):
                // The flag is also reset at the end of the frame, so each key command counts as a
                // single press.
                Input.anyKeyDown = true;
                break;
            case ("Visualizer", "menu", _):
                Object.FindObjectOfType<gotomenuScript>().LoadMenu();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                // No frame runs on this path, so the scene is unchanged and Main skips Show.
                return false;
        }
        // After play, restart or menu, the new scene has already been loaded, so this frame is
        // where its scripts first get Start.
        PlayerLoop.Frame();
        return true;
    }

    public static void Show()
    {
        // Each part prints only when its scene has the objects it needs: menu values in the menu,
        // the picture where rooms exist, velocity where both LogicScript and Player exist, and the
        // camera where an object is tagged MainCamera.
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        MenuLogic menu = Object.FindObjectOfType<MenuLogic>();
        if (menu != null)
        {
            // Adding 1 turns the zero-based dropdown index back into the mode number that Run
            // takes.
            Console.WriteLine($"difficulty {menu.difficultySlider.value}, mode {menu.modeDropdown.value + 1}");
        }
        // Write is used rather than WriteLine because Picture already ends each row with a newline
        // and returns an empty string when there are no rooms.
        Console.Write(Picture());
        LogicScript logic = Object.FindObjectOfType<LogicScript>();
        Player player = Object.FindObjectOfType<Player>();
        if (logic != null && player != null)
        {
            Console.WriteLine($"velocity {player.GetComponent<Rigidbody2D>().velocity}, game over screen {(logic.gameOverScreen.activeSelf ? "shown" : "hidden")}");
        }
        if (Camera.main != null)
        {
            Console.WriteLine($"camera size {Camera.main.orthographicSize} at {Camera.main.transform.position}");
        }
    }

    //each room at its position divided by 7.5, y downward: + at its corners, - and | for its active walls
    public static string Picture()
    {
        Room[] rooms = GameObject.FindGameObjectsWithTag("Room").Select(o => o.GetComponent<Room>()).ToArray();
        if (rooms.Length == 0)
        {
            return "";
        }
        (int x, int y) Cell(Component c) => ((int)Math.Round(c.transform.position.x / 7.5f) * 2 + 1, (int)Math.Round(-c.transform.position.y / 7.5f) * 2 + 1);
        // The extra 2 leaves space for the right wall of the rightmost room: a room at column 5
        // needs column 6, so the width is 7.
        int width = rooms.Max(r => Cell(r).x) + 2;
        char[][] canvas = Enumerable.Range(0, rooms.Max(r => Cell(r).y) + 2).Select(_ => new string(' ', width).ToCharArray()).ToArray();
        foreach (Room room in rooms)
        {
            var (x, y) = Cell(room);
            // Neighbouring rooms write the same corner cells and the same wall cell between them.
            // So a wall shows if either room has it active, and the gap stays blank only when both
            // sides are open.
            canvas[y - 1][x - 1] = canvas[y - 1][x + 1] = canvas[y + 1][x - 1] = canvas[y + 1][x + 1] = '+';
            if (room.LeftWall.activeSelf) canvas[y][x - 1] = '|';
            if (room.RightWall.activeSelf) canvas[y][x + 1] = '|';
            if (room.TopWall.activeSelf) canvas[y - 1][x] = '-';
            if (room.BottomWall.activeSelf) canvas[y + 1][x] = '-';
        }
        // The exit is drawn before the player, so P covers E when both sit in the same room.
        foreach (var (mark, c) in new (char, Component)[] { ('E', Object.FindObjectOfType<Exit>()), ('P', Object.FindObjectOfType<Player>()) })
        {
            if (c != null)
            {
                canvas[Cell(c).y][Cell(c).x] = mark;
            }
        }
        return string.Join("", canvas.Select(row => new string(row) + "\n"));
    }
}
