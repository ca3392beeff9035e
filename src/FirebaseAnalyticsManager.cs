/*
 * Declares an empty component with no fields or methods; it does nothing.
 */
using Firebase;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;

public class FirebaseAnalyticsManager : MonoBehaviour
{


}
