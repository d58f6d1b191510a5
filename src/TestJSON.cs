/*
 * Holds a private VocabModel list; its Start and Update bodies are empty.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class TestJSON : MonoBehaviour {

	List<VocabModel> listVocab = new List<VocabModel>();


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
