/*
 * Spawns a copy of a given Rigidbody2D at a random height on the left or right edge and pushes it
 * across until it passes the opposite edge, where it is destroyed. Spawn is a coroutine that
 * applies force once per frame, and each running call drives one character.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour
{
    public float minTimeBetweenSpawns;
    public float maxTimeBetweenSpawns;


    public float leftSpawnPosX = -10f;
    public float rightSpawnPosX = 10f;
    public float minSpawnPosY = -3f;
    public float maxSpawnPosY = 3f;

    public float minSpeed = 110f;
    public float maxSpeed = 200f;

    /// <summary>
    /// Various characters that may scroll across the screen.
    /// </summary>
    /// <param name="character"></param>
    /// <returns></returns>
    public IEnumerator Spawn(Rigidbody2D character)
    {
        // The integer Random.Range excludes 2, which gives 0 or 1 with equal odds, and a
        // left-facing character starts at rightSpawnPosX.
        bool facingLeft = Random.Range(0, 2) == 0;

        var posX = facingLeft ? rightSpawnPosX : leftSpawnPosX;
        var posY = Random.Range(minSpawnPosY, maxSpawnPosY);

        Vector3 spawnPos = new Vector3(posX, posY, -2);

        Rigidbody2D newCharacter = Instantiate(character, spawnPos, Quaternion.identity) as Rigidbody2D;
        if (facingLeft == true)
        {
            Vector3 newScale = newCharacter.transform.localScale;
            newScale.x *= -1;
            newCharacter.transform.localScale = newScale;
        }

        var speed = Random.Range(minSpeed, maxSpeed);
        speed *= facingLeft ? -1 : 1;
        var rise = Random.Range(-10, 30);
        newCharacter.gameObject.SetActive(true);
        // Destroy takes effect after the frame, and a destroyed Unity object then compares equal
        // to null, so the loop ends on the next frame.
        while (newCharacter != null)
        {

            // Force is added every frame, so the character keeps speeding up, and rise is an
            // integer from -10 to 29.
            newCharacter.AddForce(new Vector2(speed, rise));

            if (facingLeft == true)
            {
                if (newCharacter.transform.position.x < leftSpawnPosX)
                {
                    //remove characters that have scrolled off the left side of the screen.
                    Destroy(newCharacter.gameObject);
                }

            }
            else if (newCharacter.transform.position.x > rightSpawnPosX)
            {
                //remove characters that have scrolled off the right side of the screen.
                Destroy(newCharacter.gameObject);
            }

            yield return null;
        }
    }
}
