using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads the assigned text asset once at start; Start throws if none is assigned.
/// </summary>
public class HighScore : MonoBehaviour
{
    public TextAsset highScore;
    string assetText;

    // Start is called before the first frame update
    void Start()
    {
        assetText = highScore.text;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
