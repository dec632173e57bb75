/*
 * Callback type that receives a Transform to act on.
 */
using UnityEngine;

public delegate void Movement(Transform tr);
