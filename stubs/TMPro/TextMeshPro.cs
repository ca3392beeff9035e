// Stands in for TextMesh Pro's TMPro.TMP_Text and TMPro.TextMeshPro: plain text data (the start prints `text`).
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        [SerializeField] protected string m_text = "";
        [SerializeField] protected float m_fontSize = 36;
        [SerializeField] protected Color32 m_faceColor = new Color32(255, 255, 255, 255);

        public string text
        {
            get { return m_text; }
            // Only stores the string, where the real setter also marks layout and mesh dirty.
            set { m_text = value; }
        }

        public float fontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }

        public Color32 faceColor
        {
            get { return m_faceColor; }
            set { m_faceColor = value; }
        }
    }

    public class TextMeshPro : TMP_Text
    {
    }
}
