/*
 * Keeps building level segments ahead of the camera and scatters enemies on some of them.
 * currentDistance marks where the next segment starts, and each Update adds at most one segment.
 * While play runs, the enemy spawn rate rises by one every five seconds.
 */
using UnityEngine;

public class Render : MonoBehaviour {
	public GameObject[] Maps;
	public Transform cam;
	/// <summary>
	/// Widths are matched to Maps by index, so this array needs at least Maps.Length entries.
	/// </summary>
	float[] mapWidth=new float[]{12,2.5f,6.4f,17.8f,12,12,6.4f};
	float currentDistance = 8;
	public GameObject[] enermys;
	public int emission=10; //交通工具发射率
	float timeCounter;
	// Use this for initialization
	void Start () {
		// Stops objects on the person layer from colliding with one another.
		Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("person"),LayerMask.NameToLayer("person"));
	}
	
	// Update is called once per frame
	void Update () {
		if(currentDistance<(cam.transform.position.x+10)){

			float height = Random.Range (-1f, 1f);
			int i = Random.Range (0, Maps.Length);
			Instantiate (Maps [i], new Vector3 (currentDistance+mapWidth[i]/2, height, 0), Quaternion.identity);
			// Each step also leaves a gap of two units before the next segment.
			currentDistance += mapWidth[i]+2;
			if((i!=1)&&(i!=2)&&(i!=4)){
				// Random.Range on int excludes its maximum. For example, emission 10 on a width of
				// 12 gives (int)4, so 0 to 3 enemies.
				int count = Random.Range (0, (int)(emission*mapWidth[i]/30));
				for (int j=0; j<count; j++) {
					Instantiate (enermys [1], new Vector3 (currentDistance-4 + Random.Range (-2f, 2f), height, 0), Quaternion.identity);
				}
			}
		}
		if (MNG.current.isPlay()) {
			timeCounter+=Time.deltaTime;
			if(timeCounter>5){
				emission+=1;
				timeCounter=0;
			}

		}
	}
}
