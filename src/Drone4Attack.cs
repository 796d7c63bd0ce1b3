/*
 * Uses DroneAttack unchanged: the base timer, the skin setup and the empty Attack.
 */
using UnityEngine;

public class Drone4Attack : DroneAttack
{
}
