/*
 * Gives every test a fresh starting state and small builders for the objects the game scripts
 * expect. xUnit creates a new instance per test, so the constructor clears saved prefs, registers
 * four scene names and opens 1Level before each test. The assembly attribute runs tests one at a
 * time because they share PlayerPrefs, the active scene, Time.timeScale and Engine.objects. The
 * helpers create objects at world positions, attach colliders, bodies and scripts, and fill the
 * fields those scripts read. Inactive prefabs act as templates, which Count excludes by checking
 * activeInHierarchy.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for each test: a fresh level scene and the objects, components and field values
/// that a job needs.
/// </summary>
public abstract class Host
{
    /// <summary>
    /// These are layer numbers, and the masks are built from them with 1 &lt;&lt; n.
    /// </summary>
    protected const int Ground = 8, Water = 4;

    protected Host()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.scenesInBuild = new[] { "Menu", "Loading", "1Level", "2Level" };
        // Index 2 in the list above is "1Level".
        Open(2);
        // A test that pauses or reaches game over leaves the time scale at 0, so it is reset here.
        Time.timeScale = 1;
    }

    protected static void Open(int scene)
    {
        SceneManager.LoadScene(scene);
        // The tests check a scene change only after a step, so Open steps once before the caller
        // adds objects to the new scene.
        Engine.Step();
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", int layer = 0, GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag, layer = layer };
        // The parent is set before the position, so x and y are world coordinates, not offsets
        // from the parent.
        go.transform.parent = parent?.transform;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    protected static GameObject Prefab(string name, string tag = "Untagged", int layer = 0)
    {
        GameObject go = Make(name, tag: tag, layer: layer);
        // The object stays inactive so it serves only as a template and never counts as a live
        // object.
        go.SetActive(false);
        return go;
    }

    protected static BoxCollider2D Box(GameObject go, bool trigger = false, float width = 1, float height = 1)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.isTrigger = trigger;
        box.size = new Vector2(width, height);
        return box;
    }

    protected static Rigidbody2D Body(GameObject go, float gravityScale = 1)
    {
        var body = go.AddComponent<Rigidbody2D>();
        body.gravityScale = gravityScale;
        return body;
    }

    /// <summary>A solid floor on the ground layer whose top is at y.</summary>
    protected static GameObject Floor(float x, float y, float width, string tag = "Untagged")
    {
        // The unit-high box is centred half a unit below y. For example, width 10 at x 0 spans -5
        // to 5 with its top at y.
        GameObject floor = Make("Floor", x, y - 0.5f, tag, Ground);
        Box(floor, width: width);
        return floor;
    }

    protected static PlayerController Player(float x = 0, float y = 0.5f)
    {
        GameObject go = Make("Player", x, y, "Player");
        Box(go);
        // The water and ladder tests expect this gravity scale of 2 to come back after they change
        // it.
        Body(go, 2);
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>();
        var player = go.AddComponent<PlayerController>();
        player.speedvalue = 5;
        player.slidespeed = 1;
        player.jumpForce = 8;
        player.jumpMaxTimes = 2;
        player.floatForce = 100;
        player.groundLayer = 1 << Ground;
        player.WaterLayer = 1 << Water;
        player.jumpAudio = go.AddComponent<AudioSource>();
        return player;
    }

    protected static LevelController Level(int lives = 3, int goldsToAddLife = 10)
    {
        GameObject go = Make("LevelController");
        go.AddComponent<AudioSource>();
        var level = go.AddComponent<LevelController>();
        level.Golds = Make("Golds").AddComponent<UILabel>();
        level.lifeText = Make("Lifes").AddComponent<UILabel>();
        // The panels start hidden so tests can watch them appear.
        level.PauseMenu = Prefab("PauseMenu");
        level.GameOverUI = Prefab("GameOverUI");
        level.GameSuccessUI = Prefab("GameSuccessUI");
        level.maxLifeCounts = lives;
        level.GoldsToAddLife = goldsToAddLife;
        return level;
    }

    /// <summary>A unit trigger box at (x, y) with the script T on it.</summary>
    protected static T Trigger<T>(string name, float x = 0, float y = 0.5f, GameObject parent = null) where T : Component
    {
        GameObject go = Make(name, x, y, parent: parent);
        // The default y of 0.5 matches Player's default position, so a default trigger overlaps a
        // default player from the start.
        Box(go, true);
        return go.AddComponent<T>();
    }

    protected static GameObject CheckPoint(float x)
    {
        GameObject point = Trigger<CheckPointactivate>("CheckPoint", x).gameObject;
        Make("Flame", x, 1, parent: point).AddComponent<Animator>();
        return point;
    }

    /// <summary>
    /// The checkpoint object gets no Animator, so this reads the flame child's "fireon" flag.
    /// </summary>
    protected static bool Lit(GameObject point) => point.GetComponentInChildren<Animator>().GetBool("fireon");

    protected static GameObject Particle()
    {
        GameObject prefab = Prefab("Particle");
        // The half-second duration lets the respawn test expect all copies gone soon after they
        // appear.
        prefab.AddComponent<ParticleSystem>().duration = 0.5f;
        prefab.AddComponent<DestroyParticle>();
        return prefab;
    }

    protected static int Count<T>() where T : Component =>
        Engine.objects.Count(go => go.activeInHierarchy && go.GetComponent<T>());
}
