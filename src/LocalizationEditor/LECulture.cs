/*
 * Abstract culture description used by the localization editor. The built-in implementation
 * forwards each property to a .NET CultureInfo, which is either looked up by its code or passed in
 * directly.
 */
using System;

namespace LocalizationEditor {

	public abstract class LECulture {

        public abstract String Name { get; }
        public abstract String NativeName { get; }
        public abstract String DisplayName { get; }
        public abstract String TwoLetterISOLanguageName { get; }
        public abstract bool IsRightToLeft { get; }
    }

    class LEBuiltInCulture : LECulture {

        System.Globalization.CultureInfo info;

        public LEBuiltInCulture(String code) {
            // GetCultureInfo throws CultureNotFoundException for an unknown code, so construction
            // fails instead of yielding a culture.
            info = System.Globalization.CultureInfo.GetCultureInfo(code);
        }

        public LEBuiltInCulture(System.Globalization.CultureInfo cul) {
            info = cul;
        }

        public override String Name {
            get { return info.Name; }
        }

        public override String NativeName {
            get { return info.NativeName; }
        }

        public override String DisplayName {
            get { return info.DisplayName; }
        }

        public override String TwoLetterISOLanguageName {
            get { return info.TwoLetterISOLanguageName; }
        }

        public override bool IsRightToLeft {
            // The writing direction comes from the culture's TextInfo rather than from CultureInfo
            // itself.
            get { return info.TextInfo.IsRightToLeft; }
        }
    }
}
