/*
 * Shows and switches one saved audio setting. Start reads GameControl.isAudioOn for WhichAudio and
 * picks the sprite. Toggle flips the setting, saves it through setAudio and updates the sprite. It
 * then plays or pauses sources for MUSIC, or mutes or unmutes them for FX. Any other value only
 * saves and changes the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class AudioButton : MonoBehaviour
{
    public Sprite AudioOnSprite;
    public Sprite AudioOffSprite;
    public AudioSource[] sources;

    private Image buttonImage;
    private bool audioOn;

    [Tooltip("GAME or MENU")]
    public GameAudio WhichAudio;


	void Start ()
    {
        buttonImage = GetComponent<Image>();

        audioOn = GameControl.control.isAudioOn(WhichAudio);
        buttonImage.overrideSprite = audioOn? AudioOnSprite : AudioOffSprite;
    }

    public void Toggle()
    {
        audioOn = !audioOn;
        GameControl.control.setAudio(WhichAudio, audioOn);
        buttonImage.overrideSprite = audioOn? AudioOnSprite : AudioOffSprite;

        switch (WhichAudio)
        {
            case GameAudio.MUSIC:
                foreach (AudioSource source in sources)
                {
                    if (audioOn)
                    { source.Play();    }
                    else
                    { source.Pause(); }
                }
                break;
            case GameAudio.FX:
                foreach (AudioSource source in sources)
                {
                    // FX sources keep running and are only muted, unlike music, which is paused.
                    source.mute = !audioOn;
                }
                break;
            default:
                break;
        }
    }
}
