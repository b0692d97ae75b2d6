/// <summary>
/// The two audio channels that are switched on and off, and saved, one by one.
/// </summary>
public enum GameAudio {
    MUSIC,
    FX
}
