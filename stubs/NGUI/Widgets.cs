// Stand-in for the NGUI widgets that the scripts use: each holds what would be drawn; nothing is drawn.
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite, hoverSprite;
}

public class UIToggle : MonoBehaviour
{
	/// Toggles of one group (other than 0) are exclusive: turning one on turns the others off.
	public int group;
	bool on;

	/// A click turns a grouped toggle on, and flips a lone one.
	public void OnClick() { value = group != 0 || !on; }

	public bool value
	{
		get => on;
		set
		{
			on = value;
			if (value && group != 0)
				foreach (var g in Engine.live)
					foreach (var t in g.parts.OfType<UIToggle>())
						if (t != this && t.group == group) t.on = false;
		}
	}
}
