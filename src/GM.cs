/*
 * Keeps one GM reachable through current, destroying any later copy on Start. It spawns particle
 * prefabs under a shared object tagged Particle, but only while particles are enabled. It also
 * clears that pool and every object tagged ParticleOnObject.
 */
using UnityEngine;

public class GM : MonoBehaviour 
{
	public static GM current;
	public GameObject[] particle;
	private Camera Main;
	private void Start () 
	{
		if(current == null)
		current = this;
		else
		Destroy(this.gameObject);
		
		Main = Camera.main;
	}
	public void getParticle(int i,Vector3 position)
	{
		if(paraGlobal.EnableParticle)
		{
		// The pool is found by tag and rebuilt lazily, so spawning still works after
		// destroyParticles removes it.
		GameObject particlePool = GameObject.FindGameObjectWithTag("Particle");
		if(particlePool == null)
		{
			particlePool = new GameObject("ParticlePool");
			particlePool.tag = "Particle";
		}
		// An index past the end of the array spawns nothing.
		if(particle.Length > 0 &&i<particle.Length)
		{				
			GameObject gameobject;			
			gameobject = (GameObject)Instantiate(particle[i],position,Quaternion.identity);
			gameobject.transform.parent = particlePool.transform;
		}
		}
	}
	
	public void destroyParticles()
	{
		Destroy(GameObject.FindGameObjectWithTag("Particle"));	
		GameObject[] p = GameObject.FindGameObjectsWithTag("ParticleOnObject");
		foreach(GameObject g in p)
		{
			Destroy(g);
		}
	}
}
