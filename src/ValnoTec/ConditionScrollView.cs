/*
 * Blocks scrolling on the sibling ScrollView while any listed popup is active in the hierarchy, by
 * adding a check to its condition delegate.
 */
using UnityEngine;
namespace ValnoTec{
    public class ConditionScrollView : MonoBehaviour
    {
        [SerializeField] private GameObject[] allPopup;	
        private void Awake(){
            GetComponent<ScrollView>().condition += Condition; 
        }
        private bool Condition(){
            bool canScroll = true;
            for(int i=0; i<allPopup.Length; i++){
                if(allPopup[i].activeInHierarchy) canScroll = false;
            }
            return canScroll;
        }
    }
}
