// Stand-in for NGUI (an Asset Store package, not served here): plain components holding the state
// that the game's scripts set and read. Its OnClick and OnPress reach the scripts through
// GameObject.SendMessage, as NGUI's own event system sends them.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public Color color = new Color(1f, 1f, 1f, 1f);
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UITexture : UIWidget
{
}

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
    public Vector2 clipOffset;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UITable : MonoBehaviour
{
}

public class UICenterOnClick : MonoBehaviour
{
}
