using UnityEngine;
using UnityEngine.SceneManagement;

public class TakeDamage : MonoBehaviour
{
    // Pour la scène où le joueur a perdu
    public string scene;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // SI le joueur perd
        if(collision.gameObject.tag == "Player")
        {
            // Only objects tagged Player load the scene; the collider must be a trigger.
            SceneManager.LoadScene(scene);
        }
    }
}
