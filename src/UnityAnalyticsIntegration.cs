/*
 * Starts the analytics SDK with a project ID string and sends one "gameStart" event.
 */
using UnityEngine;

using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class UnityAnalyticsIntegration : MonoBehaviour
{
	void Start () {
		UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_PROJECT_ID");

		string eventName; 

		int activePotions = 5;
	    int coins = 100;
	    string activeWeapon = "Weapon_102";

	    eventName = "gameStart";
	    Dictionary<string, object> eventDictionary = new Dictionary<string, object>();
	    eventDictionary.Add("potions", activePotions);
	    eventDictionary.Add("coins", coins);
	    eventDictionary.Add("activeWeapon", activeWeapon);
	    // The event carries only the literal values set just above, not game state.
	    UnityAnalytics.CustomEvent(eventName, eventDictionary);
	}
}
