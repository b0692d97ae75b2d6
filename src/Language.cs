/*
 * Represents one toggle in the language list. When the toggle turns on, changeLanguage pushes its
 * language code to GameControl and plays a click. A toggle switching off does nothing, so only the
 * newly chosen language is applied. getLanguage maps the enum to the two-letter codes in
 * LanguagesSupported.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class Language : MonoBehaviour{
    public SupportedLanguage language;

    public MenuAudio menuAudio;

    private Toggle myToggle;

    private void Awake(){
        myToggle = GetComponent<Toggle>();
    }

    public void changeLanguage(){
        // Only the toggle being switched on acts; the one a toggle group turns off is ignored.
        if (myToggle.isOn){
            GameControl.control.changeLanguage(getLanguage());
            menuAudio.PlayClick();
        }
    }

    public string getLanguage(){
        switch (language){
            case SupportedLanguage.English:
                return LanguagesSupported.ENGLISH;
            case SupportedLanguage.Italian:
                return LanguagesSupported.ITALIAN;
            case SupportedLanguage.Spanish:
                return LanguagesSupported.SPANISH;
            case SupportedLanguage.German:
                return LanguagesSupported.GERMAN;
            case SupportedLanguage.French:
                return LanguagesSupported.FRENCH;
            // Any value without a case falls back to English.
            default:
                return LanguagesSupported.ENGLISH;
        }
    }
}
