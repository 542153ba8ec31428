/*
 * Forwards a named method call to a configured target GameObject.
 */
using UnityEngine;

public class SendMessage: MonoBehaviour
{
	[SerializeField]
	GameObject	target;
	
	public void SendMessageToTarget( string methodName )
	{
		target.SendMessage( methodName );
	}
}
