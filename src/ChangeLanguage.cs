/*
 * Language button. Start finds the saved language code in a fixed list and shows its flag, and
 * each changeLanguage call steps to the next code, wrapping around, updates the flag and hands the
 * code to GameControl.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeLanguage : MonoBehaviour {
	public Sprite[] flags;
	public Image FlagImage;

	private string[] languages;

	/// <summary>
	/// -1 means the saved code was not in the list, and the first next() then lands on 0.
	/// </summary>
	private int index = -1;
	
	void Start () 
	{
		languages = new string[] {"en", "it", "fr", "de", "es"};

		string currentLanguage = GameControl.control.getLanguage();
		for (int i = 0; i < languages.Length; ++i)
		{
			if (languages[i].Equals(currentLanguage))
			{
				index = i;
				break;
			}
		}

		// flags must follow the order of languages. With fewer sprites the flag is simply left
		// unchanged.
		if (index > -1 && index < flags.Length)
		{
			FlagImage.overrideSprite = flags[index];
		}
	}

	public void changeLanguage()
	{
		next();

		if (index > -1 && index < flags.Length)
		{
			FlagImage.overrideSprite = flags[index];
		}
		
		GameControl.control.changeLanguage(languages[index]);
	}

	private void next ()
	{
		index = (index + 1) % languages.Length;
	}
}
