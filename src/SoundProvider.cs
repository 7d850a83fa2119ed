/// <summary>
/// Static holder of the single SoundPlayer registered through LoadSound; the getter returns null
/// until that call is made.
/// </summary>
public static class SoundProvider
{
    static SoundPlayer _soundPlayer;

    public static SoundPlayer SoundPlayer
    {
        get
        {
            return _soundPlayer;
        }
    }

    public static void LoadSound(SoundPlayer soundPlayer)
    {
        _soundPlayer = soundPlayer;
    }
}
