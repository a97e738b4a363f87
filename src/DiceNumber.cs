using UnityEngine;

/// <summary>
/// Runs every frame so the labels override the rotation the die imposes.
/// </summary>
public class DiceNumber : MonoBehaviour 
{
    // Update is called once per frame
    void Update()
    {
        //Permet de figé les nombres présent sur les 6 faces du dé pour éviter de les voir la tourner lors de l'animation 
        transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
        
    }
}
