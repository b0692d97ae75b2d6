/*
 * Holds the two-letter codes for the supported languages and maps the device's system language
 * onto one of them. Any system language without a case here falls back to English.
 */
using UnityEngine;

public class LanguagesSupported{
    public const string ITALIAN = "it";
    public const string ENGLISH = "en";
    public const string GERMAN = "de";
    public const string SPANISH = "es";
    public const string FRENCH = "fr";

    

    public static string getSystemLanguage(){
        switch (Application.systemLanguage){
            case SystemLanguage.Italian:
                return ITALIAN;
            case SystemLanguage.English:
                return ENGLISH;
            case SystemLanguage.German:
                return GERMAN;
            case SystemLanguage.Spanish:
                return SPANISH;
            case SystemLanguage.French:
                return FRENCH;
            default:
                return ENGLISH;
        }
    }
}
