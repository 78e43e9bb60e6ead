using UnityEngine;

public class Movement : MonoBehaviour
{
	// Valeur pour la vitesse
	public float speed;

	// Mettre le rigibody pour les mouvmeents
	public Rigidbody2D rgbd2;

    // Valeur pour le saut
 	public bool Grounded = true;
	public float JumpForce;

    // Pour ralentir/accelerer le joueur;
    public float SpeedSave;
    private void Start()
	{
        SpeedSave = speed;
    }
    void Update()
	{
		// Recuperer les input
		float axis = Input.GetAxis("Horizontal");

		// Récupérer la vitesse du rigidbody
		Vector2 vel = rgbd2.velocity;

		// Appliquer la vitesse sur l'axe des x
		vel.x = axis * speed;
		rgbd2.velocity = vel;

		// On tourne le personnage pour qu'il regarde autour
		Vector3 theScale = transform.localScale;


		// With no input the scale is kept, so the player keeps facing its last direction; moving
		// right gives -1.
		if (Input.GetAxis("Horizontal") > 0)
		{
			theScale.x = -1;
		}
		if (Input.GetAxis("Horizontal") < 0)
		{
			theScale.x = 1;
		}
		transform.localScale = theScale;

		// Si le joueur est au sol
		if (Grounded == true) {

			// Si on appuie sur espace 
			if (Input.GetKeyDown(KeyCode.Space)) {

				// Ajouter jumpforce à la vitesse
				vel.y += JumpForce;
                Grounded = false;
                // In the air the speed is divided by 1.7, so 2 becomes about 1.18; landing
                // multiplies it back.
                speed = speed / 1.7f;
			} else
            // On remet la vitesse normal
            speed = SpeedSave;

			// Assigner la vel a rgbd2.velocity
			rgbd2.velocity = vel;
		}

	}
	void OnCollisionEnter2D(Collision2D collision)
	{
        if (collision.gameObject.tag == "Ground")
        {
            Grounded = true;
            if (speed < SpeedSave)
            {
                speed = speed * 1.7f;
            }
        }
        
	}
}
