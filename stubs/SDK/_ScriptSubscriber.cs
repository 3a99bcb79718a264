// Stand-in for the maker's SDK action codes for WJUtils.CallAction_Void (only the code the game names).
public static class _ScriptSubscriber {
    // Asks the device to offer the free reward video (a prompt; nothing is paid through it).
    public const int PlayGetFreeRewardVideo = 40;
}
