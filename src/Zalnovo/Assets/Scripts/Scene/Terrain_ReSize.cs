using System;
using UnityEngine;

[Serializable]
public class Terrain_ReSize : MonoBehaviour
{
	public Terrain terreno;

	public virtual void Start()
	{
		float num = 25.8f;
		Vector3 size = terreno.terrainData.size;
		size.x = num;
		terreno.terrainData.size = size;
	}

	public virtual void Main()
	{
	}
}
