using UnityEngine;

public partial class mouseDown : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Static constructor runs once per type, before first use of mouseDown.
    /// </summary>
    static mouseDown() => shooter = "paperclip";
}
