using UnityEngine;

public partial class mouseDown : MonoBehaviour
{
    // The chosen item's name, set by buttonHandler and fired by Fire.
    public static string shooter;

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
