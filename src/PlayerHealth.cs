using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // On saute par le teleporter
        if(transform.position.x > 3)
        {
            // Past x = 3 the object jumps to x = -3, with y and z reset to 0.
            transform.position = new Vector3(-3f,0.0f,0.0f);
        }
    }
}
