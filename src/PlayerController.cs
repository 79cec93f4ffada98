/*
 * Pushes the parent Rigidbody from the input axes each physics step and sets the child Animator's
 * Walking flag while any WASD or arrow key is held.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    public float speed;
    public Rigidbody rb;
    float maxSpeed;
    public bool walking;
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponentInParent<Rigidbody>();
        anim = GetComponentInChildren<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) ||
           Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow))
        {
            anim.SetBool("Walking", true);
        }
        else
        {
            anim.SetBool("Walking", false);
        }
    }
    private void FixedUpdate()
    {
        // The horizontal axis is negated, so pressing right pushes toward negative x.
        float moveHorizontal = -Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");
        Vector2 movement = new Vector2(moveHorizontal, moveVertical);
        movement *= speed * Time.deltaTime;
        // Speed is applied twice, so the force grows with its square: speed 10 with a 0.02 step
        // gives a force of 2 per unit of input.
        rb.AddForce(movement * speed);
    }

}
