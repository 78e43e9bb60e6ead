using UnityEngine;

public class Patrol : MonoBehaviour
{
    /// <summary>
    /// Starts true, so the entity is taken to face right at start.
    /// </summary>
    private bool movingRight = true;

    // On va mettre la vitesse
    public float speed;

    // Pour la distance du sol
    public float distance;

    // Pour le point du terrain avec lequel on veut travailler
    public Transform groundDetection;

    void Start()
    {
    }

    void Update()
    {
        // Pour faire avancer l'entity
        transform.Translate(Vector2.right * speed * Time.deltaTime);

        // Les info que peut prendre le Raycast avec sa distance, sa position et l'orientation du Raycast
        RaycastHit2D groundInfo = Physics2D.Raycast(groundDetection.position, Vector2.down, distance);

        // Si on ne détecte rien sur le côté et que l'on se déplace à droite
        if (groundInfo.collider == false)
        {
            // No ground under groundDetection within distance means an edge, so the entity turns;
            // Translate uses local right, so the y rotation reverses its movement.
            if (movingRight == true)
            {
                transform.eulerAngles = new Vector3(0f, -180f, 0f);
                movingRight = false;
            }

            // Si on ne détecte rien sur le côté et que l'on se déplace à gauche
            else
            {
                transform.eulerAngles = new Vector3(0f, 0f, 0f);
                movingRight = true;
            }
        }
    }
}
