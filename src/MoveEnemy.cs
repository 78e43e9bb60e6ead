using UnityEngine;

public class MoveEnemy : MonoBehaviour
{
    // Pour le mouvement
    public Transform[] target;
    public float speed;
    private int targetIndex = 0;

    /// <summary>
    /// Targets are visited in order and wrap to index 0, so three targets give 0, 1, 2, 0; target
    /// needs at least one entry.
    /// </summary>
    private void Update()
    {
        // On bouge tant que l'on n'est pas à la position
        if (transform.position != target[targetIndex].position)
        {
            // En déplaçant le personnage via le rigidbody en utilisant la fonction MovePosition
            Vector3 newPos = Vector3.MoveTowards(transform.position, target[targetIndex].position, speed * Time.deltaTime);
            GetComponent<Rigidbody2D>().MovePosition(newPos);
        }
        else
        {
            // On va à la cible suivante
            targetIndex = (targetIndex + 1) % target.Length;
        }
    }
}
