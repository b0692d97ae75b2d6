/// <summary>
/// An object that shows an effect when it dies.
/// </summary>
public interface PlayEffectInterface {
    void PlayEffect();
}
