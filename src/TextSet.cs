using UnityEngine;

/// <summary>
/// Hides the parent object once this text has faded below 40% alpha.
/// </summary>
public class TextSet : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.GetComponent<UnityEngine.UI.Text>().color.a <0.4f)
        {
            transform.parent.gameObject.SetActive(false);
        }
    }
}
