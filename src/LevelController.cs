/*
 * Runs a level's lives and gold from a PlayerData that starts with zero gold and maxLifeCounts
 * lives. It refreshes both labels every frame, awards a life for every GoldsToAddLife gold, and
 * shows the game-over panel once lives reach zero. It also handles the pause, resume, restart,
 * menu and next-level buttons, and marks the next level unlocked in player prefs on completion.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelController : MonoBehaviour
{
    public UILabel Golds;
    public UILabel lifeText;
    public GameObject PauseMenu;
    public GameObject GameOverUI;
    public GameObject GameSuccessUI;
    public int GoldsToAddLife;
    private PlayerData data;

    public int maxLifeCounts;
    private int thisLevel;
    // Start is called before the first frame update
    void Start()
    {
        data = new PlayerData(0, maxLifeCounts);
        // The level number is the first character of the scene name, so a scene whose name starts
        // with 3 gives thisLevel 3; a name that doesn't start with a digit makes int.Parse throw.
        thisLevel = int.Parse(SceneManager.GetActiveScene().name.Substring(0, 1));
        Golds.text = "X" + data.Golds;
        lifeText.text = "X" + data.Lifes;
    }

    // Update is called once per frame
    void Update()
    {
        updatelifeText();
        updateGolds();
        isGameOver();
    }

    public void LevelCompleted()
    {
        int nextLevel = thisLevel + 1;
        string nextLevelStr = nextLevel.ToString();
        if(PlayerPrefs.GetInt(nextLevelStr) == 0)
        {
            PlayerPrefs.SetInt(nextLevelStr, 1);
            
        }
        PlayerPrefs.Save();
        StartCoroutine(GameSuccess());
    }

    public void reduceLife()
    {
        data.Lifes--;
    }

    public void addGolds()
    {
        data.Golds++;
        // Example: with GoldsToAddLife 10, the tenth gold plays the sound, adds a life and resets
        // gold to 0.
        if (data.Golds >= GoldsToAddLife)
        {
            AudioManager.PlayAudio(GetComponent<AudioSource>());
            data.Lifes += 1;
            data.Golds = 0;
        }

    }

   

    public void PauseBtnPressed()
    {
        PauseMenu.SetActive(true);
        Time.timeScale = 0;
    }

    public void ResumeBtnPressed()
    {
        Time.timeScale = 1;
        PauseMenu.SetActive(false);
    }

    public void BackMainMenuBtnPressed()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }

    public void RestartBtnPressed()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void nextLevelBtnPressed()
    {
        // The scene at build index 1 loads this value as a build index. thisLevel + 2 is the next
        // level's number plus one, the same offset ChooseThisLevel applies.
        WhichLevelToLoad.curloadLevel = thisLevel + 2;
        SceneManager.LoadScene(1);
    }

    private void updatelifeText()
    {
        lifeText.text = "X" + data.Lifes.ToString();
    }

    private void updateGolds()
    {
        Golds.text = "X" + data.Golds.ToString();
    }

    private void isGameOver()
    {
        if (data.Lifes <= 0)
        {
            StartCoroutine(GameOver());
        }
    }

    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 0;
        GameOverUI.SetActive(true);
    }

    IEnumerator GameSuccess()
    {
        yield return new WaitForSeconds(0.5f);
        GameSuccessUI.SetActive(true);
    }

}
