// Stand-in for TMPro.TMP_Text (TextMesh Pro, ships with Unity, not available off-device): the base
// of TextMesh Pro labels. Keeps text, font, font size and colour as data; ScreenDump shows the
// text. fontMaterial is this label's own material instance, made on first use.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] private string m_text = string.Empty;
        [SerializeField] private TMP_FontAsset m_fontAsset;
        [SerializeField] private float m_fontSize = 36f;
        [System.NonSerialized] private Material _fontMaterial;

        public virtual string text { get { return m_text; } set { m_text = value ?? string.Empty; } }
        public TMP_FontAsset font { get { return m_fontAsset; } set { m_fontAsset = value; } }
        public float fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
        public float alpha { get { return color.a; } set { var c = color; c.a = value; color = c; } }
        public virtual Material fontMaterial { get { return _fontMaterial ??= new Material(); } set { _fontMaterial = value; } }
    }
}
