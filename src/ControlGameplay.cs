/*
 * Drives the gameplay UI: the running score, the end panel with the stored high score, pausing,
 * and scene reloads. Other scripts reach it through the static cg, which the first instance to
 * wake claims.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControlGameplay : MonoBehaviour
{
    public static ControlGameplay cg;

    int currentScene;

    [SerializeField]
    Text scoreText, endScoreText, HighScoreText;

    [SerializeField]
    GameObject Panel,pausePanel;
    public AudioSource au;

    private void Awake()
    {

        Makecg();
        au.playOnAwake = true;
    }
    void Makecg()
    {
        // Later instances stay alive but are not reachable through cg.
        if(cg == null)
        {
            cg = this;
        }
    }
    public void SetScore(int score)
    {
        scoreText.text = "" + score;
    }
    public void ShowPanel(int score)
    {
        Panel.SetActive(true);
        endScoreText.text = "" + score;
        // The record is saved before it is displayed, so a new best shows at once. For example,
        // score 12 over a stored 9 stores 12.
        if(score > Score.s.GetHighScore())
        {
            Score.s.SetHighScore(score);
        }
        HighScoreText.text = "" + Score.s.GetHighScore();

    }
    public void Menu()
    {
        // Resets the time scale, which is still zero if this is called while paused.
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("MainMenu");
    }
    public void RestartGame()
    {
        // Reloads the active scene by its build index, passing it through the SavedScene
        // PlayerPrefs key.
        currentScene = SceneManager.GetActiveScene().buildIndex;
        PlayerPrefs.SetInt("SavedScene", currentScene);
        Time.timeScale = 1.0f;
        SceneManager.LoadScene(PlayerPrefs.GetInt("SavedScene"));
        au.playOnAwake = true;
    }
    public void Pause()
    {
        // A zero time scale freezes deltaTime-driven motion and physics until Resume sets it back
        // to one.
        Time.timeScale = 0.0f;
        pausePanel.SetActive(true);
        au.Pause();

    }
    public void Resume()
    {
        Time.timeScale = 1.0f;
        pausePanel.SetActive(false);
        au.Play();
    }
}
