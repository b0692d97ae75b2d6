/*
 * Animator state behaviour that, on entering its state, makes the object grow from a 0.2 scale to
 * its current scale over half a second.
 */
using UnityEngine;

public class ScaleFrom : StateMachineBehaviour
{
    private Vector3 amount = new Vector3(0.2F, 0.2F, 0F);
    private float time = 0.5F;


    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        iTween.ScaleFrom(animator.gameObject, amount, time);
    }
}
