using UnityEngine;
using TMPro;
using language;


/// <summary>
/// Khi sử dụng, nhập 1 key cho Text, nhớ tạo 1 key tương tự trong folder Resources, để Update value cho key theo Language khi language thay đổi
/// Trường hợp nếu key là 1 câu(key) , có thể kèm thêm text(value) + "CâuKey", VD:" 5 <sprite=1> for win", sẽ hiểu là: value về key " 5 <sprite=1> " + "for win"
/// </summary>
public class LanguageText : MonoBehaviour {

    [SerializeField]
    private string key;

    private TextMeshPro textMeshPro;

    private void Awake()
    {
        textMeshPro = GetComponent<TextMeshPro>();
    }

    void Start()
    {
        // Re-runs SetText on every language change until OnDestroy removes the handler.
        LanguageManager.onChangeLanguage += SetText;
        SetText();
    }

    private void OnDestroy()
    {
        LanguageManager.onChangeLanguage -= SetText;
    }

    private void SetText()
    {
        // Text after the first '+' is appended untranslated, e.g. "title+ 2" shows the translation
        // of "title" then " 2"; further '+' signs are dropped.
        string[] sp = key.Split('+');
        string _key = sp[0];
        string add = "";
        for (int i = 1; i < sp.Length; i++)
        {
            add += sp[i];
        }
        textMeshPro.text = LanguageManager.GetText(_key) + add;
    }

}
