using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    // Pour le bouton du menu et pour l'écran de fin
    public string Scene;

    // SI on clique
    public void OnClic()
    {
        // Scene must be the name or path of a scene included in the build.
        SceneManager.LoadScene(Scene);
    }

    // Pour quitter le jeu
    public void ByeBye()
    {
        Application.Quit();
    }
}
