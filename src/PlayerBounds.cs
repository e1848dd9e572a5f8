/*
 * Clamps the object's x every frame to the camera's visible width, inset 0.5 on each side.
 */
using UnityEngine;

public class PlayerBounds : MonoBehaviour {

    private float minX,maxX;

    void Start()
    {
        Vector3 temp = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height));
        // Mirrors the right edge, so the view is taken as centred on x = 0.
        minX = -temp.x + 0.5f;
        maxX = temp.x - 0.5f;
    }

    // Update is called once per frame
    void Update () 
    {
        Vector3 temp = transform.position;
        if(temp.x > maxX)
        {
            temp.x = maxX;
        }
        if(temp.x < minX)
        {
            temp.x = minX;
        }
        transform.position = temp;

    }
}
