/*
 * Infantry animation states numbered from 1: RUNNING is 1, FIRE 2, through ATTACK at 8.
 */
using UnityEngine;

    public class ANIMSTATES
    {
        public enum Infantry
        {
            RUNNING = 1,
            FIRE,
            DEATH,
            IDLE,
            WALKING,
            WAVING,
            WAVING2,
            ATTACK,
        }
    }
