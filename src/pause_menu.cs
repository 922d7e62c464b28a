using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The pause menu's two buttons. eater_mainScript.Update turns the "paused" and "resume" prefs into
/// Time.timeScale, shows the game over Banner and puts retryBtnSprite on the resume button.
/// </summary>
public class pause_menu : MonoBehaviour
{
    public GameObject Banner, resume;
    public Sprite retryBtnSprite;

    public void pause_game()
    {
        PlayerPrefs.SetInt("resume", 0);
        PlayerPrefs.SetInt("paused", 1);
    }

    public void resume_game()
    {
        // At game over the resume button shows the retry sprite, and it starts a new round.
        if (resume.GetComponent<SpriteRenderer>().sprite == retryBtnSprite)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        else
        {
            PlayerPrefs.SetInt("paused", 0);
            PlayerPrefs.SetInt("resume", 1);
        }
    }
}
