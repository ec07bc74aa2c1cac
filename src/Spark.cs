using UnityEngine;

public class Spark : MonoBehaviour
{
    private float ground;
    private Vector3 velocity;
    public float gravity = -9.8f;

    // Start is called before the first frame update
    void Start()
    {
        // One unit below the bottom edge of the screen.
        ground = Camera.main.ScreenToWorldPoint(Vector3.zero).y - 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Speed grows by gravity each second, so sparks accelerate as they fall.
        velocity.y += gravity * Time.deltaTime;
        transform.position += velocity * Time.deltaTime;

        // Removed 5 units above ground, or at once when the game stops.
        if (transform.position.y < ground + 5 || !FindObjectOfType<GameManager>().IsRunning())
        {
            Destroy(this.gameObject);
        }
    }


}
