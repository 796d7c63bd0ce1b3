/*
 * Uses PlayerAttack unchanged and adds no members of its own.
 */
using Sydelio.Common;
using UnityEngine;

public class Player2Attack : PlayerAttack
{

}
