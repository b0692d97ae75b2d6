/*
 * Reports the kill for typed enemies, then runs the base destroy effect.
 */
using UnityEngine;

public class DestroyScript : RawDestroyScript, PlayEffectInterface {	
	public EnemyType MyType;
	
	public override void PlayEffect()
	{
		if (MyType != EnemyType.non)
		{
			KillEnemy.killed(MyType);
		}
		base.PlayEffect();
	}
}
