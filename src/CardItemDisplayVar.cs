/*
 * On Start, copies the assigned CardItemVar's own name field, description and sprite into the text
 * and image components.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CardItemDisplayVar : MonoBehaviour
{
    public CardItemVar cardItem;
    public TextMeshProUGUI nameText;
    public TextMeshProUGUI descriptionText;
    public Image artworkItem;

    void Start()
    {
        nameText.text = cardItem.name;
        descriptionText.text = cardItem.description;
        artworkItem.sprite = cardItem.itemImage;
    }
}
