/*
 * Empty marker component that PolarCloud looks up to find its trail objects.
 */
using UnityEngine;

public class PolarCloudTail : MonoBehaviour
{
}
