/*
 * Builds the knight, a spark template, the generator and a manager holding the camera, the
 * GameManager and two texts, then loads all of them except the template into the engine. Play must
 * come after Load, because it reads the game field that Load sets. Each Play call runs one frame
 * with the keys named in its line and reports the state.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private static GameManager game;

    public static GameManager Load()
    {
        // Above where sparks are removed.
        var knight = new GameObject { transform = { position = new Vector3(0f, -2f) } };
        knight.AddComponent<SpriteRenderer>();
        knight.AddComponent<Collider2D>();
        // This object is not passed to Engine.Load, so it never gets Awake, Start or Update; it
        // only serves as the template in the generator's sparks array.
        var spark = new GameObject { tag = "Spark" };
        spark.AddComponent<Spark>();
        spark.AddComponent<Collider2D>();
        var generator = new GameObject { transform = { position = new Vector3(0f, 8f) } };
        var manager = new GameObject();
        manager.AddComponent<Camera>();
        game = manager.AddComponent<GameManager>();
        game.player = knight.AddComponent<Knight>();
        game.player.animator = knight.AddComponent<Animator>();
        game.player.sparkSound = knight.AddComponent<AudioSource>();
        game.generator = generator.AddComponent<GenerateSpark>();
        game.generator.sparks = new[] { spark };
        game.instructions = manager.AddComponent<Text>();
        game.instructions.text = "Press S to start";
        game.scoreText = manager.AddComponent<Text>();
        game.scoreText.text = "Score: 0";
        Engine.Load(knight, generator, manager);
        return game;
    }

    public static string Play(string line)
    {
        Knight knight = game.player;
        // Splitting "LeftArrow  S" gives an empty entry between the two spaces, which is dropped.
        // A name that is not a KeyCode makes Enum.Parse throw.
        Engine.Frame(line.Split().Where(key => key != "").Select(Enum.Parse<KeyCode>).ToArray());
        // The instructions are shown only while enabled, and "walking" only once the animator
        // holds isMoving as true.
        return (game.instructions.enabled ? game.instructions.text + " | " : "") + game.scoreText.text
            + $" | knight {knight.transform.position.x:0.0} " + (knight.spriteRenderer.flipX ? "left" : "right")
            + (knight.animator.bools.TryGetValue("isMoving", out bool walking) && walking ? " walking" : "")
            + $" | sparks {Engine.scene.OfType<Spark>().Count()} | sounds {knight.sparkSound.plays}";
    }

    public static void Main()
    {
        Load();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Play(line));
        }
    }
}
