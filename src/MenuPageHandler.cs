/*
 * Holds a single static flag, ComingForCharcters, which defaults to false.
 */
using UnityEngine;

public class MenuPageHandler : MonoBehaviour
{
	public static bool ComingForCharcters;
}
