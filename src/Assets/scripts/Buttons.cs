/*
 * Public methods for UI buttons. Two of them load a scene by name. The rest pass a URL to
 * Application.OpenURL, and the device then opens an app page or a social-media page.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Buttons : MonoBehaviour {

    //load the different scenes

    public void back() {

        // LoadScene with a string only works if a scene of that exact name is in the build
        // settings.
        SceneManager.LoadScene("Armory");

    }

    public void mainMenu() {

        SceneManager.LoadScene("MainMenu");

    }

    //buttons for social media and app page

    public void otherGames() {

        Application.OpenURL("market://details?id=com.example.othergame");

    }

    public void facebook() {

        Application.OpenURL("fb://page/000000000000000");

    }

    public void instagram() {

        Application.OpenURL("instagram://user?username=examplestudio");

    }

    public void youTube() {

        Application.OpenURL("https://www.youtube.com/watch?v=XXXXXXXXXXX&feature=youtu.be");

    }

    public void twitter() {

        Application.OpenURL("twitter://user?screen_name=examplestudio");

    }

    public void googlePlus() {

        Application.OpenURL("https://plus.google.com/b/000000000000000000000/000000000000000000000/posts");

    }
}
