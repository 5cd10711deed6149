using UnityEngine;
using UnityEngine.UI;

public class FadeObjectScript : MonoBehaviour {

    private Animator anim;

    void Start ()
    {
        // Cached once; the trigger handlers assume an Animator on this same object.
        anim = GetComponent<Animator>();
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "ColliderForMatts") {
            // Setting both flags keeps exactly one fade direction true.
            anim.SetBool("MeshFadeOut", true);
            anim.SetBool("MeshFadeIn", false);
        }
    }

    void OnTriggerExit(Collider collision)
    {
        // Exiting reverses the pair, so the mesh fades back in.
        if (collision.gameObject.name == "ColliderForMatts") {
            anim.SetBool("MeshFadeOut", false);
            anim.SetBool("MeshFadeIn", true);
        }
    }
}
