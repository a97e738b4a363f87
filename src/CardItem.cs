/*
 * Card asset made from Unity's Create menu, holding display text and an image plus enums and
 * integers for its type, category, action and success or failure values.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New CardItem", menuName = "CardItem")]
public class CardItem : ScriptableObject
{
    /// <summary>
    /// The new keyword hides the inherited asset name, so this text can differ from the asset
    /// file's name.
    /// </summary>
    public new string name;
    public string description;
    public Sprite itemImage;
    public Type typeItem;
    public int valueItem;
    public Categorie categorieItem;
    public Action actionItem;
    public int valueSuccesItem;
    public int valueFailItem;
    public bool nonPerteVie;
    /// <summary>
    /// Set to 1 for newly created assets.
    /// </summary>
    public int nbPerteCristal=1;

    public enum Type
    {
        Gain,
        Perte,
        Zero,
        Move,
        Carte,
        Points,
    }

    public enum Categorie
    {
        rien,
        vie,
        hack,
        position,
        credits,
        reponse,
        indice,
        boss
    }
    public enum Action
    {
        activer,
        repondre,
        jeter,
        garder,
        quiz,
        get_ready
    }
}
