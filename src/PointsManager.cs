/*
 * Has no members; Level.Build adds it to the Manager object.
 */
using UnityEngine;

public class PointsManager : MonoBehaviour
{
}
