/*
 * Names the music tracks, with None as the default.
 */
using UnityEngine;

public class GlobalValues
{
    public enum Musica { None, Intro, Barracks, DigMinigame }
}
