// Stand-in for NGUI's UILabel, which can't be had here: it keeps the text the scripts set and draws nothing.
public class UILabel : UnityEngine.MonoBehaviour {
	public string text;
}
