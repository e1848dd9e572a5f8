/*
 * Drops a random fruit prefab at a random x within this object's BoxCollider2D width, then
 * schedules the next drop after a random delay that shrinks as PlayerScore's score climbs.
 */
using UnityEngine;
using System.Collections;

public class FruitSpawner : MonoBehaviour {

    [SerializeField]
    private GameObject[] fruits;
    private BoxCollider2D col;
    private float x1, x2;
    private float minDelay=1.0f, maxDelay = 2.0f;
    private int valorbase = 10;

    /// <summary>
    /// Copied from PlayerScore.score every frame.
    /// </summary>
    private static int score;
    // Use this for initialization
    
    void Awake()
    {
        col = GetComponent<BoxCollider2D>();
    }

    void Start () 
    {
        StartCoroutine(SpawnFruit(1.0f));
	}
	
	// Update is called once per frame
	void Update () 
    {
        score = PlayerScore.score;
	}

    IEnumerator SpawnFruit(float time)
    {
        yield return new WaitForSeconds(time);
        
        x1 = transform.position.x - col.bounds.size.x / 2f;
        x2 = transform.position.x + col.bounds.size.x / 2f;
        Vector3 temp = transform.position;
        temp.x = Random.Range(x1,x2);

        Instantiate(fruits[Random.Range(0,fruits.Length)],temp,Quaternion.identity);
        StartCoroutine(SpawnFruit(Random.Range(minDelay,maxDelay)));

        // The next drop is already scheduled by this point, so faster delays start one drop later;
        // e.g. score 11 beats 10, the threshold becomes 31 and the delay range about 0.77–1.54 s.
        if(score > valorbase)
        {
            valorbase = score+20;
            minDelay = minDelay/1.3f;
            maxDelay = maxDelay/1.3f;
        }
    }

}
