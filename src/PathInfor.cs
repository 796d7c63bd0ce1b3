/*
 * Holds one serializable path as two point lists: positions and flipped-X positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PathInfor
{
    public List<Vector3> Positions = new List<Vector3>();
    public List<Vector3> FlipXPositions = new List<Vector3>();
}
