/*
 * On state entry, sets the Suffle animator integer to a random value from 0 to range minus one.
 */
using UnityEngine;

public class CatSuffle : StateMachineBehaviour {

    public int range;

    int i;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        i = Random.Range(0, range);
        animator.SetInteger("Suffle", i);
    }
}
