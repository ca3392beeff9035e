/*
 * Subscribes to Firebase Messaging's token and message events when the component starts, and logs
 * each registration token and incoming message to the console.
 */
using UnityEngine;
using Firebase;
using Firebase.Messaging;

public class FirebaseCloudMessageManager : MonoBehaviour
{
  void Start()
    {
        FirebaseMessaging.TokenReceived += OnTokenReceived;
        FirebaseMessaging.MessageReceived += OnMessageReceived;
    }

    private void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
        Debug.Log("Received Message: " + e.Message);
    }

    private void OnTokenReceived(object sender, TokenReceivedEventArgs e)
    {
        Debug.Log("Received Token: " + e.Token);
    }
}
