/*
 * Moves the player left and right with the arrow keys within limits taken from the screen, drives
 * the walk animation, and ends the game through the GameManager on touching a Spark-tagged
 * collider.
 */
using UnityEngine;

public class Knight : MonoBehaviour
{
    private Vector3 boundary;
    private bool isMoving = false;
    public Animator animator;
    public SpriteRenderer spriteRenderer;
    public AudioSource sparkSound;
    private void OnEnable()
    {
        Vector3 position = transform.position;
        position.x = 0f;
        transform.position = position;
    }

    private void Start()
    {
        // Bottom-left screen corner in world space; its x is the left edge, and its negation is
        // the right limit, so -9 gives a range of -6 to 9.
        boundary = Camera.main.ScreenToWorldPoint(Vector3.zero);
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.RightArrow) && this.transform.position.x < (boundary.x * -1))
        {
            // Fixed 0.2 units per frame, not scaled by frame time.
            this.transform.position += Vector3.right / 5;
            spriteRenderer.flipX = false;
            if (!isMoving)
            {
                isMoving = true;
                animator.SetBool("isMoving", isMoving);

            }
        }
        if (Input.GetKey(KeyCode.LeftArrow) && this.transform.position.x > (boundary.x + 3))
        {
            this.transform.position += Vector3.left / 5;
            spriteRenderer.flipX = true;
            if (!isMoving)
            {
                isMoving = true;
                animator.SetBool("isMoving",isMoving);
            }
        }
        // Clears the animation flag only when neither arrow is held.
        if (!Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow))
        {
            isMoving = false;
            animator.SetBool("isMoving", isMoving);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Spark"))
        {
            sparkSound.Play();
            FindObjectOfType<GameManager>().GameOver();
        }
    }
}
