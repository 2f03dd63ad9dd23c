/*
 * On start, sets the terrain's x size to 25.8 and keeps y and z.
 */
using System;
using UnityEngine;

[Serializable]
public class Terrain_ReSize : MonoBehaviour
{
	public Terrain terreno;

	public virtual void Start()
	{
		Vector3 size = terreno.terrainData.size;
		size.x = 25.8f;
		terreno.terrainData.size = size;
	}
}
