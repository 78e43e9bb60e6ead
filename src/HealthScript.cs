using UnityEngine;


public class HealthScript : MonoBehaviour
{
	// Attributes
	public float maxHealth;
	public float health;

    public float Deadhealth;

    public GameObject CampFire;

	public void Start()
	{
		// On prend le maximum comme la vie
		health = maxHealth;
	}

	public void TakeDamagePlayer(float damage)
	{
		// De point de vie on enlève les dégâts reçus
		health -= damage;
	}

    public void Update()
    {
        // At or below Deadhealth, the object returns to CampFire and health refills to maxHealth.
        if (health <= Deadhealth)
        {
			transform.position = CampFire.transform.position;
			health = maxHealth;
        }
    }
}
