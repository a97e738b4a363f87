/*
 * Card asset made from Unity's Create menu that holds an action, a main category and value, what
 * is given and taken, separate outcomes and surprises for success and failure, and flags and
 * positions for get_ready and boss items.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New CardItemVar", menuName = "CardItemVar")]
public class CardItemVar : ScriptableObject
{
    /// <summary>
    /// The new keyword hides the inherited asset name, so this text can differ from the asset
    /// file's name.
    /// </summary>
    public new string name;
    public string description;
    public Sprite itemImage;
    public Action actionItem;
    public Categorie categorieItem;
    public int valueItem;
    public int valueSuccesItem;
    public int surpriseSuccessItem;

    public int valueFailItem;
    public int surpriseFailItem;
    public int pos_get_ready;
    public int pos_boss;
    public int nbDonne;
    public int nbPrend;
    /// <summary>
    /// nbCartes and nbPerteCristal start at 1 for newly created assets.
    /// </summary>
    public int nbCartes=1;
    public int nbPerteCristal=1;
    public bool item_get_ready;
    public bool item_boss;
    public bool acceptMarchand;
    public CategorieDonne categorieDonneItem;
    public CategoriePrend categoriePrendItem;
    public CategorieSuccess categorieSuccessItem;
    public SurpriseSuccess surpriseSuccess;
    public CategorieFail categorieFailItem;
    public SurpriseFail surpriseFail;

    public enum Action
    {
        immediat,
        condition,
        marchand,
    }

    public enum Categorie
    {
        rien,
        cristal,
        hack,
        credits,
        deplacement,
        indice,
        badrep,
        pointsdé,
        question
    }

    /// <summary>
    /// CategorieDonne and CategoriePrend repeat Categorie's first four members at the same
    /// positions, 0 to 3.
    /// </summary>
    public enum CategorieDonne
    {
        rien,
        cristal,
        hack,
        credits
    }

    public enum CategoriePrend
    {
        rien,
        cristal,
        hack,
        credits
    }
    /// <summary>
    /// The four outcome enums share the same six members, but Unity saves enum fields as integers,
    /// so reordering members changes what existing assets hold.
    /// </summary>
    public enum CategorieSuccess
    {
        rien,
        cristal,
        hack,
        credits,
        deplacement,
        carte,
    }
    public enum SurpriseSuccess
    {
        rien,
        cristal,
        hack,
        credits,
        deplacement,
        carte,
    }

    public enum CategorieFail
    {
        rien,
        cristal,
        hack,
        credits,
        deplacement,
        carte,
    }

    public enum SurpriseFail
    {
        rien,
        cristal,
        hack,
        credits,
        deplacement,
        carte,
    }
}
