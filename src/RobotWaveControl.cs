/*
 * Each physics step, unless the game is paused, finds which of three attack animations is playing
 * on root. While the current animation event has m_bKillingWithWave set, it hits the DeathLogic
 * target at most once per attack type. Attack 3 hits when the target is nearer to root than this
 * object is; attacks 1 and 2 hit when this object is within 3 units of the target. lastAttackType
 * records the attack that already hit and is cleared once the wave flag turns off, so the next
 * attack can hit again.
 */
using UnityEngine;

public class RobotWaveControl : MonoBehaviour {
	
	public Transform root;
	
	private int lastAttackType;
	
	private int currentAttackType;
	
	void FixedUpdate () {

        if (GameUIController.m_pIns.m_PauseGame)
        {
            return;
        }

		// The checks run in order, so if more than one attack clip is playing, the lowest-numbered
		// one is used.
		Animation ani = root.animation;
		if(ani.IsPlaying("attack1")){
			currentAttackType = 1;
		}
		else if(ani.IsPlaying("attack2")){
			currentAttackType = 2;
		}
		else if(ani.IsPlaying("attack3")){
			currentAttackType = 3;
		}
		else {
			currentAttackType = 0;
		}
		
		if(currentAttackType==3){
			float distance = Vector3.Distance(root.position, DeathControl.m_pIns.gameObject.transform.position);
			float currentDist = Vector3.Distance(transform.position, root.position);
			if(distance<currentDist && lastAttackType!=currentAttackType){
                if (RoleLogic.m_pIns.m_CurrentAnimEvent.m_bKillingWithWave)
                {
                    // The index passed is the attack type minus 1, so attacks 1 to 3 pass 0 to 2.
                    DeathLogic.m_pIns.BeAttack(currentAttackType - 1);
                    lastAttackType = currentAttackType;
                }
			}
		}
		else if(currentAttackType>0){
			float distance = Vector3.Distance(transform.position, DeathControl.m_pIns.gameObject.transform.position);
			if(distance<3 && lastAttackType!=currentAttackType){
                if (RoleLogic.m_pIns.m_CurrentAnimEvent.m_bKillingWithWave)
                {
                    DeathLogic.m_pIns.BeAttack(currentAttackType - 1);
                    lastAttackType = currentAttackType;
                }
			}
        }

        if (!RoleLogic.m_pIns.m_CurrentAnimEvent.m_bKillingWithWave && lastAttackType != 0)
        {
            lastAttackType = 0;
        }
	}
}
