/*
 * Moves the object at one unit per second in a direction re-rolled to a random angle every two
 * seconds, and flips that direction whenever the object is three or more units from the origin.
 */
using UnityEngine;

public class CircularMovement : MonoBehaviour
{
    float timer;
    Vector2 direction;

    // Start is called before the first frame update
    void Start()
    {
        direction = new Vector2(1, 0);
    }

    public Vector2 Vector2FromAngle(float angle)
    {
        // Converts degrees to radians so Cos and Sin give a unit vector; 90 yields about (0, 1).
        angle *= Mathf.Deg2Rad;
        return new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= 2)
        {
            float randomAngle = Random.Range(0.0f, 360.0f);
            direction = Vector2FromAngle(randomAngle);
            timer = 0.0f;
        }

        if (Vector2.Distance(transform.position, Vector2.zero) >= 3.0f)
        {
            direction *= -1;
        }

        transform.Translate(direction * Time.deltaTime);

    }
}
