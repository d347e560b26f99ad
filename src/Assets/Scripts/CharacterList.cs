/*
 * Holds eleven Creature slots in ldr, read back by index through getCrt.
 */
using UnityEngine;

public class CharacterList : MonoBehaviour
{
    public Creature[] ldr = new Creature[11];

    public Creature getCrt(int i)
    {
        return ldr[i];

    }


}
