/*
 * Escape hides every object in ObjectsToHide and shows QuitPanel. BackFromQuit reverses this in
 * the opposite order. Quit calls Application.Quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplicationQuit : MonoBehaviour
{
    public GameObject[] ObjectsToHide;
    public GameObject QuitPanel;

    private void Update()
    {
        // On Android the back button also reports KeyCode.Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            foreach (GameObject g in ObjectsToHide)
            {
                g.SetActive(false);
            }
            QuitPanel.SetActive(true);
        }
    }

    public void BackFromQuit()
    {
        QuitPanel.SetActive(false);
        foreach (GameObject g in ObjectsToHide)
        {
            g.SetActive(true);
        }
    }

    public void Quit()
    {
        Application.Quit();
    }
}
