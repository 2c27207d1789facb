/*
 * An empty marker type; a zombie touching one kills the player.
 */
using UnityEngine;

public class Turret : CollidableObject 
{
}
