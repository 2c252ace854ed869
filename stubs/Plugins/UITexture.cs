// Stand-in for part of the NGUI plug-in: the UITexture widget, which shows one material.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Material material;
}
