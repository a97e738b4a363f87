/*
 * Scrolling moves this object between two depth limits and fades the ship description with it.
 * Awake finds the Mouse hint object and copies the starting colors of the description background,
 * the description text and the ship name. Each scroll frame changes those copies and writes them
 * back, and the first scroll in either direction hides the hint for good.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MouseWheelController : MonoBehaviour
{
    private GameObject mouseWheel;
    public TextMeshProUGUI descriptionText;
    private Color descriptionTextColor;
    public Image fondDescription;
    private Color fondDescriptionColor;
    public TextMeshProUGUI nameShipText;
    public Color32 nameShipColor;
    private bool alreadyMove = false;


    private void Awake()
    {
        mouseWheel = GameObject.Find("Mouse");
        fondDescriptionColor = new Color(fondDescription.color.r, fondDescription.color.g, fondDescription.color.b, fondDescription.color.a);
        descriptionTextColor = new Color(descriptionText.color.r, descriptionText.color.g, descriptionText.color.b, descriptionText.color.a);
        // A Color32 copy keeps the name alpha in 0 to 255 byte steps, unlike the float alphas
        // above.
        nameShipColor = new Color32(nameShipText.faceColor.r, nameShipText.faceColor.g, nameShipText.faceColor.b, nameShipText.faceColor.a);

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("Mouse ScrollWheel") > 0f)
        {
            if (!alreadyMove)
            {
                mouseWheel.SetActive(false);
                alreadyMove = true;
            }
            // The limit is checked before moving, so one step can overshoot it by up to 0.2. From
            // -9.91, seven forward steps reach about -8.51.
            if (this.transform.position.z < -8.51f)
            {
                this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y - 0.05f, this.transform.position.z + 0.2f);
                // The float alphas are not clamped here, so extra steps can push them past 0 or 1.
                fondDescriptionColor.a -= 0.2f;
                fondDescription.color = fondDescriptionColor;
                descriptionTextColor.a -= 0.2f;
                descriptionText.color = descriptionTextColor;
                // Byte arithmetic would wrap around, for example 20 - 31 giving 245, so values
                // under 31 snap to 0 instead.
                if (nameShipColor.a < 31) { nameShipColor.a = 0; } else { nameShipColor.a -= 31; }
                nameShipText.faceColor = nameShipColor;
            }
        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0f)
        {
            if (!alreadyMove)
            {
                mouseWheel.SetActive(false);
                alreadyMove = true;
            }
            // Scrolling back reverses every change: the object moves up and toward the far limit
            // while the text fades back in.
            if (this.transform.position.z > -9.91f)
            {
                this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 0.05f, this.transform.position.z - 0.2f);
                fondDescriptionColor.a += 0.2f;
                fondDescription.color = fondDescriptionColor;
                descriptionTextColor.a += 0.2f;
                descriptionText.color = descriptionTextColor;
                // Same guard upward: values above 224 snap to 255 so adding 31 cannot wrap past
                // the byte range.
                if (nameShipColor.a > 224) { nameShipColor.a = 255; } else { nameShipColor.a += 31; }
                nameShipText.faceColor = nameShipColor;
            }
        }

    }
}
