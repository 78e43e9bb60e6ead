using UnityEngine;


public class CameraSuivre : MonoBehaviour
{
    //Variable pour rier la camera au programme
    public Transform followTransform;

    /// <summary>
    /// Only x and y follow the target; the camera keeps its own z depth.
    /// </summary>
    private void FixedUpdate()
    {
        //Permet de lier le movement de la camera à l'entity
        transform.position = new Vector3(followTransform.position.x, followTransform.position.y, transform.position.z);
    }
}
