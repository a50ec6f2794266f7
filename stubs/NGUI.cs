// Stand-ins for NGUI's widgets, which can't be had here: they hold their values; nothing animates or draws.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
	public float alpha = 1f;
}

public class UISlider : MonoBehaviour {
	public float sliderValue;
}

public class UITweener : MonoBehaviour {
	public enum Method {
		Linear,
		BounceIn
	}

	public Method method;
}

public class TweenScale : UITweener {
	public Vector3 from;
	public Vector3 to;
}
