// Stand-in for 2D Toolkit (tk2d), asset-store code that no registry serves: sprites keep their collection,
// name and colour, with no renderer; a button's press comes from the host.
using UnityEngine;

public class tk2dSpriteCollectionData : Object
{
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color (1, 1, 1, 1);
	public tk2dSpriteCollectionData Collection;
	public string spriteName;

	public void SetSprite (string name)
	{
		spriteName = name;
	}

	public void SetSprite (tk2dSpriteCollectionData collection, string name)
	{
		Collection = collection;
		spriteName = name;
	}
}

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandler (tk2dButton source);

	public event ButtonHandler ButtonDownEvent;
	public event ButtonHandler ButtonPressedEvent;
	public GameObject targetObject;
	public string messageName = "";

	// The host's press: down, then pressed, then the message sent to targetObject.
	public void Press ()
	{
		if (ButtonDownEvent != null)
			ButtonDownEvent (this);
		if (ButtonPressedEvent != null)
			ButtonPressedEvent (this);
		if (targetObject)
			targetObject.SendMessage (messageName);
	}
}
