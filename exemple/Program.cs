// Joue le moteur et la scène : monte le niveau, puis une image par ligne lue.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Builds the level once; each input line after that is one frame, and the state line printed after
// it shows the result of that frame.
Niveau.Construire();
string ligne;
// The loop ends at the end of input or as soon as something sets Application.isQuitting during a
// frame.
while (!Application.isQuitting && (ligne = Console.ReadLine()) != null)
{
	Niveau.Image(ligne);
	Console.WriteLine(Niveau.Etat());
}

public static class Niveau
{
	public static Movement Joueur;
	public static HealthScript Vie;
	public static CheckPoint Feu;
	public static PlatformEffector2D Plateforme;
	public static Transform Camera, Ennemi, Patrouille;
	static ChangeScene Jouer, Quitter;

	/// <summary>
	/// Positions are world coordinates with z = 0; an object gets a box collider only when its
	/// width is positive.
	/// </summary>
	static GameObject Objet(float x, float y, float largeur = 0, float hauteur = 0, string tag = "Untagged")
	{
		GameObject g = new GameObject { tag = tag };
		g.transform.position = new(x, y, 0);
		// Objects built without a width, such as Objet(x, y), are bare points; Physics2D never
		// sees them, because it only gathers objects that have a Collider2D.
		if (largeur > 0) g.AddComponent<Collider2D>().size = new(largeur, hauteur);
		return g;
	}

	// Le niveau comme la scène le monte, puis Start à chaque objet
	public static void Construire()
	{
		// Emptying the global list first lets Construire be called again, as the tests do;
		// otherwise the old level's objects would keep getting messages and colliding.
		GameObject.all.Clear();
		// After this call no key is held, so on the first Image GetKeyDown compares against an
		// empty previous set.
		Input.SetKeys();
		SceneManager.loadedScene = null;
		Application.isQuitting = false;
		// Every Image advances by this fixed 0.1 s, which is also the step given to
		// Physics2D.Simulate.
		Time.deltaTime = 0.1f;
		// The ground is 20 wide and 1 high, centred at y = -1, so its top is at -0.5; a player 1
		// high resting on it has its centre at y = 0.
		Objet(0, -1, 20, 1, "Ground");
		Joueur = Objet(-2.5f, 0, 1, 1, "Player").AddComponent<Movement>();
		Joueur.rgbd2 = Joueur.gameObject.AddComponent<Rigidbody2D>();
		Joueur.speed = 2;
		Joueur.JumpForce = 7;
		Vie = Joueur.gameObject.AddComponent<HealthScript>();
		Vie.maxHealth = 100;
		Vie.CampFire = Objet(-2.5f, 0);
		Joueur.gameObject.AddComponent<PlayerHealth>();
		Camera = Objet(0, 0).AddComponent<CameraSuivre>().transform;
		Camera.position = new(0, 0, -10);
		Camera.GetComponent<CameraSuivre>().followTransform = Joueur.transform;
		Feu = Objet(-1, 0).AddComponent<CheckPoint>();
		// The checkpoint's ghost is the same bare object as the health script's CampFire, so both
		// scripts share one point, which starts at the player's spawn.
		Feu.Ghost = Vie.CampFire;
		Feu.Fire = Feu.gameObject.AddComponent<ParticleSystem>();
		Feu.Texte = new GameObject();
		Feu.Texte.SetActive(false);
		Feu.Check = new GameObject();
		TakeDamage piege = Objet(2.5f, 0, 0.5f, 1).AddComponent<TakeDamage>();
		piege.scene = "Perdu";
		// As a trigger it never stops the player in Simulate; an overlap instead sends
		// OnTriggerEnter2D to the trap's object.
		piege.GetComponent<Collider2D>().isTrigger = true;
		// The platform's top is at 1 + 0.2 / 2 = 1.1, so a player standing on it has its centre at
		// 1.6; Simulate only holds a body here when it falls from above and rotationalOffset is 0.
		Plateforme = Objet(0.5f, 1, 1.5f, 0.2f, "Ground").AddComponent<PlatformEffector2D>();
		Plateforme.gameObject.AddComponent<PassablePlateform>();
		MoveEnemy vol = Objet(-2, 5).AddComponent<MoveEnemy>();
		vol.speed = 2;
		// The flying enemy's two waypoints lie 2 units apart at the same height as its start.
		vol.target = new[] { Objet(-2, 5).transform, Objet(0, 5).transform };
		vol.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
		Ennemi = vol.transform;
		// Le rebord qui finit, la patrouille et son point de détection devant elle
		Objet(2, 3, 1.5f, 0.2f);
		Patrol ronde = Objet(2, 3.6f).AddComponent<Patrol>();
		// The chained assignment sets both speed and distance to 1.
		ronde.speed = ronde.distance = 1;
		ronde.groundDetection = Objet(0.6f, 0).transform;
		// Once the parent is set, the 0.6 offset is local: position gives the patrol's position
		// plus the offset turned by the patrol's y angle, so at 180° the point sits at x - 0.6, in
		// front of the patrol's new heading.
		ronde.groundDetection.parent = Patrouille = ronde.transform;
		Jouer = new GameObject().AddComponent<ChangeScene>();
		Jouer.Scene = "Niveau";
		Quitter = new GameObject().AddComponent<ChangeScene>();
		// Start is sent only after every object and reference above exists, and objects receive it
		// in the order they were created.
		Envoyer("Start");
	}

	static void Envoyer(string message)
	{
		// The list is walked in creation order, so scripts on earlier objects run their Update
		// before scripts on later ones.
		foreach (GameObject g in GameObject.all) g.SendMessage(message);
	}

	// Une image : les mots de la ligne sont les touches tenues
	public static void Image(string ligne)
	{
		// Runs of spaces produce no empty words, and an empty line means no key is held.
		string[] mots = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The keys are set before any script runs, so GetKeyDown and GetKeyUp during this frame
		// compare them with the previous frame's keys.
		Input.SetKeys(mots);
		if (mots.Contains("clic")) Jouer.OnClic();
		if (mots.Contains("quitter")) Quitter.ByeBye();
		if (mots.Contains("coup")) Vie.TakeDamagePlayer(25);
		// The order in each frame is menu actions and damage, then Update, then FixedUpdate, then
		// one physics step.
		Envoyer("Update");
		Envoyer("FixedUpdate");
		Physics2D.Simulate(Time.deltaTime);
	}

	/// <summary>
	/// Prints at most two decimals, so -2.5 appears as -2.5 and 0 appears as 0.
	/// </summary>
	static string P(Component c) => $"({c.transform.position.x:0.##} {c.transform.position.y:0.##})";

	public static string Etat() =>
		$"joueur {P(Joueur)} regard {Joueur.transform.localScale.x} sol {Joueur.Grounded} vie {Vie.health} | camera {P(Camera)}"
		+ $" | feu: texte {Feu.Texte.activeSelf} allumé {Feu.Fire.isPlaying} fantome {P(Feu.Ghost.transform)}"
		+ $" | ennemis {P(Ennemi)} {P(Patrouille)} | plateforme {Plateforme.rotationalOffset} | scene {SceneManager.loadedScene}";
}
