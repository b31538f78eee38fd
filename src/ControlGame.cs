/*
 * Loads gameplay scenes by name with one method per level. Each is a public void method with no
 * parameters, which is the shape a Unity UI button event accepts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlGame : MonoBehaviour
{
    public void Play()
    {
        SceneManager.LoadScene("GameplayLevel1");
    }
    /// <summary>
    /// The method suffixes run one behind the level numbers: Play1 loads GameplayLevel2, and Play9
    /// loads GameplayLevel10.
    /// </summary>
    public void Play1()
    {
        SceneManager.LoadScene("GameplayLevel2");
    }
    public void Play2()
    {
        SceneManager.LoadScene("GameplayLevel3");
    }
    public void Play3()
    {
        SceneManager.LoadScene("GameplayLevel4");
    }
    public void Play4()
    {
        SceneManager.LoadScene("GameplayLevel5");
    }
    public void Play5()
    {
        SceneManager.LoadScene("GameplayLevel6");
    }
    public void Play6()
    {
        SceneManager.LoadScene("GameplayLevel7");
    }
    public void Play7()
    {
        SceneManager.LoadScene("GameplayLevel8");
    }
    public void Play8()
    {
        SceneManager.LoadScene("GameplayLevel9");
    }
    public void Play9()
    {
        SceneManager.LoadScene("GameplayLevel10");
    }
}
