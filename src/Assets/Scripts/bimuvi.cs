using UnityEngine;

public class bimuvi : MonoBehaviour
{
    public Creature[] ldr = new Creature[11];

    public Creature getCrt(int i)
    {
        return ldr[i];

    }


}
