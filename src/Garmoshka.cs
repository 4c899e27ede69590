/*
 * Builds a high-score table of twenty filled rows and two blank rows by cloning template rows,
 * then fills it from the stored players table, with the local player's best score inserted at its
 * ranked place. Start spaces the clones vertically and destroys the templates. It waits a frame
 * before caching each row's child labels and only then sets loaded. UpdateRows runs then and again
 * on every update-list event, and does nothing until loaded is set.
 */
using UnityEngine;
using System;
using System.Collections;

public class Garmoshka : MonoBehaviour
{
    public Transform donorRow;
    public Transform donorRowEmpty;
    UITable table;
    Transform[] rows;
    UILabel[] numLabels;
    UILabel[] nameLabels;
    UILabel[] scoreLabels;
    UITexture[] ghostTextures;
    UICenterOnClick[] centerOnClick;

    public float offsetY = 120;
    int rowCount = 20;
    bool loaded = false;

    IEnumerator Start()
    {
        loaded = false;
        table = GetComponent<UITable>();

        // Two extra slots hold the blank rows; the label arrays share this length, but only the
        // first rowCount entries are filled.
        rows = new Transform[rowCount+2];
        numLabels = new UILabel[rows.Length];
        nameLabels = new UILabel[rows.Length];
        scoreLabels = new UILabel[rows.Length];
        centerOnClick = new UICenterOnClick[rows.Length];

        for (int i = 0; i < rowCount+2; i++)
        {
            if (i < rowCount)
            rows[i] = (Transform)Instantiate(donorRow);
            else
            rows[i] = (Transform)Instantiate(donorRowEmpty);

            rows[i].parent = donorRow.parent;
            rows[i].localScale = Vector3.one;
            // Each clone sits offsetY below the previous one, e.g. with 120 the third clone (i =
            // 2) is 240 below the template.
            rows[i].localPosition = donorRow.localPosition + new Vector3(0f, -offsetY, 0f) * i;
            rows[i].name = "Row" + (i + 1).ToString();
        }

        DestroyObject(donorRow.gameObject);
        DestroyObject(donorRowEmpty.gameObject);

        yield return null;

        for (int i = 0; i < rowCount; i++)
        {
            centerOnClick[i] = rows[i].GetComponent<UICenterOnClick>();

            numLabels[i] = rows[i].GetChild(0).GetComponent<UILabel>();
            nameLabels[i] = rows[i].GetChild(1).GetComponent<UILabel>();
            scoreLabels[i] = rows[i].GetChild(2).GetComponent<UILabel>();
        }

        yield return null;

        loaded = true;
        UpdateRows();
    }
	
    void OnEnable()
    {
        GameEventManager.updateList += UpdateRows;
    }

    void OnDisable()
    {
        GameEventManager.updateList -= UpdateRows;
    }

    void UpdateRows()
    {
        bool isInserted = false;

        if (loaded)
        {
            for (int i = 0; i < rowCount; i++)
            {
                rows[i].gameObject.SetActive(true);
                // The first row whose stored score is not above the player's best takes the
                // player, shown in yellow; isInserted stops any second insertion.
                if ((AppInfo.GetBestScore() >= Convert.ToInt32(Words.playersTable[i, 1])) && (!isInserted))
                {
                    numLabels[i].text = Words.color_yellow + (i + 1).ToString() + ".";
                    nameLabels[i].text = Words.color_yellow + AppInfo.GetName();
                    scoreLabels[i].text = Words.color_yellow + AppInfo.GetBestScore().ToString();
                    isInserted = true;
                }
                else
                {
                    // After the insertion each row shows the previous stored entry (i - 1),
                    // shifting the rest down one place so the last stored entry drops off.
                    if (isInserted)
                    {
                        numLabels[i].text = (i + 1).ToString() + ".";
                        nameLabels[i].text = Words.playersTable[i - 1, 0];
                        scoreLabels[i].text = Words.playersTable[i - 1, 1];
                    }
                    else
                    {
                        numLabels[i].text = (i + 1).ToString() + ".";
                        nameLabels[i].text = Words.playersTable[i, 0];
                        scoreLabels[i].text = Words.playersTable[i, 1];
                    }
                }
            }
        }
    }
}
