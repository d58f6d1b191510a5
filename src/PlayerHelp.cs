/*
 * The helper of skill one, which the knights stop to fight. setDamage lowers its hit points and
 * getIsDead reports when none are left; setDead then removes the helper.
 */
using UnityEngine;

public class PlayerHelp : MonoBehaviour
{
    [SerializeField]
    private int hp = 50;
    private bool isDead;

    public void setDamage(int damage)
    {
        hp -= damage;
        if (hp <= 0)
        {
            isDead = true;
        }
    }

    public bool getIsDead()
    {
        return isDead;
    }

    public void setDead()
    {
        Destroy(gameObject);
    }
}
