using UnityEngine;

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
        // Update only runs while this object is active, so once hidden it cannot show itself
        // again.
        if (datacontroller.lanceMoi)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
