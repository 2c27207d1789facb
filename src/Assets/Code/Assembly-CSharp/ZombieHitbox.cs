/*
 * Component with no members, so attaching it adds nothing to a GameObject but its type.
 */
using UnityEngine;

public class ZombieHitbox : MonoBehaviour
{
}
