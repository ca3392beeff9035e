// Stands in for Unity UI's UnityEngine.UI.Graphic (the base of TextMesh Pro's text): its colour.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [SerializeField] protected Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
