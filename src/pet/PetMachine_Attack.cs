/*
 * Machine pet attacks. Attacks 1 and 3 fire a pooled laser from posAttack at the current opponent,
 * and attack 3 carries eight times the army damage. Attack 2 hits nothing: it adds 50 money to the
 * game, pops a coin effect and plays a sound.
 */
using System.Collections.Generic;
using UnityEngine;

namespace pet
{
  public class PetMachine_Attack : PetCarry_Attack
  {
    [SerializeField] Transform posAttack;
    [SerializeField] GameObject laserSource;
    [SerializeField] PopCoin popCoin;
    float damageAttack1 { get { return army_Control.armyData.damage; } }
    /// <summary>
    /// Pool shared by attacks 1 and 3 and handed to StaticFunc.PoolingObj together with
    /// laserSource.
    /// </summary>
    List<GameObject> listLaser = new List<GameObject>();

    protected override void OnEventAttack1()
    {
      base.OnEventAttack1();

      // The opponent is read before firing and handed to the laser as its target.
      var objAttack = opponent;
      var laser = StaticFunc.PoolingObj(listLaser, laserSource);
      laser.SetActive(true);
      laser.transform.position = posAttack.position;
      laser.GetComponent<Laser>().Fire(damageAttack1, objAttack);
    }

    int gcoin { get { return 50; } }

    protected override void OnEventAttack2()
    {
      base.OnEventAttack2();

      this.gamePlay_Control().Money += gcoin;
      popCoin.Call();
      AudioManager.PlaySoundStatic("PetMachine_Attack2");
    }

    /// <summary>
    /// With army damage 30, attack 3 passes 240 to the laser, compared with 30 for attack 1.
    /// </summary>
    float damageAttack3 { get { return army_Control.armyData.damage * 8; } }

    protected override void OnEventAttack3()
    {
      base.OnEventAttack3();
      var objAttack = opponent;
      var laser = StaticFunc.PoolingObj(listLaser, laserSource);
      laser.SetActive(true);
      laser.transform.position = posAttack.position;
      laser.GetComponent<Laser>().Fire(damageAttack3, objAttack);
    }

    protected override void OnStartAttack1()
    {
      base.OnStartAttack1();
    }

    protected override void OnStartAttack2()
    {
      base.OnStartAttack2();
    }

    protected override void OnStartAttack3()
    {
      base.OnStartAttack3();
    }
  }
}
