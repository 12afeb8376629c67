using UnityEngine;

/// <summary>
/// Turns the head by the Animator's look-at IK; the look point moves smoothly to the target, or
/// back to the focus point, over the time given.
/// </summary>
public class SmoothLookAnim : MonoBehaviour
{
    Animator animator;
    Transform lookTarget;
    Vector3 focusPosition;
    Vector3 lookPosition;
    float moveTime;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    // A repeated call for the same target keeps the move going.
    public void Look(Transform target, float time)
    {
        if (target == lookTarget) return;
        lookTarget = target;
        moveTime = time;
    }

    public void EndLook(float time)
    {
        // A target destroyed meanwhile still counts as looked at, so the move back is smooth.
        if ((object)lookTarget == null) return;
        lookTarget = null;
        moveTime = time;
    }

    public void SetFocusPosition(Vector3 position)
    {
        focusPosition = position;
    }

    void OnAnimatorIK(int layerIndex)
    {
        Vector3 goal = lookTarget ? lookTarget.position : focusPosition;
        moveTime -= Time.deltaTime;
        lookPosition = moveTime > 0f ? Vector3.Lerp(lookPosition, goal, Time.deltaTime / (moveTime + Time.deltaTime)) : goal;

        animator.SetLookAtWeight(1f);
        animator.SetLookAtPosition(lookPosition);
    }
}
