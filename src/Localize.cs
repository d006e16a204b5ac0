/*
 * On Start, replaces the attached Text with Config's string for localizeKey.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class Localize : MonoBehaviour {

	public string localizeKey;

	// Use this for initialization
	void Start () {
		GetComponent<Text> ().text = Config.GetLocalize (localizeKey);
	}
	

}
