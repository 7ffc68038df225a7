/*
 * Lays out score rows: each entry copies the row template under content, one unit below the last,
 * and Clearobjlist destroys every copy so the list restarts from the top.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class _menue_spawn_entry : MonoBehaviour
{
	public GameObject row;
	public Transform content;
	List<GameObject> objlist = new List<GameObject>();

	// eine Zeile pro Eintrag, untereinander
	public void _ScoreaddScoreEntry(string name, string score){
		// With three rows already listed, the fourth lands at content.position + (0, -3, 0).
		GameObject go = (GameObject)Instantiate(row, content.position + Vector3.down * objlist.Count, Quaternion.identity);
		go.transform.SetParent(content);
		go.GetComponent<Text> ().text = name + "  " + score;
		objlist.Add(go);
	}
	public void Clearobjlist(){
		foreach (GameObject go in objlist) {
			Destroy(go);
		}
		objlist.Clear();
	}
}
