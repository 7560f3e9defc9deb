/*
 * Empty MonoBehaviour with no fields and no behaviour of its own.
 */
using UnityEngine;

public class GameSceneSettings : MonoBehaviour 
{
	
}
