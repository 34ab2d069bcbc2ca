/*
 * Drives the level controller, gold, checkpoints, killers, the door and the pause buttons through
 * short scenes. It then checks HUD text, lives, saved prefs, the active scene and the time scale.
 * Lives start at the Level helper's default of 3 unless a test passes another value, and the HUD
 * shows counts with a leading "X". Most timings are checked as a window, with one assert before a
 * moment and one after it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : Host
{
    [Fact]
    public void GoldsCountOnTheHudAndEnoughGiveALife()
    {
        LevelController level = Level(goldsToAddLife: 2);
        Floor(0, 0, 20);
        PlayerController player = Player();
        // The triggers span 1.5–2.5 and 2.5–3.5. Running at 5 per second from x 0, the player
        // reaches the first gold after about 0.2 s and the second after about 0.4 s.
        foreach (float x in new[] { 2f, 3f })
        {
            Gold gold = Trigger<Gold>("Gold", x);
            gold.pickAudio = gold.gameObject.AddComponent<AudioSource>();
        }
        Engine.Step();
        player.rightBtnPressed();
        Engine.Run(0.3f);
        // One gold is counted but gives no life yet, and the controller's audio stays silent.
        Assert.Equal(("X1", "X3"), (level.Golds.text, level.lifeText.text));
        Assert.False(level.GetComponent<AudioSource>().isPlaying);
        Engine.Run(0.3f);
        // The second gold reaches goldsToAddLife 2, so the count returns to 0, lives go from 3 to
        // 4 and the controller's own audio plays.
        Assert.Equal(("X0", "X4"), (level.Golds.text, level.lifeText.text));
        Assert.True(level.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, Count<Gold>());
    }

    [Fact]
    public void ItemsDropInWavesAndCollideDetectRemovesGold()
    {
        GameObject item = Prefab("Gold", "Gold");
        Box(item, true);
        Body(item);
        var game = Make("GameController").AddComponent<GameController>();
        game.dropItems = new[] { item };
        game.itemAmount = 2;
        game.singleWait = 0.1f;
        game.waveWait = 1;
        game.spawnAreas = new Vector2(5, 8);
        GameObject bin = Make("Bin", 0, -1);
        Box(bin, true, 20, 1);
        bin.AddComponent<CollideDetect>();
        Engine.Run(0.15f);
        // Two copies spawn, at about 0 and 0.1 s; the inactive prefab is excluded from the count.
        Assert.Equal(2, Count<Rigidbody2D>());
        Assert.All(Drops(), t => Assert.InRange(t.position.x, -5, 5));
        Engine.Run(0.9f);
        // At 1.05 s the first wave is still falling and no second wave has started.
        Assert.Equal(2, Count<Rigidbody2D>());
        Engine.Run(0.4f);
        Assert.Equal(2, Count<Rigidbody2D>());
        // There are still two drops, but all are above y 6, so the bin has removed the first
        // wave's golds and a new wave has just spawned.
        Assert.All(Drops(), t => Assert.True(t.position.y > 6));
    }

    static Transform[] Drops() =>
        Engine.objects.Where(go => go.activeSelf && go.GetComponent<Rigidbody2D>()).Select(go => go.transform).ToArray();

    [Fact]
    public void KillersCostALifeAndThePlayerRespawnsAtTheNewCheckPoint()
    {
        LevelController level = Level();
        var counter = Make("Time").AddComponent<TimeCounter>();
        counter.timeText = Make("TimeText").AddComponent<UILabel>();
        Floor(0, 0, 20);
        GameObject first = CheckPoint(0), second = CheckPoint(2);
        var respawn = Make("Respawn").AddComponent<RespawnController>();
        respawn.curCheckPoint = first;
        respawn.RespawnDelay = 1;
        respawn.DeathParticle = Particle();
        respawn.RespawnParticle = Particle();
        Trigger<KillPlayer>("Spikes", 4);
        PlayerController player = Player();
        // A zero slide speed makes the player stop dead when the button is released.
        player.slidespeed = 0;
        Engine.Run(1.1f);
        // The timer shows whole seconds, and the player standing on the first checkpoint has lit
        // it.
        Assert.Equal(("1", true), (counter.timeText.text, Lit(first)));
        player.rightBtnPressed();
        // At 5 per second the player passes the checkpoint at x 2 and touches the spikes (3.5–4.5,
        // with the player's half-width 0.5) after about 0.6 s.
        Engine.Run(0.7f);
        player.rightBtnReleased();
        // Death costs one life and resets the timer to "0", leaving only the death particle
        // active.
        Assert.Equal(("X2", "0"), (level.lifeText.text, counter.timeText.text));
        Assert.Equal((false, 1), (player.gameObject.activeSelf, Count<ParticleSystem>()));
        // Touching the second checkpoint moved the respawn point there and swapped which flame is
        // lit.
        Assert.Equal((second, false, true), (respawn.curCheckPoint, Lit(first), Lit(second)));
        Engine.Run(1.1f);
        Assert.True(player.gameObject.activeSelf);
        // After the 1 s delay the player reappears at the current checkpoint, x 2.
        Assert.Equal(2, player.transform.position.x);
        Engine.Run(0.6f);
        // Both particle copies last 0.5 s, so none remain by now.
        Assert.Equal(0, Count<ParticleSystem>());

        GameObject bullet = Make("Bullet", 4, 0.5f);
        Box(bullet, true, 0.2f, 0.2f);
        Body(bullet, 0);
        // The bullet flies left from x 4 and meets the player's side at about x 2.6, 1.4 units
        // away, after about 0.14 s. It therefore costs the second life within 0.3 s.
        bullet.AddComponent<BulletController>().flySpeed = 10;
        Engine.Run(0.3f);
        Assert.Equal(("X1", false), (level.lifeText.text, player.gameObject.activeSelf));
    }

    [Fact]
    public void GameOverShowsHalfASecondAfterTheLastLife()
    {
        LevelController level = Level(lives: 2);
        Engine.Step();
        level.reduceLife();
        Engine.Run(1);
        Assert.False(level.GameOverUI.activeSelf);
        level.reduceLife();
        Engine.Run(0.4f);
        Assert.Equal((false, 1f), (level.GameOverUI.activeSelf, Time.timeScale));
        Engine.Run(0.2f);
        // Game over appears between 0.4 and 0.6 s after the last life, and time freezes at the
        // same moment.
        Assert.Equal((true, 0f), (level.GameOverUI.activeSelf, Time.timeScale));
    }

    [Fact]
    public void DoorUnlocksTheNextLevelAndTheButtonLoadsIt()
    {
        LevelController level = Level();
        Trigger<Door>("Door");
        Player();
        Engine.Run(0.1f);
        // In 1Level, touching the door unlocks key "2" and writes it to the prefs file at once,
        // while the success panel follows later.
        Assert.Equal(1, PlayerPrefs.GetInt("2"));
        Assert.Contains("2=1", File.ReadAllLines("PlayerPrefs.txt"));
        Assert.False(level.GameSuccessUI.activeSelf);
        Engine.Run(0.5f);
        Assert.True(level.GameSuccessUI.activeSelf);
        level.nextLevelBtnPressed();
        Engine.Step();
        // The button picks build index 3 ("2Level") as the level to load and opens index 1, the
        // loading scene.
        Assert.Equal((3, 1), (WhichLevelToLoad.curloadLevel, SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void PauseMenuStopsTimeAndEveryWayOutRestartsIt()
    {
        LevelController level = Level();
        Engine.Step();
        level.PauseBtnPressed();
        Assert.Equal((true, 0f), (level.PauseMenu.activeSelf, Time.timeScale));
        level.ResumeBtnPressed();
        Assert.Equal((false, 1f), (level.PauseMenu.activeSelf, Time.timeScale));
        level.PauseBtnPressed();
        level.RestartBtnPressed();
        Engine.Step();
        // Restart reloads 1Level with time running again, and the old controller is destroyed, so
        // it compares false.
        Assert.Equal((1f, "1Level", false), (Time.timeScale, SceneManager.GetActiveScene().name, (bool)level));
        level = Level();
        Engine.Step();
        level.PauseBtnPressed();
        level.BackMainMenuBtnPressed();
        Engine.Step();
        // The main menu is build index 0, and time must be running again.
        Assert.Equal((1f, 0), (Time.timeScale, SceneManager.GetActiveScene().buildIndex));
    }
}
