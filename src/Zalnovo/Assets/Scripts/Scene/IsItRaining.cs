/*
 * Holds inspector references to sky materials, house and object materials, lamps and two audio
 * sources, and has no behaviour of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class IsItRaining : MonoBehaviour
{
	public Material atardecer;

	public Material anochecer;

	public Material[] casaMateriales;

	public Material[] objetosMateriales;

	public Light[] lamparas;

	public AudioSource audio1;

	public AudioSource audio2;
}
