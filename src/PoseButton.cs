using UnityEngine;

/// <summary>
/// The pose button: held from the UI's pointer-down call to its pointer-up call.
/// </summary>
public class PoseButton : MonoBehaviour
{
    bool bPush = false;

    public void OnPointerDown()
    {
        bPush = true;
    }

    public void OnPointerUp()
    {
        bPush = false;
    }

    public bool IsPush()
    {
        return bPush;
    }
}
