using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
    private void Start()
    {
        // On the MainMenu scene the decorations are removed until the DREAM_CHASER achievement is earned.
        if (Application.loadedLevelName == "MainMenu" && !GameManager.Instance.DREAM_CHASER)
        {
            Destroy(GameObject.Find("Phoenix_ani").gameObject);
            Destroy(GameObject.Find("StupidText").gameObject);
        }
    }
}
