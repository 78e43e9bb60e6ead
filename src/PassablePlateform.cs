using UnityEngine;

public class PassablePlateform : MonoBehaviour
{
    // Le platform effector
    private PlatformEffector2D effector;

    public float WaitTime;

    // Start is called before the first frame update
    void Start()
    {
        effector = GetComponent<PlatformEffector2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Si on lâche la touche "S"
        if (Input.GetKeyUp("s"))
        {
            WaitTime = 0.1f;
        }

        // Si on appuie sur la touche "S"
        if (Input.GetKey("s"))
        {
            // Holding S for 0.1 s flips the effector 180 degrees so the player drops through;
            // releasing S restarts the delay.
            if (WaitTime <=0)
            {
                effector.rotationalOffset = 180f;
                WaitTime = 0.1f;
            } else
            {
                WaitTime -= Time.deltaTime;
            }

        }

        // Si on appuie sur espace
        if (Input.GetKey(KeyCode.Space))
        {
            // Space turns the effector back so the platform is one-way from below again.
            effector.rotationalOffset = 0f;
        }
    }
}
