public static class VariableMgr
{
    // Set by the player's Awake.
    public static PlayerScript PlayerScript;
}
