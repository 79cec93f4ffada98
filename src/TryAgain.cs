using UnityEngine;
using UnityEngine.UI;

public class TryAgain : MonoBehaviour
{
    public GameObject tryAgain;
    public GameObject quit;
    public Button exit;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Space opens the retry menu at any time, not only after the game ends.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            TryUI();
        }
    }

    public void TryUI()
    {
        tryAgain.SetActive(true);
        quit.SetActive(true);
        // Exit is disabled while the retry choices are shown.
        exit.interactable = false;
    }
}
