// The host's part for a short run through the Unity stand-in: the build's scene list, each
// scene's objects built with the game's own scripts and field values, and a player's presses.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

SceneManager.scenesInBuild = new[] { "Menu", "Loading", "1-Meadow", "2-Cave" };
ChooseThisLevel levelButton = null;
MenuCtrl menu = null;
UILabel loadingText = null;
LevelController level = null;
PlayerController player = null;

SceneManager.sceneLoaded += scene =>
{
    Console.WriteLine($"== scene {scene.buildIndex} \"{scene.name}\" opens");
    if (scene.buildIndex == 0)
    {
        new GameObject("FirstLaunch").AddComponent<FirstLaunch>();
        new GameObject("AudioManager").AddComponent<AudioManager>();
        menu = new GameObject("MenuCtrl").AddComponent<MenuCtrl>();
        levelButton = new GameObject("1 Level").AddComponent<ChooseThisLevel>();
    }
    else if (scene.buildIndex == 1)
    {
        new GameObject("LoadLevel").AddComponent<LoadLevel>();
        GameObject text = new GameObject("LoadingText");
        loadingText = text.AddComponent<UILabel>();
        loadingText.text = "Loading...";
        text.AddComponent<TypewriterEffect>();
        text.AddComponent<LoadSceneTextControl>().resetDelay = 1;
    }
    else
        BuildLevel();
};

// A fresh install: no saved prefs.
PlayerPrefs.DeleteAll();
SceneManager.LoadScene(0);
Engine.Run(0.5f);
Console.WriteLine($"menu: volume {AudioListener.volume}, level 1 key {PlayerPrefs.GetInt("1")}, level 2 key {PlayerPrefs.GetInt("2")}");
Console.WriteLine("press: level 1, then the loading scene");
levelButton.selectLevel();
menu.LoadScene("Loading");
Engine.Run(1);
Console.WriteLine($"loading: \"{loadingText.text}\", level to load: build index {WhichLevelToLoad.curloadLevel}");
Engine.Run(1.5f);

Console.WriteLine("press: right");
player.rightBtnPressed();
string golds = level.Golds.text, lifes = level.lifeText.text;
bool visible = true, jumped = false;
Console.WriteLine($"HUD: gold {golds}, lives {lifes}");
for (int frame = 0; frame < 900 && !level.GameSuccessUI.activeSelf; frame++)
{
    Engine.Step();
    if (level.Golds.text != golds || level.lifeText.text != lifes)
        Console.WriteLine($"HUD: gold {golds = level.Golds.text}, lives {lifes = level.lifeText.text}");
    if (player.gameObject.activeSelf != visible)
        Console.WriteLine((visible = player.gameObject.activeSelf) ? $"player respawns at {player.transform.position}" : "player hit the spikes");
    if (lifes == "X2" && visible && !jumped && player.transform.position.x > 6)
    {
        Console.WriteLine("press: jump");
        player.jumpBtnPressed();
        Engine.Step();
        player.jumpBtnReleased();
        jumped = true;
    }
}
Console.WriteLine($"level complete shown: {level.GameSuccessUI.activeSelf}, level 2 key {PlayerPrefs.GetInt("2")}");

void BuildLevel()
{
    GameObject floor = new GameObject("Ground") { layer = 8 };
    floor.transform.position = new Vector3(9, -0.5f, 0);
    floor.AddComponent<BoxCollider2D>().size = new Vector2(22, 1);

    GameObject hero = Place("Player", 0, "Player", trigger: false);
    hero.AddComponent<Rigidbody2D>().gravityScale = 2;
    hero.AddComponent<Animator>();
    player = hero.AddComponent<PlayerController>();
    player.speedvalue = 5;
    player.slidespeed = 1;
    player.jumpForce = 8;
    player.jumpMaxTimes = 2;
    player.groundLayer = 1 << 8;
    player.jumpAudio = hero.AddComponent<AudioSource>();

    GameObject controller = new GameObject("LevelController");
    controller.AddComponent<AudioSource>();
    level = controller.AddComponent<LevelController>();
    level.Golds = new GameObject("GoldLabel").AddComponent<UILabel>();
    level.lifeText = new GameObject("LifeLabel").AddComponent<UILabel>();
    level.PauseMenu = Hidden("PauseMenu");
    level.GameOverUI = Hidden("GameOverUI");
    level.GameSuccessUI = Hidden("GameSuccessUI");
    level.GoldsToAddLife = 10;
    level.maxLifeCounts = 3;

    var respawn = new GameObject("RespawnController").AddComponent<RespawnController>();
    respawn.RespawnDelay = 1;
    respawn.DeathParticle = Particle("DeathParticle");
    respawn.RespawnParticle = Particle("RespawnParticle");
    respawn.curCheckPoint = CheckPoint(0);
    CheckPoint(5);

    foreach (float x in new[] { 2f, 3f })
        Place("Gold", x, "Gold").AddComponent<Gold>().pickAudio = new GameObject("PickSound").AddComponent<AudioSource>();
    Place("Spikes", 8, "Untagged", width: 0.5f).AddComponent<KillPlayer>();
    Place("Door", 14, "Untagged").AddComponent<Door>();
}

GameObject Place(string name, float x, string tag, bool trigger = true, float width = 1)
{
    GameObject go = new GameObject(name) { tag = tag };
    go.transform.position = new Vector3(x, 0.5f, 0);
    var box = go.AddComponent<BoxCollider2D>();
    box.isTrigger = trigger;
    box.size = new Vector2(width, 1);
    return go;
}

GameObject CheckPoint(float x)
{
    GameObject point = Place("CheckPoint", x, "Untagged");
    point.AddComponent<CheckPointactivate>();
    new GameObject("Flame").AddComponent<Animator>().transform.parent = point.transform;
    return point;
}

GameObject Hidden(string name)
{
    GameObject go = new GameObject(name);
    go.SetActive(false);
    return go;
}

GameObject Particle(string name)
{
    GameObject prefab = Hidden(name);
    prefab.AddComponent<ParticleSystem>();
    prefab.AddComponent<DestroyParticle>();
    return prefab;
}
