/*
 * At Start, registers every listed toggle with this object's ToggleGroup. It turns on the toggle
 * whose Language code matches the stored language and enlarges that toggle slightly.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ToggleGroup))]
public class LanguageGroup : MonoBehaviour{
    public Toggle[] languageToggles;

    private ToggleGroup languageToggleGroup;

    // Start is called before the first frame update
    private void Start(){
        var selectedLanguage = GameControl.control.getLanguage();
        languageToggleGroup = GetComponent<ToggleGroup>();
        foreach (var languageToggle in languageToggles){
            languageToggleGroup.RegisterToggle(languageToggle);
            // Requires every listed toggle to carry a Language component to compare codes.
            if (languageToggle.GetComponent<Language>().getLanguage().Equals(selectedLanguage)){
                languageToggle.isOn = true;
                // A selected toggle is drawn at 1.1 times size to mark it.
                languageToggle.transform.localScale = new Vector3(1.1f, 1.1f, 0);
            }
        }
    }
}
