/*
 * Empty behaviour with only a parameterless constructor.
 */
using UnityEngine;
using AssemblyCSharp;
public class MainGameScript : MonoBehaviour {

	public MainGameScript(){
	}

}
