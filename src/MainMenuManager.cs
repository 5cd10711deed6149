using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
    private void Start()
    {
        // Decorations are kept only on the MainMenu scene when the DREAM_CHASER setting is on.
        if (Application.loadedLevelName == "MainMenu" && !GameManager.Instance.DREAM_CHASER)
        {
            Destroy(GameObject.Find("Phoenix_ani").gameObject);
            Destroy(GameObject.Find("StupidText").gameObject);
        }
    }
}
