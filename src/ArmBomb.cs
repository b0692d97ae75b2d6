/*
 * Bomb-arming toggle. Each enable resets it to unarmed with the first image. The button is
 * interactable only while GameManager has at least one bomb. Toggle flips the armed state, swaps
 * the image and shows or hides ArmedText.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ArmBomb : MonoBehaviour
{
    public SwapImage image;
    public GameObject ArmedText;

    private Button myButton;

    [HideInInspector] public bool bombArmed;


    void Start()
    {
        myButton = GetComponent<Button>();
    }

    private void OnEnable()
    {
        // OnEnable can run before Start, so the button is fetched here when it is still null.
        if(myButton == null)
        { myButton = GetComponent<Button>();    }

        myButton.interactable = GameManager.gameManager.bombs > 0;

        image.setFirst();
        bombArmed = false;
        ArmedText.SetActive(bombArmed);
    }

    public void Toggle()
    {
        bombArmed = !bombArmed;
        image.Swap();
        ArmedText.SetActive(bombArmed);
    }
}
