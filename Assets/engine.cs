/*
 * Gives the engine object an empty component for the scene scripts to reference.
 */
using UnityEngine;
[System.Serializable]
public class engine : MonoBehaviour {
}
