// Stand-in for EZ GUI's SpriteText label, asset-store code that no registry serves: it keeps its text.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string Text = "";
}
