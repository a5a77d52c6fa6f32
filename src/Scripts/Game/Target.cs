using UnityEngine;

/// <summary>
/// 球洞的瞄准点（AI用）
/// </summary>
public class Target : MonoBehaviour
{
	/// <summary>
	/// Id of the hole this aim point belongs to.
	/// </summary>
	public int holeID;
}
