/*
 * Cycles speech bubble objects in groups. Add registers a group and hides it, Show switches to a
 * group's first bubble, and Update advances to the next bubble every second. Group index 0 also
 * serves as the idle state, so it never cycles, and a group that reaches its last bubble falls
 * back to group 0. Show and Hide assume at least one group was added.
 */
using System.Collections.Generic;
using UnityEngine;

internal class SpeechBubbleController
{
    public SpeechBubbleController() { }

    private int speechIdx;
    private int speechCursor;
    private List<GameObject[]> bubbleGroups = new List<GameObject[]>();

    private float speechTime;

    public void Add(GameObject[] bubbles)
    {
        bubbleGroups.Add(bubbles);
        for (int i = 0; i < bubbles.Length; i++)
        {
            bubbles[i].SetActive(false);
        }
    }

    public void Show(int idx)
    {
        // Indexes past the last group are ignored, and the current bubble stays as it is.
        if (bubbleGroups.Count <= idx)
            return;

        Hide();
        speechIdx = idx;
        bubbleGroups[speechIdx][speechCursor].SetActive(true);
    }

    public void Update(float deltaTime)
    {
        if (speechIdx <= 0)
            return;

        speechTime += deltaTime;
        if (speechTime > 1.0f)
        {
            speechTime = 0.0f;
            // After the last bubble, the controller returns to group 0 and hides this group. For
            // example, a three-bubble group shows each bubble for about a second, then goes idle.
            if (speechCursor + 1 >= bubbleGroups[speechIdx].Length)
            {
                Show(0);
            }
            else
            {
                speechCursor++;
                bubbleGroups[speechIdx][speechCursor - 1].SetActive(false);
                bubbleGroups[speechIdx][speechCursor].SetActive(true);
            }
        }
    }

    public void Hide()
    {
        bubbleGroups[speechIdx][speechCursor].SetActive(false);
        speechIdx = 0;
        speechCursor = 0;
        speechTime = 0.0f;
    }
}
