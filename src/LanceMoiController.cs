using UnityEngine;
using TMPro;

public class LanceMoiController : MonoBehaviour
{
    DataController datacontroller;
    // Start is called before the first frame update
    void Awake()
    {
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only the text is shown or hidden: the object stays active, so Update keeps reading the
        // flag.
        if (datacontroller.lanceMoi)
        {
            GetComponent<TMP_Text>().enabled = true;
        }
        else
        {
            GetComponent<TMP_Text>().enabled = false;
        }
    }
}
