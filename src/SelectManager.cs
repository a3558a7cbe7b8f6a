/*
 * Shows one entry of items at a time in a wrap-around carousel and swaps between the selection
 * screen and the game screen. Awake sets Instance and maxIndex and shows the first entry; Start
 * then opens the selection screen.
 */
using UnityEngine;

public class SelectManager : MonoBehaviour {
    public static SelectManager Instance;

    public GameObject selectContainer;
    public GameObject gameContainer;

    public GameObject[] items;

    int levelIndex;
    int maxIndex;
    int prevIndex;

    void Awake()
    {
        Instance = this;
        // With an empty array maxIndex is -1.
        maxIndex = items.Length - 1;
        if(items.Length > 0)
        {
            items[0].SetActive(true);
        }
        
    }

    // Use this for initialization
    void Start ()
    {
        
        ShowSelect();
    }
	
	// Update is called once per frame
	void Update ()
    {
        
    }

    public void SwitchLeft()
    {
        prevIndex = levelIndex;
        // Wraps from the first entry to the last: with three entries, index 0 becomes 2.
        if (levelIndex == 0)
        {
            levelIndex = maxIndex;
        }
        else
        {
            levelIndex--;
        }

        // The new entry is shown before the previous one is hidden.
        items[levelIndex].SetActive(true);
        items[prevIndex].SetActive(false);
    }

    public void SwitchRight()
    {
        prevIndex = levelIndex;
        items[levelIndex].SetActive(false);
        if (levelIndex == maxIndex)
        {
            levelIndex = 0;
        }
        else
        {
            levelIndex++;
        }

        items[levelIndex].SetActive(true);
        items[prevIndex].SetActive(false);
    }

    public void ShowSelect()
    {
        selectContainer.SetActive(true);
        gameContainer.SetActive(false);
    }

    public void CloseSelect()
    {
        selectContainer.SetActive(false);
        gameContainer.SetActive(true);
    }
}
