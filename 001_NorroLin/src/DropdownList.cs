/*
 * Builds a dropdown from a default button and a pop-up contents panel. Init gives each name a
 * label line on the last content button slots and makes the default button toggle the panel. It
 * then selects index 0 and resizes the panel to fit the lines. Choosing a line stores its index,
 * copies its name onto the default button and closes the panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Torravan;

public class DropdownList : MonoBehaviour
{
    [SerializeField]
    UILabel defaultTitle;

    [SerializeField]
    GameObject defaultButtonObject;

    [SerializeField]
    UILabel defaultButtonLabel;

    [SerializeField]
    GameObject contentsTop;

    [SerializeField]
    UILabel contentsTitle;

    [SerializeField]
    UISprite contentsBg;

    [SerializeField]
    UISprite contentsFrame;

    [SerializeField]
    GameObject contentsArrow;

    [SerializeField]
    List<GameObject> contentButtons;

    int currentIndex;

    /// <summary>
    /// Holds the created lines in selection order, so a line's list position equals the index it
    /// reports back.
    /// </summary>
    List<LabelLine> indexToLine = new List<LabelLine>();

    public string Title
    {
        set
        {
            defaultTitle.text = value;
            contentsTitle.text = value;
        }
    }

    public int CurrentIndex
    {
        get
        {
            return currentIndex;
        }
    }

    public void Init(string[] contentNames)
    {
        for (var i = 0; i < contentNames.Length; ++i)
        {
            // Names fill the last slots of contentButtons: with 5 buttons and 3 names, lines go
            // into slots 2, 3 and 4.
            var lineIndex = (contentButtons.Count - contentNames.Length) + i;
            if (contentButtons[lineIndex] == null)
            {
                // A null slot ends the loop, so the remaining names get no line and cannot be
                // selected.
                break;
            }

            indexToLine.Add(CreateLabelLine(contentButtons[lineIndex], contentNames[i], i));
        }

        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(defaultButtonObject, OnDefaultButtonPressed, null);

        SetCurrentIndex(0);

        // AdjustHeight reads indexToLine[0], so Init needs at least one line to be created.
        AdjustHeight();
    }

    public void SetCurrentIndex(int index)
    {
        // An out-of-range index is ignored, and the previous selection and button label stay as
        // they were.
        if (index < 0 || indexToLine.Count <= index)
        {
            return;
        }

        currentIndex = index;
        SimpleButtonUtility.SetLabelText(defaultButtonObject, indexToLine[index].labelName);
    }

    void LabelLineCallback(string name, int indexId)
    {
        SetCurrentIndex(indexId);
        CloseContents();
    }

    LabelLine CreateLabelLine(GameObject parent, string groupName, int groupId)
    {
        var line = LabelLine.Create(parent, groupName, groupId, "Prefabs/SceneUI/SceneLanguageSelect/LanguageLabelLine.prefab");
        line.gameObject.name = groupName;
        line.SetLabelLineCallback(LabelLineCallback);

        return line;
    }

    void AdjustHeight()
    {
        var bgDiff = contentsFrame.height - contentsBg.height;
        var oldBgHeight = contentsBg.height;

        contentsBg.height = (int)(indexToLine[0].size.y * indexToLine.Count + (indexToLine[0].size.y / 2f));
        contentsFrame.height = contentsBg.height + bgDiff;

        // bgDiff is reused here as the change in background height. The arrow and title are
        // shifted by it, so growing from 100 to 140 raises both by 40.
        bgDiff = contentsBg.height - oldBgHeight;

        var pos = contentsArrow.transform.localPosition;
        pos.y += bgDiff;
        contentsArrow.transform.localPosition = pos;

        pos = contentsTitle.transform.localPosition;
        pos.y += bgDiff;
        contentsTitle.transform.localPosition = pos;
    }

    bool ToggleContentsOpen()
    {
        var active = !contentsTop.gameObject.activeSelf;
        contentsTop.gameObject.SetActive(active);

        return active;
    }

    void CloseContents()
    {
        contentsTop.gameObject.SetActive(false);
    }

    void OnDefaultButtonPressed(object param)
    {
        ToggleContentsOpen();
    }
}
