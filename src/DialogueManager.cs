using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class DialogueManager : MonoBehaviour
{
    public Text nameText;
    public Text dialogueText;

    /// <summary>
    /// The button that makes the dialogue work.
    /// DialogueManager will handle the click.
    /// </summary>
    [Tooltip("The button that makes the dialogue work.\nDialogueManager will handle the click.")]
    public Button nextDialogueButton;
    public Animator animator;

    /// <summary>
    /// Check if the manager was writing the dialogue,
    /// so the Dialogue can decide what to do (trigger finalized event).
    /// </summary>
    [HideInInspector]
    public bool writing = false;
    private Queue<string> sentences; // the text lines to be displayed.
    private UnityAction displayNextAction;
    public UnityEvent OnStart, // Event fired when the dialogue starts.
                      OnNext,  // When the dialogue goes to the next sentence.
                      OnEnd;   // When the dialogue ends.

    /// <summary>
    /// The current string the dialogue is saying.
    /// </summary>
    string current; // (needed to finish the word printing animation).
    /// <summary>
    /// If true, the dialogue window is dismissed when the end is reached.
    /// If false, you should explicitly call the EndDialogue method.
    /// </summary>
    [Tooltip("If false, you should explicitly call EndDialogue to dismiss it.")]
    public bool dismissedByButton = true;

    /// <summary>
    /// If true, the sentences are switched when the next button is pressed.
    /// If false, you should explicitly call DisplayNextSentence method.
    /// </summary>
    [Tooltip("If false, you should explicitly call DisplayNextSentence.")]
    public bool nextByButton = true;
    public bool usingLocalization = true;

    void Awake()
    {
        sentences = new Queue<string>();
        // Cached once so that RemoveListener receives the same delegate AddListener got. A new
        // lambda would not match and would stay bound.
        displayNextAction = () => DisplayNextSentence();
    }

    public void StartDialogue(Dialogue dialogue)
    {

        if (nextByButton)
            nextDialogueButton.onClick.AddListener(displayNextAction);

        OnStart.Invoke();

        animator.SetBool("IsOpen", true);

        nameText.text = dialogue.name;

        sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        // A press while a line is typing shows the whole line at once. Only the next press moves
        // on.
        if (writing)
        {
            stopWriting();
        }
        else
        {
            // With nothing left, the window closes here only when dismissedByButton is set.
            // Otherwise it stays open until EndDialogue is called.
            if (sentences.Count == 0)
            {
                if (dismissedByButton)
                    EndDialogue();
                return;
            }

            OnNext.Invoke();

            string sentence = sentences.Dequeue();
            string localized = sentence;
            // With localization on, queued sentences are keys, resolved only when they are shown.
            if(usingLocalization)
                localized = LocalizationEditor.LEManager.Get(sentence);

            // Stops any earlier typing so two lines never write into the same text.
            StopAllCoroutines();
            write(localized);
        }
    }

    private void write(string sentence)
    {
        // Kept so stopWriting can show the full line.
        current = sentence;
        writing = true;
        StartCoroutine(TypeSentence(sentence));
    }

    private void stopWriting()
    {
        StopAllCoroutines();
        dialogueText.text = current;
        writing = false;
    }

    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = string.Empty;
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            // One character per frame, so typing speed follows the frame rate.
            yield return null;
        }
        writing = false;
    }

    public void EndDialogue()
    {
        // Guard makes repeat calls do nothing, so OnEnd fires once per opening.
        if (animator.GetBool("IsOpen"))
        {
            stopWriting();
            if (nextByButton)
                nextDialogueButton.onClick.RemoveListener(displayNextAction);
            animator.SetBool("IsOpen", false);
            OnEnd.Invoke();
        }
    }

    public void bindButton()
    {
        nextDialogueButton.onClick.AddListener(displayNextAction);
    }

    public void unbindButton()
    {
        nextDialogueButton.onClick.RemoveListener(displayNextAction);
    }
}
