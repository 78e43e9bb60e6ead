using UnityEngine;

public class CheckPoint : MonoBehaviour
{
	// On cherche le Ghost pour mettre le feu à l'endroit où le joueur est
	public GameObject Ghost;

	// Pour savoir si le joueur est pres
	public bool IsOnCamp = false;

    // Pour les animations du feu
    public ParticleSystem Fire;

    // Pour le texte du feu
    public GameObject Texte;
    public GameObject Check;

	void Start()
	{

    }


	void Update()
	{
		// On vérifie du sol jusqu'au joueur
		Debug.DrawRay(transform.position, transform.TransformDirection(Vector2.up) * 4f, Color.red);

		// Pour savoir si l'on se trouve proche du feu
		if (Physics2D.Raycast(transform.position, transform.TransformDirection(Vector2.up), 4f))
		{
            // Any collider hit within 4 units above sets the flag, not only the player.
            IsOnCamp = true;

            Texte.SetActive(true);
		} else
		{
			IsOnCamp = false;
            Texte.SetActive(false);
        }
        // Si le joueur est proche et appuie sur "E", le feu est allumé
        if (IsOnCamp && Input.GetKeyDown("e"))
        {
            // Moving Ghost here makes this the respawn point; the prompt and Check are hidden and
            // the fire plays.
            Ghost.transform.position = transform.position;
            Check.SetActive(false);
            Texte.SetActive(false);
            Fire.Play();
        }

    }
}
