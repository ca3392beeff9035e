/*
 * Static localization lookup: the chosen language is saved through SavePrefs, and its table is
 * loaded from Resources on first use and cached per language. GetText falls back to the Vietnamese
 * table when the current table gives null or empty, and returns "" when both miss.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
namespace language
{
    public class LanguageManager
    {
        public static Action onChangeLanguage = null;
        private static Dictionary<Language, LanguageAssets> allLanguageAssets = new Dictionary<Language, LanguageAssets>();
        static LanguageAssets languageAssets = null;
        public static Language language {
            // The getter only reads the saved value, defaulting to 1, while the setter loads the
            // table, notifies listeners and then saves.
            get => (Language)SavePrefs.GetInt("Language", 1);
            set {
                if(!allLanguageAssets.ContainsKey(value)){
                    allLanguageAssets.Add(value, GetLanguageAssets(value));
                }
                languageAssets = allLanguageAssets[value];
                if(onChangeLanguage != null) onChangeLanguage();
                SavePrefs.SetInt("Language", (int)value);
            }
        }
        static LanguageAssets languageAssetsDefault {
            get {
                Language languageDefault = Language.Vietnamese;
                if(!allLanguageAssets.ContainsKey(languageDefault)){
                    allLanguageAssets.Add(languageDefault, GetLanguageAssets(languageDefault));
                }
                return allLanguageAssets[languageDefault];
                
            }
        }
        private static LanguageAssets GetLanguageAssets (Language language){
            // The asset is named "Language Assets " plus the enum name, and a missing asset is
            // cached as null.
            return Resources.Load<LanguageAssets>("Language Assets " + language.ToString());
        }
        public static string GetText(string key){
            // Assigning the saved language to itself runs the setter on first use, which also
            // raises onChangeLanguage.
            if(languageAssets == null) language = language;
            string str = languageAssets.GetText(key);
            if(string.IsNullOrEmpty(str)) str = languageAssetsDefault.GetText(key);
            if(string.IsNullOrEmpty(str)){
                str = "";
            }else{
                str = str.SentenceCase();
            }
            return str;
        }
    }
}
