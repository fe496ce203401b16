/*
 * Names five element kinds: cube, up and down stairs, trigger and none.
 */
using UnityEngine;
public enum element{cube, up_stair, down_stair, trigger, none}
