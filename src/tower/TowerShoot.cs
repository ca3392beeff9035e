/*
 * A tower that shoots: every timeAttack of its level it fires the level's projectile from posFire
 * at the nearest living enemy in range, unless its plot is locked. Each projectile kind is fired
 * its own way; those that only report where they land (lightning, fireball, rocket bomb) leave the
 * damage to the tower: the target if it is still alive, or every enemy within rangerExplosive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerShoot : Tower
    {
        [SerializeField] private LayerMask layerOpponent;
        [SerializeField] private Transform posFire;
        [SerializeField] private float rangerExplosive = 1f;
        [SerializeField] private int effIndex = 25;
        private Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

        public override void Build(towerLand.TowerLand towerLand)
        {
            base.Build(towerLand);
            StartCoroutine(AttackControl());
        }

        private IEnumerator AttackControl()
        {
            WaitForSeconds waitUpdate = new WaitForSeconds(0.2f);
            while (true)
            {
                GameObject opponent = towerLand.isDisable ? null : FindOpponent();
                if (opponent != null)
                {
                    Fire(Bullet(), opponent);
                    yield return new WaitForSeconds(data.timeAttack);
                }
                else
                {
                    yield return waitUpdate;
                }
            }
        }

        private GameObject FindOpponent()
        {
            GameObject nearest = null;
            float min = float.MaxValue;
            foreach (var col in Physics2D.OverlapCircleAll(transform.position, data.ranger, layerOpponent))
            {
                float distance = Vector2.Distance(transform.position, col.transform.position);
                if (distance < min && col.GetComponent<ICharacter_Healthy>().isLife())
                {
                    nearest = col.gameObject;
                    min = distance;
                }
            }
            return nearest;
        }

        private GameObject Bullet()
        {
            if (!pools.ContainsKey(data.bullet)) pools.Add(data.bullet, new List<GameObject>());
            var bullet = StaticFunc.PoolingObj(pools[data.bullet], data.bullet);
            bullet.transform.position = posFire.position;
            bullet.SetActive(true);
            return bullet;
        }

        private void Fire(GameObject bullet, GameObject opponent)
        {
            ICharacter target = opponent.GetComponent<ICharacter>();
            Vector3 pos = target.center.position;
            float damage = data.damage;
            if (bullet.GetComponent<Arrow>() is Arrow arrow) arrow.Fire(opponent, damage, null);
            else if (bullet.GetComponent<ArrowStraight>() is ArrowStraight arrowStraight) arrowStraight.Fire(target, damage, 0);
            else if (bullet.GetComponent<Bomb>() is Bomb bomb) bomb.Fire(opponent, damage);
            else if (bullet.GetComponent<RocketChase>() is RocketChase rocket) rocket.Fire(opponent, damage, layerOpponent);
            else if (bullet.GetComponent<Laser>() is Laser laser) laser.Fire(damage, opponent);
            else if (bullet.GetComponent<Ghost>() is Ghost ghost) ghost.AttackOpponent(opponent, data.timeEffect);
            else if (bullet.GetComponent<BoomAirBalloon>() is BoomAirBalloon balloon) balloon.Fire(pos, damage);
            else if (bullet.GetComponent<Cannon>() is Cannon cannon)
            {
                cannon.ranger = rangerExplosive;
                cannon.stun = data.timeEffect > 0;
                cannon.Fire(target.center, layerOpponent, damage, null, effIndex);
            }
            else if (bullet.GetComponent<Lightning>() is Lightning lightning)
            {
                lightning.Fire(opponent, () =>
                {
                    if (target.isLife()) target.Hit(damage, bullet, 0);
                });
            }
            else if (bullet.GetComponent<FireBallHeroDevil>() is FireBallHeroDevil fireBall)
            {
                fireBall.Fire(pos, () =>
                {
                    Explode(pos, damage, bullet);
                    bullet.SetActive(false);
                });
            }
            else bullet.GetComponent<RocketTowerMain_Bomb>().Fire(pos, () => Explode(pos, damage, bullet));
        }

        private void Explode(Vector3 pos, float damage, GameObject attacker)
        {
            foreach (var col in Physics2D.OverlapCircleAll(pos, rangerExplosive, layerOpponent))
            {
                col.GetComponent<ICharacter_Receive>().Hit(damage, attacker, 0);
            }
        }
    }
}
