/// <summary>
/// The languages offered in the menu, mapped to their codes by Language.getLanguage.
/// </summary>
public enum SupportedLanguage {
    English,
    Italian,
    Spanish,
    German,
    French
}
