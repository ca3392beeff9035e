/*
 * Teddy soldier that lives for 20 seconds. Teddy_Init calls Life after placing it, which schedules
 * DestroyTeddy. DestroyTeddy sets Hp to 0, destroys the character and spawns an effect at its
 * position. Teddy_Control.DestroyCharacter also cancels the pending timer, so an early destruction
 * stops the scheduled one.
 */
using UnityEngine;

namespace soldier
{
  public class Teddy_Control : Soldier_Control
  {
    Teddy_Life teddy_Life;

    protected override void Awake()
    {
      base.Awake();
      teddy_Life = GetComponent<Teddy_Life>();
    }

    public override void DestroyCharacter()
    {
      base.DestroyCharacter();

      teddy_Life.ResetParam();
    }

    internal void Life()
    {
      teddy_Life.Init();
    }
  }

  public class Teddy_Init : ArmyInMap_Init
  {
    Teddy_Control teddy_Control;

    protected override void Awake()
    {
      base.Awake();
      teddy_Control = GetComponent<Teddy_Control>();
    }

    public override void Init(Vector3 pos)
    {
      base.Init(pos);

      teddy_Control.Life();
    }
  }

  public class Teddy_Life : MonoBehaviour
  {
    float timeLife { get { return 20; } }
    Soldier_Control soldier_Control;

    void Awake()
    {
      soldier_Control = GetComponent<Soldier_Control>();
    }

    internal void Init()
    {
      Invoke("DestroyTeddy", timeLife);
    }

    void DestroyTeddy()
    {
      // When the component is a Teddy_Control, DestroyCharacter leads back into ResetParam and
      // cancels this already-running invoke.
      soldier_Control.Hp = 0;
      soldier_Control.DestroyCharacter();

      var eff = CallEffect.Call(35);
      eff.SetActive(true);
      eff.transform.position = transform.position + new Vector3(0, 0, -0.1f);
    }

    public void ResetParam()
    {
      CancelInvoke("DestroyTeddy");
    }
  }
}
