/*
 * On click, renders activeCamera into a render texture and copies it into a new sprite shown on
 * gamePicture. It then plays this object's audio and shows the frame. The camera target and the
 * active render texture are cleared afterwards, so normal rendering resumes.
 */
using UnityEngine;

public class takeScreenShort : MonoBehaviour {
	public Camera activeCamera;
	public RenderTexture render;
	public GameObject gamePicture;
	public GameObject Frame;
	private Sprite picture;
	// Use this for initialization
	void Start () {
		Frame.SetActive(false);
	}
	
	void OnMouseDown () {
		takePicture();
		transform.audio.Play();
		Frame.SetActive(true);
	}

	void takePicture(){
		activeCamera.targetTexture = render;
		activeCamera.Render();
		// ReadPixels reads from the active render texture, so it has to be set before the read.
		RenderTexture.active = render;
		Texture2D texture = new Texture2D(render.width, render.height,TextureFormat.ARGB32 , false);
		
		texture.ReadPixels(new Rect (0,0,render.width,render.height),0,0);
		texture.Apply();
		
		// The previous picture's sprite and texture are released, or each picture would stay in memory.
		if (picture != null){
			Destroy(picture.texture);
			Destroy(picture);
		}
		// The pivot (0, 0.5) anchors the sprite at its left edge, halfway up.
		gamePicture.GetComponent<SpriteRenderer>().sprite = picture = Sprite.Create(texture, new Rect(0,0, texture.width, texture.height), new Vector2(0,.5f));

		activeCamera.targetTexture = null;
		RenderTexture.active = null;
	}
}
