/*
 * Writes a fixed announcement into its assigned text label once the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossModeAnnounce : MonoBehaviour
{
    [SerializeField]
    private Text _main;
	// Use this for initialization
	void Start () {
        _main.text = "COMING SOON";
    }
	
}
