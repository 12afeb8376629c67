using UnityEngine;

public class MaleSelect : MonoBehaviour
{
    public static bool bCreateMode = false;
    // The scene to go back to from the edit screen.
    public static string PrevSceneName;
}
