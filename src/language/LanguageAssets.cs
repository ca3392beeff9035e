/*
 * Localization table asset made of parallel key and value lists, where GetText returns the value
 * at the first matching key's index, or null when the key is absent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace language
{
    [CreateAssetMenu]
    public class LanguageAssets : ScriptableObject {
        public List<string> listKey = new List<string>();
        public List<string> listValue = new List<string>();
        public string GetText(string key){
            if(!listKey.Contains(key))
                return null;
            else
                return listValue[listKey.IndexOf(key)];
        }
    }
}
