// The start: plays Unity's part (the scenes, frames, tilt and taps); README has its commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {

    /// <summary>
    /// Reads one command per line and prints the state after each, until input ends or
    /// Application.quit is set.
    /// </summary>
    static void Main()
    {
        Start();
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Step(line));
    }

    /// <summary>
    /// Registers the two scene builders, opens MainMenu and runs one frame, so the menu's Start
    /// methods have run before the first command.
    /// </summary>
    public static void Start()
    {
        SceneManager.scenes["MainMenu"] = MainMenu;
        SceneManager.scenes["gameplay"] = Gameplay;
        SceneManager.LoadScene("MainMenu");
        SceneManager.Frame();
    }

    public static string Step(string line)
    {
        var word = line.Split(' ');
        // A number is a span of seconds, run at 50 frames a second because each frame is 0.02 s.
        // For example, "0.5" gives 25 frames, and "0" gives none, so it only reports the state.
        if (float.TryParse(word[0], out var seconds))
            for (int i = 0; i < Math.Round(seconds * 50); i++)
                SceneManager.Frame();
        else if (word[0] == "tilt")
            Input.acceleration.x = float.Parse(word[1]);
        else
        {
            // Any other word must name a parameterless method declared by a component's own type
            // on an active object. The first match is called, so inherited methods like ToString
            // don't count as buttons.
            var button = SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.components)
                .FirstOrDefault(c => c.GetType().GetMethod(word[0], Type.EmptyTypes)?.DeclaringType == c.GetType());
            if (button == null)
                return "no such button: " + word[0];
            button.GetType().GetMethod(word[0], Type.EmptyTypes).Invoke(button, null);
        }
        var player = GameObject.Find("Player");
        if (player == null)
            return SceneManager.GetActiveScene().name;
        // Facing comes from the sign of the x scale. The drops count includes only active objects
        // tagged Fruit or Bomb, which leaves out the prefabs kept off the object list.
        return $"gameplay | score {Text("ScoreText")} | x {player.transform.position.x:0.00} "
            + (player.transform.localScale.x < 0 ? "left" : "right") + (player.GetComponent<Animator>().GetBool("Walk") ? " walking" : "")
            + $" | drops {SceneManager.objects.Count(o => o.activeSelf && o.tag is "Fruit" or "Bomb")}"
            + (GameObject.Find("PausePanel") != null ? " | paused" : "")
            + (GameObject.Find("GameOverPanel") != null ? " | game over " + Text("GameOverText") : "");
    }

    /// <summary>
    /// Find sees only active objects, so the named object must be active here or this throws.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static void MainMenu()
    {
        new GameObject("Main Camera", typeof(AdjustScreen));
        new GameObject("Menu", typeof(MainMenuController));
    }

    static void Gameplay()
    {
        new GameObject("Main Camera", typeof(AdjustScreen));
        new GameObject("ScoreText", typeof(Text));
        GameObject pausePanel = new("PausePanel"), gameOverPanel = new("GameOverPanel");
        pausePanel.SetActive(false);
        gameOverPanel.SetActive(false);
        new GameObject("HighScore", typeof(HighScore));
        var player = Place("Player", -4, 1, typeof(Rigidbody2D), typeof(Animator), typeof(PlayerMovement), typeof(PlayerBounds), typeof(PlayerScore));
        player.transform.localScale = new Vector3(0.11f, 0.11f);
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        // The values must follow the order in which PlayerScore declares its [SerializeField]
        // fields.
        Fill(player.GetComponent<PlayerScore>(), new GameObject("GameOverText", typeof(Text)).GetComponent<Text>(),
            new AudioClip { name = "eat" }, new AudioClip { name = "bomb" }, pausePanel, gameOverPanel);
        var fruits = new[] { Drop("Apple", "Fruit"), Drop("Bomb", "Bomb") };
        // The cast passes the array as one value; otherwise params would spread its two prefabs
        // over two fields.
        Fill(Place("Spawner", 6, 5, typeof(FruitSpawner)).GetComponent<FruitSpawner>(), (object)fruits);
        Place("Collector", -7, 20, typeof(Collector));
    }

    // A prefab: not in the scene.
    static GameObject Drop(string name, string tag)
    {
        var drop = Place(name, 0, 0.5f, typeof(Rigidbody2D));
        drop.tag = tag;
        // Taken out of the object list, it gets no frames, collisions or Find; Object.Instantiate
        // puts copies into the scene.
        SceneManager.objects.Remove(drop);
        return drop;
    }

    static GameObject Place(string name, float y, float width, params Type[] components)
    {
        // Every placed object sits at x 0 with a box 0.5 high and the given width.
        var o = new GameObject(name, components.Append(typeof(BoxCollider2D)).ToArray());
        o.transform.position = new Vector3(0, y);
        o.GetComponent<BoxCollider2D>().size = new Vector2(width, 0.5f);
        return o;
    }

    // Fills [SerializeField] fields in order, as the engine's loader does.
    static void Fill(object behaviour, params object[] values)
    {
        var fields = behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.IsDefined(typeof(SerializeField)));
        // Zip stops at the shorter side, so spare fields or values are left alone.
        foreach (var (field, value) in fields.Zip(values))
            field.SetValue(behaviour, value);
    }
}
