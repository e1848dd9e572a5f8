using UnityEngine;

public class Collector : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}

    /// <summary>
    /// Deactivates bombs and fruit that reach this trigger; other tags pass through.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target)
    {
        if((target.tag == "Bomb") || (target.tag == "Fruit"))
        {
            target.gameObject.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
