/*
 * Holds a list of collapsegrids references; Start and Update are empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class collapse : MonoBehaviour {

    public List<collapsegrids> instanceCollapseCG;
	void Start () {
	}
	
	void Update () {
		
	}
}
