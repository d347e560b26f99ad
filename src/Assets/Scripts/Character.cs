/*
 * Creature subclass with pool and haste getters. A click makes it GameController.target, but only
 * while a skill is searching and no target is set yet.
 */
using UnityEngine;

public class Character : Creature
{
    protected int pool;
    private bool haste;

    public int getPool()
    {
        return pool;
    }

    public bool hasHaste()
    {
        return haste;
    }

    void OnMouseDown()
    {
        if (GameController.searchingTarget && GameController.target == null)
        {
            GameController.target = this;
        }
    }
}
