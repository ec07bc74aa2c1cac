/*
 * While enabled, spawns a random spark prefab under this object every half second, shifted
 * sideways by a random whole number from -12 to 12.
 */
using UnityEngine;

public class GenerateSpark : MonoBehaviour
{
    public GameObject[] sparks;

    private void OnEnable() => InvokeRepeating(nameof(Spawn), 0f, 0.5f);
    private void OnDisable() => CancelInvoke(nameof(Spawn));

    private void Spawn()
    {
        int index = Random.Range(0, sparks.Length);

        GameObject spark = Instantiate(sparks[index], transform);
        spark.transform.position += Vector3.left * Random.Range(-12, 13);
    }
}
