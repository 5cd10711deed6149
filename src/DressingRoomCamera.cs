/*
 * On scene start, calls COMP_DISCO_TIME if DISCO_TIME is unset and removes not_cool_hat unless
 * HAT_HOARDER is set. It then clears CheckpointIsChecked, lifts the black fade on UI_Canvas and
 * starts the AutoType text once.
 */
using UnityEngine;

public class DressingRoomCamera : MonoBehaviour {

    private Animator anim;

    private void Start()
    {
        if (!GameManager.Instance.DISCO_TIME)
        {
            GameManager.Instance.COMP_DISCO_TIME();
        }

        if (!GameManager.Instance.HAT_HOARDER)
        {
            Destroy(GameObject.Find("not_cool_hat").gameObject);
        }

        GameManager.Instance.CheckpointIsChecked = false;
        anim = GameObject.Find("UI_Canvas").GetComponent<Animator>();
        anim.SetBool("FadeBlack", false);

        if (GameManager.Instance.NeedToTypeText)
        {
            GameObject.Find("UI_Canvas").transform.FindChild("Text").GetComponent<AutoType>().startTyping();
            // Clearing the flag keeps later loads of this scene from typing the text again.
            GameManager.Instance.NeedToTypeText = false;
        }

    }
}
