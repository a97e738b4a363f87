/*
 * Serializable holder for an array of CardItemVar item cards.
 */
using UnityEngine;

[System.Serializable]
public class ItemData
{
    public CardItemVar[] cardsItem;
}
