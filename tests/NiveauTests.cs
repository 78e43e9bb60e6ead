/*
 * Runs the example level through Niveau: each test builds the level, feeds frames of held keys
 * through Image, and checks positions, flags and the loaded scene name. Niveau, GameObject.all,
 * Input and SceneManager all hold static state, so each test relies on the constructor rebuilding
 * it. Vector3 comparisons here use the stub's == with its 1e-5 tolerance, and the fields checked
 * are Niveau's static references.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Niveau;

// Chaque test monte le niveau de l'exemple et lui donne des images de touches
public class NiveauTests
{
	/// <summary>
	/// xUnit creates a new instance of the class for each test, so every test starts from a freshly
	/// built level.
	/// </summary>
	public NiveauTests() { Construire(); }

	static Vector3 Position => Joueur.transform.position;

	static void Images(string touches, int n = 1)
	{
		for (int i = 0; i < n; i++) Image(touches);
	}

	[Fact]
	public void CourtTourneSauteEtRetombe()
	{
		Images("right", 2);
		Assert.True(Position.x > -2.5f && Joueur.transform.localScale.x == -1);
		Images("left", 2);
		Assert.True(Position.x < -2.4f && Joueur.transform.localScale.x == 1);
		Images("space");
		Assert.True(Position.y > 0 && !Joueur.Grounded);
		// En l'air : plus lent, pas de second saut
		Images("right");
		float vitesse = Joueur.rgbd2.velocity.y;
		Assert.True(Joueur.rgbd2.velocity.x < 2);
		Images("space");
		Assert.True(Joueur.rgbd2.velocity.y < vitesse);
		// Twelve frames of 0.1 s give the player time to land; y == 0 holds because Simulate puts
		// a landing body's bottom on the ground's top at -0.5.
		Images("", 12);
		Assert.True(Position.y == 0 && Joueur.Grounded);
		// Ce qui n'est pas le sol laisse sauter, mais n'y remet pas
		GameObject.all[0].tag = "Mur";
		Images("");
		Assert.True(Joueur.Grounded);
		Images("space", 14);
		Assert.False(Joueur.Grounded);
	}

	[Fact]
	public void LaCameraSuitLeJoueur()
	{
		Images("right", 3);
		Images("");
		Assert.True(Camera.position == Position + new Vector3(0, 0, -10));
	}

	[Fact]
	public void LeFeuSAllumeAvecEPres()
	{
		Images("e");
		Images("right", 7);
		Assert.True(Feu.Texte.activeSelf && !Feu.Fire.isPlaying);
		Images("e");
		Assert.True(Feu.Fire.isPlaying && !Feu.Texte.activeSelf && !Feu.Check.activeSelf && Feu.Ghost.transform.position == Feu.transform.position);
		Images("left", 5);
		Assert.False(Feu.Texte.activeSelf);
	}

	[Fact]
	public void AssezDeCoupsRenvoientAuFeu()
	{
		Images("right", 7);
		Images("e");
		Images("right", 5);
		Vector3 avant = Position;
		Images("coup");
		Assert.True(Vie.health == 75 && Position == avant);
		Images("coup", 3);
		Assert.True(Position == Feu.transform.position && Vie.health == 100);
	}

	[Fact]
	public void LeTeleporteurRenvoieAGauche()
	{
		while (Position.x <= 3) Images("right");
		Images("");
		Assert.True(Position == new Vector3(-3, 0, 0));
	}

	[Fact]
	public void LePiegeNePrendQueLeJoueur()
	{
		Images("right", 23);
		Assert.Equal("Perdu", SceneManager.loadedScene);
		Construire();
		Joueur.gameObject.tag = "Untagged";
		Images("right", 23);
		// Construire reset loadedScene to null, so a null here means the untagged player did not
		// trigger the trap's scene change.
		Assert.Null(SceneManager.loadedScene);
	}

	[Fact]
	public void OnTraverseLaPlateformeAvecS()
	{
		Images("right", 15);
		Images("space");
		Images("", 10);
		// The expected 1.6 is the platform's top at 1.1 plus half the player's height of 1.
		Assert.Equal(1.6f, Position.y, 3);
		Images("s");
		Images("", 6);
		// Back on the ground, the player's centre is at 0 again, since the ground's top is at
		// -0.5.
		Assert.True(Plateforme.rotationalOffset == 180 && Position.y == 0);
		Images("space");
		Assert.Equal(0, Plateforme.rotationalOffset);
	}

	[Fact]
	public void LEnnemiVaDUnPointALAutre()
	{
		Images("", 11);
		Assert.True(Ennemi.position == new Vector3(0, 5, 0));
		Images("", 11);
		Assert.True(Ennemi.position == new Vector3(-2, 5, 0));
	}

	[Fact]
	public void LaPatrouilleFaitDemiTourAuBord()
	{
		Images("", 2);
		Assert.Equal(-180, Patrouille.eulerAngles.y);
		Images("", 3);
		Assert.Equal(1.9f, Patrouille.position.x, 3);
	}

	[Fact]
	public void LeMenuLanceEtQuitte()
	{
		Images("clic");
		Assert.Equal("Niveau", SceneManager.loadedScene);
		Images("quitter");
		Assert.True(Application.isQuitting);
	}
}
