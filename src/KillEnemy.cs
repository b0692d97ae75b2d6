/*
 * Records a kill of one enemy type. The static helpers raise that type's counter on the game
 * manager singleton, then call killEnemy to bump the total and animate the counter. Callers can
 * pass an EnemyType to killed, or call a specific helper directly.
 */
using UnityEngine;

public class KillEnemy : MonoBehaviour{
    /// <summary>
    /// Returns false and changes nothing for any type without a case here, so those kills are
    /// neither tallied nor counted in the total.
    /// </summary>
    public static bool killed(EnemyType enemy){
        switch (enemy){
            case EnemyType.WANDERER:
                killWanderer();
                return true;
            case EnemyType.GHOST:
                killGhost();
                return true;
            case EnemyType.LAZY:
                killLazy();
                return true;
            case EnemyType.THREEQUARTER:
                killThreequarter();
                return true;
            default:
                return false;
        }
    }

    public static void killWanderer(){
        GameManager.gameManager.killedWanderers++;
        GameManager.gameManager.killEnemy();
    }

    public static void killGhost(){
        GameManager.gameManager.killedGhosts++;
        GameManager.gameManager.killEnemy();
    }

    public static void killLazy(){
        GameManager.gameManager.killedLazies++;
        GameManager.gameManager.killEnemy();
    }

    public static void killThreequarter(){
        GameManager.gameManager.killedThreequarters++;
        GameManager.gameManager.killEnemy();
    }
}
