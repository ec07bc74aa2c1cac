/*
 * Runs a start/stop cycle: the game begins paused, pressing S starts a round that enables the
 * player and spawner and adds one point per second, and GameOver pauses time and disables them
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public Knight player;
    public GenerateSpark generator;
    private bool running;
    public Text instructions;
    private int score;
    public Text scoreText;

    private void Awake() => Stop();

    private void IncrementScore()
    {
        score += 1;
        scoreText.text = "Score: " + score.ToString();
    }

    private void Update()
    {
        if((Input.GetKeyDown(KeyCode.S)) && (!running)){
            Begin();
        }
    }

    private void Begin()
    {
        instructions.enabled = false;
        score = 0;
        scoreText.text = "Score: " + score.ToString();
        // Invoke timing uses scaled time, so scoring halts while timeScale is zero.
        InvokeRepeating("IncrementScore", 1.0f, 1.0f);

        running = true;

        Time.timeScale = 1f;
        player.enabled = true;
        generator.enabled = true;
    }

    private void Stop()
    { 
        instructions.enabled = true;

        running = false;

        Time.timeScale = 0f;
        player.enabled = false;
        generator.enabled = false;

        CancelInvoke("IncrementScore");
    }

    public void GameOver() => Stop();
    public bool IsRunning() => running;
}
