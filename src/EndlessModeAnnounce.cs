/*
 * Holds a public text label reference and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndlessModeAnnounce : MonoBehaviour
{
    public Text _main;
	void Start () {
	}
}
