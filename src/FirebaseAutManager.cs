/*
 * A component whose SignInGoogle method has an empty body and does nothing.
 */
using UnityEngine;

public class FirebaseAutManager : MonoBehaviour
{


    public void SignInGoogle()
	{
		
	}

}
