/*
 * Pauses the game by setting the time scale to 0 and swapping the Pause button for Resume; resume
 * swaps the buttons back and runs time at 0.8.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

class PR : MonoBehaviour {
    private GameObject pauseB;
    private GameObject resumeB;

    // Use this for initialization
    void Start () {
        pauseB = GameObject.Find("Pause");
        resumeB = GameObject.Find("Resume");
        resumeB.SetActive(false);
    }

    public void pause()
    {
        pauseB.SetActive(false);
        resumeB.SetActive(true);
        Time.timeScale = 0f;
    }

    public void resume()
    {
        pauseB.SetActive(true);
        resumeB.SetActive(false);
        Time.timeScale = 0.8f;
    }
}
