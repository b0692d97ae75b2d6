/*
 * Death effect that reports typed enemy kills and shows a reusable explosion object, then hides it
 * after disableEffectTime seconds instead of running the base effect.
 */
using UnityEngine;

public class CachedDestroyScript : RawDestroyScript, PlayEffectInterface {	
	public EnemyType MyType;
	
	public float disableEffectTime = 0.5f;

	public override void PlayEffect()
	{
		if (MyType != EnemyType.non)
		{
			KillEnemy.killed(MyType);
		}

		ExplosionPrefab.SetActive(true);		
		// Invoke finds the method by its name string, so renaming disableAfterTime stops the
		// explosion from being hidden.
		Invoke("disableAfterTime", disableEffectTime);
	}

	public void disableAfterTime ()
	{
		ExplosionPrefab.SetActive(false);		
	}
}
