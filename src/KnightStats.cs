/*
 * Hit points of a knight. setDamage lowers them, and at zero SpawnManager removes the knight with an
 * explosion and no life lost. setIsDead and getIsDead hold the dead flag that KnightMove and
 * SpawnManager set and read.
 */
using UnityEngine;

public class KnightStats : MonoBehaviour
{
    [SerializeField]
    private int hp = 100;
    private bool isDead;

    public void setDamage(int damage)
    {
        hp -= damage;
        if (hp <= 0 && !isDead)
        {
            Singleton<SpawnManager>.Instance.deleteKnight(gameObject, true, false);
        }
    }

    public void setIsDead(bool isDead)
    {
        this.isDead = isDead;
    }

    public bool getIsDead()
    {
        return isDead;
    }
}
