using UnityEngine;
using UnityEngine.UI;
using StartApp;
/// <summary>
/// Attach to any game object in the scene to load an ad and handle back navigation
/// </summary>
public class StartAppBackPlugin : MonoBehaviour
{

    void Start()
    {
        // Loads an ad once, when this object starts.
        StartAppWrapper.loadAd();

    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The app quits only when the ad SDK reports that it did not handle the back press.
            if (!StartAppWrapper.onBackPressed(gameObject.name))
                exit();
        }
    }

    private void exit()
    {
        Application.Quit();
    }

}
