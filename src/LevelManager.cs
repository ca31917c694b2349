/*
 * Singleton scene switcher. Every public get method starts getScene, which triggers the black
 * fade, waits one second and then loads the named scene. The level methods also record levelNum so
 * that getNextLevel can build the name of the following level's scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelManager : MonoBehaviour {

    /// <summary>
    /// Number of the last level requested; getNextLevel increments it.
    /// </summary>
    private int levelNum;
    public static LevelManager I;

    private void Awake()
    {
        if (I == null)
        {
            I = this;
        }
        else
        {
            Destroy(this);
        }
    }

    public void getTitle()
    {
        StartCoroutine(getScene("Title"));
    }

    public void getShop()
    {
        StartCoroutine(getScene("Shop"));
    }

    public void getInapShop()
    {
        StartCoroutine(getScene("InapShop"));
    }

    public void getLevel1()
    {
        levelNum = 1;
        StartCoroutine(getScene("Level1"));
    }
    public void getLevel2()
    {
        levelNum = 2;
        StartCoroutine(getScene("Level2"));
    }
    public void getLevel3()
    {
        levelNum = 3;
        StartCoroutine(getScene("Level3"));
    }

    public void getLevel4()
    {
        levelNum = 4;
        StartCoroutine(getScene("Level4"));
    }
    public void getLevel5()
    {
        levelNum = 5;
        StartCoroutine(getScene("Level5"));
    }

    public void getLevel(string str)
    {
        // Example: "Level3" becomes "3" and sets levelNum to 3. Text that leaves a non-number
        // makes int.Parse throw before any scene loads.
        levelNum = int.Parse(str.Replace("Level", ""));
        StartCoroutine(getScene(str));
    }

    public void getNextLevel()
    {
        // Example: after Level4, levelNum becomes 5 and the scene Level5 loads.
        levelNum += 1;
        string str = "Level" + levelNum;
        StartCoroutine(getScene(str));
    }

    public void getResult()
    {
        StartCoroutine(getScene("Result"));
    }

    private IEnumerator getScene(string sc)
    {
        BlackFader_script.I.blackFade();
        // The one-second wait gives the fade time to cover the screen before the scene swaps.
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(sc);
    }
}
