using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Juega como el jugador: las ordenes del ejemplo sobre sus escenas.
static class Play
{
    public static void Start(string scene = "SelectPJ")
    {
        GameController.blocked = GameController.searchingTarget = GameController.AttackButtonsCreated = false;
        GameController.target = GameController.attacker = null;
        GameController.actionSelected = null;
        EngineHost.Log = _ => { };
        Example.Start(scene);
    }

    public static void Do(params string[] commands)
    {
        foreach (var c in commands) Example.Run(c);
    }

    // Elige los heroes por su indice en el carrusel y empieza la batalla.
    public static void Party(params int[] ids)
    {
        Start();
        int front = 0;
        foreach (var id in ids)
        {
            int steps = (id - front + 11) % 11;
            for (int i = 0; i < Math.Min(steps, 11 - steps); i++) Do(steps <= 5 ? "right" : "left");
            Do("click");
            front = id;
        }
        Do("start");
    }

    // Diez veces la vida de todos, en el mismo orden, para aguantar muchos turnos.
    public static void Sturdy()
    {
        foreach (var c in GameController.characters.Concat<Creature>(GameController.enemies)) c.hp = c.maxhp *= 10;
    }

    public static Creature Turn => GameController.turnOrder[GameController.actualTurn].chara;

    public static T Hero<T>() where T : Character => GameController.characters.OfType<T>().First();

    public static int Enemy => Array.FindLastIndex(GameController.enemies, e => e.hasBuff(Attack.Buff.DEAD) == 0) + 1;

    // El heroe del turno usa su primera habilidad sobre el ultimo Minotauro vivo.
    public static void Hit()
    {
        Do("skill 1");
        for (int i = 0; i < 5 && GameController.searchingTarget; i++) Do("enemy " + Enemy);
    }

    public static T TurnOf<T>() where T : Character
    {
        for (int i = 0; i < 20 && !(Turn is T); i++) Hit();
        return Assert.IsAssignableFrom<T>(Turn);
    }
}
