/*
 * Spawns a copy of the wave template every waveInterval seconds. Every difficultyInterval seconds
 * it shortens that interval by 12 percent while the interval is above the minimum.
 */
using UnityEngine;

public class WaveGenerator : MonoBehaviour
{
    public GameObject wave;
    float waveTimer;
    float timer;
    public float waveInterval = 2.75f;
    public float difficultyInterval = 10f;
    public float minWaveInterval = 1.75f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        waveTimer += Time.deltaTime;

        if(waveTimer >= waveInterval)
        {
            GoWaveGo();
            waveTimer = 0;
        }
        if(timer >= difficultyInterval)
        {
            // The check comes before the shrink, so the interval can end below the minimum: 2.75,
            // 2.42, 2.13, 1.87, then 1.65.
            if(waveInterval > minWaveInterval)
            {
                waveInterval *= 0.88f;
            }
            timer = 0;
        }
    }

    void GoWaveGo()
    {
        GameObject waveClone = Instantiate(wave);
        waveClone.tag = "Wave";
        waveClone.SetActive(true);
    }
}
