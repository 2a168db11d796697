// The host's asset table for this part of the game (see HostAssets.cs).
public static partial class HostAssets
{
    static partial void RegisterInventory()
    {
    }
}
